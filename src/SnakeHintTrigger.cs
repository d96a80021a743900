/*
 * Shows a warning about snakes in the cave and the attack key while the player is inside this
 * trigger, and blanks it on exit.
 */
using UnityEngine;
using UnityEngine.UI;

public class SnakeHintTrigger : MonoBehaviour
{
    public Text input; //输入框组件
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            input.text = "洞穴内有蛇，按j攻击";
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
