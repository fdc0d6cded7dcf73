using UnityEngine;

[System.Serializable]
public class DestroyOnCollisionWithBall : MonoBehaviour
{
    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Ball")
            Destroy(gameObject, 0); // Change the 0 to change the delay    
    }
}
