using UnityEngine;

[System.Serializable]
public class CreateBlockCascade : MonoBehaviour
{
    public Transform prefabBlock;
    public int repeatTimeMax;
    public int repeatTimeMin;
    
    /// <summary>
    /// Whole seconds of game time; truncation means a block can appear up to a second before the
    /// chosen delay runs out.
    /// </summary>
    private int nextBlock;
    
    public virtual void Start ()
    {
    }
    
    public virtual void Update ()
    {        
        // Used randomization instead of Invoke since Invoke fails to work when
        // you have too many objects
        if (Time.time > nextBlock)
        {
            // The int Random.Range overload excludes repeatTimeMax, so gaps run from repeatTimeMin
            // to repeatTimeMax minus one.
            nextBlock = (int)(Time.time + Random.Range(repeatTimeMin, repeatTimeMax));
            Instantiate(prefabBlock, gameObject.transform.position, Quaternion.identity);
        }
    }
}
