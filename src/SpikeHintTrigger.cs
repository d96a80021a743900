/*
 * Shows a warning about ground spikes while the player is inside this trigger, and blanks it when
 * the player leaves.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpikeHintTrigger : MonoBehaviour
{
    public Text input; //输入框组件
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            input.text = "小心地刺";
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
