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
        
        // Reverses the velocity while the ball is at or past the edge. If it is still outside on
        // the next step, it reverses again and can stay stuck at the edge.
        if(Mathf.Abs(xPos) >= maxX)
        {
            print("OVER BOARD");
            
            float newXVel = rb.velocity.x * -1;
            Vector3 correctedVelocity = rb.velocity;
            correctedVelocity.x = newXVel;
            rb.velocity = correctedVelocity;
        }
        
        // Same check for the top and bottom edges. The board is taken to be centred on the origin,
        // from -maxY to maxY.
        if(Mathf.Abs(yPos) >= maxY)
        {
            print("OVER BOARD");
            
            float newYVel = rb.velocity.y * -1;
            Vector3 correctedVelocity = rb.velocity;
            correctedVelocity.y = newYVel;
            rb.velocity = correctedVelocity;
        }
    }
}
