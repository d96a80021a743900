/*
 * Shows a hint to collect a rare herb with U while the player is inside. On exit it clears the
 * text and destroys its own object, so the hint shows only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class RareHerbHintTrigger : MonoBehaviour
{
    public Text input; //输入框组件
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            input.text = "这似乎是一个很特殊的草药，按U采集";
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
