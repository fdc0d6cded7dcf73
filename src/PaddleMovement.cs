using UnityEngine;
 
[System.Serializable]
public class PaddleMovement : MonoBehaviour
{
	/// <summary>
	/// Direction values are converted to int in moveVertical and moveHorizontal, so any fraction is
	/// dropped.
	/// </summary>
	public static float DISCRETE_STOP = 0;
	public static float DISCRETE_UP = 1;
	public static float DISCRETE_DOWN = -1; 
	public static float DISCRETE_RIGHT = 1;
	public static float DISCRETE_LEFT = -1;
	
	public int baseSpeed;
 
	/// <summary>
	/// Speed in use; starts at baseSpeed and can later differ from it through setSpeed.
	/// </summary>
	private int speed;
 
	private Rigidbody rb;
 
    private int vertical;
    private int horizontal;
 
	/**
	* Initializes the paddle's stats at the start
	*/
	public virtual void Start ()
	{
		speed = baseSpeed;
        vertical = 0;
        horizontal = 0;
		rb = (Rigidbody)GetComponent(typeof(Rigidbody));
	}
 
	public virtual void FixedUpdate ()
	{
	    // Vertical Motion
	    
	    int moveVertically = vertical * speed;
		Vector3 alteredVelocity = rb.velocity;
		alteredVelocity.y = moveVertically;
		rb.velocity = alteredVelocity;
		
		// Horizontal Motion
		
		int moveHorizontally = horizontal * speed;
		// Reread after the vertical write so the new y is kept while x is replaced.
		alteredVelocity = rb.velocity;
		alteredVelocity.x = moveHorizontally;
		rb.velocity = alteredVelocity;
	}
 
	/**
	* Changes the paddle's speed to the specified value
	*/
	public virtual void setSpeed (int newSpeed)
	{
		speed = newSpeed;
	}
 
	/**
	* Gets the paddle's speed
	*/
	public virtual int getSpeed ()
	{
		return speed;
	}
	
	/**
	* Continues vertical movement in the specified direction
	*/
	public virtual void moveVertical(float direction)
	{
	    // Expected to be -1, 0 or 1; other values scale the paddle speed.
	    vertical = (int)direction;
	}
	
	/**
	* Continues horizontal movement in the specified direction
	*/
	public virtual void moveHorizontal(float direction)
	{
	    horizontal = (int)direction;
	}
}
