/*
 * Shows the assigned panel when the player enters, then destroys this pickup object so it fires
 * only once.
 */
using UnityEngine;

public class shiqu : MonoBehaviour
{public GameObject inventoryPanel;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            inventoryPanel.SetActive(true);
            // 销毁碰撞器所在的游戏对象
            Destroy(gameObject);
        }
    }
}
