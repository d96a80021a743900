/*
 * Activates the assigned panel whenever a Player-tagged collider enters this trigger. This class
 * never hides the panel.
 */
using UnityEngine;

public class xianshi : MonoBehaviour
{
    public GameObject inventoryPanel;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            inventoryPanel.SetActive(true);
        }
    }
}
