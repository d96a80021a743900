/*
 * Moves its Rigidbody2D at a constant runSpeed along the x axis.
 */
using UnityEngine;

public class HorizontalMover : MonoBehaviour
{
    private Rigidbody2D myrigidbody;
    public float runSpeed;
    void Start()
    {
        myrigidbody = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        Run();
    }

   
    /// <summary>
    /// The velocity is overwritten every frame, so any vertical motion or outside force is
    /// cancelled.
    /// </summary>
    private void Run()
    {
        Vector2 playerVelocity = new Vector2(runSpeed, 0); //计算运动
        myrigidbody.velocity = playerVelocity;//赋给player运动 
    }
}
