/*
 * Shows a message that the vine flower was obtained while the player is inside. On exit it clears
 * the text and destroys its own object, so it shows once.
 */
using UnityEngine;
using UnityEngine.UI;

public class VineFlowerPickupTrigger : MonoBehaviour
{
    public Text input; //输入框组件
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            input.text = "获得了石楠藤的花";
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            input.text = " ";
            // 销毁碰撞器所在的游戏对象
             Destroy(gameObject);
        }
    }
}
