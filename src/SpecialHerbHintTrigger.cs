/*
 * Shows a note that this herb can be picked up and read about in the book while the player is
 * inside, and blanks it on exit.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialHerbHintTrigger : MonoBehaviour
{
    public Text input; //输入框组件
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            input.text = "这是一个特殊的草药 拾取后在书中查看详细资料";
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
