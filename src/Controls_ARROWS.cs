/*
 * Turns arrow-key state into up, down, left, right or stop values for the PaddleMovement on the
 * same object each physics step; PaddleMovement keeps the last value sent and keeps applying it,
 * so stop is sent whenever no single key is held.
 */
using UnityEngine;
 
[System.Serializable]
public class Controls_ARROWS : MonoBehaviour
{
	private PaddleMovement movement;

	public virtual void Start ()
	{
		movement = (PaddleMovement)GetComponent(typeof(PaddleMovement));
	}
 
	/// <summary>
	/// Holding both keys of a pair cancels out to stop on that axis.
	/// </summary>
	public virtual void FixedUpdate ()
	{   
		// Vertical Input Controls
		if (Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.DownArrow))
			movement.moveVertical(PaddleMovement.DISCRETE_UP);
		else if (Input.GetKey(KeyCode.DownArrow) && !Input.GetKey(KeyCode.UpArrow))
			movement.moveVertical(PaddleMovement.DISCRETE_DOWN);
		else
		    movement.moveVertical(PaddleMovement.DISCRETE_STOP);
		    
		//Horizontal Input Controls
		if (Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.RightArrow))
			movement.moveHorizontal(PaddleMovement.DISCRETE_LEFT);
		else if (Input.GetKey(KeyCode.RightArrow) && !Input.GetKey(KeyCode.LeftArrow))
			movement.moveHorizontal(PaddleMovement.DISCRETE_RIGHT);
		else 
		     movement.moveHorizontal(PaddleMovement.DISCRETE_STOP);
	}
}
