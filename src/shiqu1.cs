/*
 * On player entry it shows inventoryPanel and hides inventoryPanel1 and inventoryPanel2. It then
 * destroys itself, so this happens only once.
 */
using UnityEngine;

public class shiqu1 : MonoBehaviour
{public GameObject inventoryPanel;
    public GameObject inventoryPanel1;
    public GameObject inventoryPanel2;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            inventoryPanel.SetActive(true);
            inventoryPanel1.SetActive(false);
            inventoryPanel2.SetActive(false);
            // 销毁碰撞器所在的游戏对象
            Destroy(gameObject);
        }
    }
}
