using UnityEngine;
 
[System.Serializable]
public class BallVelocityAdjuster : MonoBehaviour
{
	/// <summary>
	/// Speed bounds in units per second; the ball's magnitude is clamped into [minimumVelocity,
	/// maximumVelocity] each physics step.
	/// </summary>
	public int minimumVelocity;
	public int maximumVelocity;
	public int paddleForce;
 
	private Rigidbody rb;
 
	/**
	* Initializes and corrects the velocity of the ball at the start
	*/
	public virtual void Start ()
	{
		rb = (Rigidbody)GetComponent(typeof(Rigidbody));
 
		// Correct the initial x of the ball's velocity
		Vector3 correctedVelocity = rb.velocity;
		correctedVelocity.x = minimumVelocity;
		rb.velocity = correctedVelocity;
	}
	
	public virtual void FixedUpdate ()
	{
		float currentXVelocity = rb.velocity.x;
		float currentYVelocity = rb.velocity.y;
		// Sampled once before any clamp, so the zero-axis checks below test the velocity as it was
		// at the start of the step.
		float currentMagnitude = rb.velocity.magnitude;
		Vector3 currentDirection = rb.velocity.normalized;
		
		/*
		* Sets the ball's velocity to either ball min or max if it's too fast or too slow
		* while keeping the current direction.
		*/
		if (currentMagnitude < minimumVelocity)
			rb.velocity = (currentDirection * minimumVelocity);
		// If minimumVelocity exceeds maximumVelocity, both branches fire and the maximum wins.
		if (currentMagnitude > maximumVelocity)
			rb.velocity = (currentDirection * maximumVelocity);
 
		/*
		* Adjust the ball if its horizontal or vertical velocity reaches 0
		*/
		if (currentXVelocity == 0)
		{
			Vector3 correctedVelocity = rb.velocity;
			// The direction is 0 on this axis, so it is raised to minimumVelocity as at Start.
			correctedVelocity.x = minimumVelocity;
			rb.velocity = correctedVelocity;
		}
		
		if (currentYVelocity == 0)
		{
			Vector3 correctedVelocity = rb.velocity;
			correctedVelocity.y = minimumVelocity;
			rb.velocity = correctedVelocity;
		}
	}
 
	/**
	* Called when the ball contacts an object
	*/
	public virtual void OnCollisionEnter (Collision collision)
	{
		// Only accelerate the ball if we hit it with a paddle
		if (collision.gameObject.tag == "Player") 
		{   
			Vector3 paddleVelocity = collision.rigidbody.velocity;
			
			// Ignore if we don't have enough Paddle velocity
			if (paddleVelocity.magnitude > 1)
				rb.AddForce(paddleVelocity * paddleForce);
		}
	}
}
