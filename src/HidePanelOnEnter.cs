/*
 * Deactivates the assigned panel whenever a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class HidePanelOnEnter : MonoBehaviour
{
    public GameObject inventoryPanel;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            inventoryPanel.SetActive(false);
        }
    }
}
