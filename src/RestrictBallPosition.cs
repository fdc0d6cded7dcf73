using UnityEngine;

[System.Serializable]
public class RestrictBallPosition : MonoBehaviour
{
    public float maxX;
    public float maxY;
    private Rigidbody rb;
    
    public virtual void Start()
    {
        rb = (Rigidbody)GetComponent(typeof(Rigidbody));
    }
    
    public virtual void FixedUpdate()
    {
        float xPos = transform.position.x;
        float yPos = transform.position.y;
        
        // Turns the velocity back toward the board while the ball is at or past the edge, so a
        // ball still outside on the next step is not turned out again.
        if(Mathf.Abs(xPos) >= maxX)
        {
            print("OVER BOARD");
            
            float newXVel = -Mathf.Sign(xPos) * Mathf.Abs(rb.velocity.x);
            Vector3 correctedVelocity = rb.velocity;
            correctedVelocity.x = newXVel;
            rb.velocity = correctedVelocity;
        }
        
        // Same check for the top and bottom edges. The board is taken to be centred on the origin,
        // from -maxY to maxY.
        if(Mathf.Abs(yPos) >= maxY)
        {
            print("OVER BOARD");
            
            float newYVel = -Mathf.Sign(yPos) * Mathf.Abs(rb.velocity.y);
            Vector3 correctedVelocity = rb.velocity;
            correctedVelocity.y = newYVel;
            rb.velocity = correctedVelocity;
        }
    }
}
