/*
 * Shows that the vine flower has not been obtained yet while the player is inside this trigger,
 * and blanks it on exit.
 */
using UnityEngine;
using UnityEngine.UI;

public class VineFlowerMissingTrigger : MonoBehaviour
{
    public Text input; //输入框组件
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            input.text = "还没有获得石楠藤的花";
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
