/*
 * Reads the W, S, A and D keys each physics step and passes up, down, left, right or stop to the
 * PaddleMovement on the same object, which sets the paddle's velocity from them.
 */
using UnityEngine;
 
[System.Serializable]
public class Controls_WASD : MonoBehaviour
{
	private PaddleMovement movement;

	public virtual void Start ()
	{
		movement = (PaddleMovement)GetComponent(typeof(PaddleMovement));
	}
 
	/// <summary>
	/// Pressing both keys on one axis, or neither, sends stop for that axis.
	/// </summary>
	public virtual void FixedUpdate ()
	{   
		// Vertical Input Controls
		if (Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.S))
			movement.moveVertical(PaddleMovement.DISCRETE_UP);
		else if (Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.W))
			movement.moveVertical(PaddleMovement.DISCRETE_DOWN);
		else
		    movement.moveVertical(PaddleMovement.DISCRETE_STOP);
		    
		//Horizontal Input Controls
		if (Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.D))
			movement.moveHorizontal(PaddleMovement.DISCRETE_LEFT);
		else if (Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.A))
			movement.moveHorizontal(PaddleMovement.DISCRETE_RIGHT);
		else 
		     movement.moveHorizontal(PaddleMovement.DISCRETE_STOP);
	}
}
