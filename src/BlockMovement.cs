/*
 * Moves its object down by downSpeed world units on every rendered frame and destroys it
 * destroyDelay seconds after Start.
 */
using UnityEngine;

[System.Serializable]
public class BlockMovement : MonoBehaviour
{
    public int destroyDelay;
    public float downSpeed;
    
    public virtual void Start ()
    {
        Destroy(gameObject, destroyDelay);
    }
    public virtual void Update ()
    {
        // The step is per frame, not scaled by time.
        float newYPos = gameObject.transform.position.y - downSpeed;
        Vector3 newPos = gameObject.transform.position;
        newPos.y = newYPos;
        gameObject.transform.position = newPos;
    }
}
