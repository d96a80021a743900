/*
 * Shows the dialogue key hint in the Text while a Player-tagged collider is inside this trigger,
 * and blanks it again when the player leaves.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogueHintTrigger : MonoBehaviour
{
    public Text input; //输入框组件
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
           input.text = "按u开启对话，按j进行对话";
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
