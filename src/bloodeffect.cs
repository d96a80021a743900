using UnityEngine;

public class bloodeffect : MonoBehaviour
{

    public float timeToDestroy = 0f;

    // Start is called before the first frame update
    public void Start()
    {
        // With the default of 0, the object is destroyed at the end of this frame.
        GameObject.Destroy(gameObject, timeToDestroy);
    }

    // Update is called once per frame
    public void Update()
    {
        
    }




}
