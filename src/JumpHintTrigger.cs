/*
 * Shows the jump and double-jump key hint while the player is inside this trigger, and blanks it
 * when the player leaves.
 */
using UnityEngine;
using UnityEngine.UI;

public class JumpHintTrigger : MonoBehaviour
{
    public Text input; //输入框组件
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            input.text = "按k跳跃，再次按k为二段跳";
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            input.text = " ";
        }
    }
}
