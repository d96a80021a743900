/*
 * Lets the player start a dialogue while standing in this trigger. inEntered tracks whether the
 * player is present, and pressing the dialogue input sends lines to dialogue.instance and shows
 * inventoryPanel.
 */
using UnityEngine;

public class talkable : MonoBehaviour
{
    [SerializeField] private bool  inEntered;
    [TextArea(1,3)]
    public string[] lines;

    public GameObject inventoryPanel;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            inEntered = true;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            inEntered = false;
        }
    }

    void Update()
    {
        // The dialogueBox check stops a new dialogue from restarting one that is already on
        // screen.
        if(inEntered && Input.GetButtonDown("dialogue") &&  !dialogue.instance.dialogueBox.activeInHierarchy)
        {
            dialogue.instance.ShowDialogue(lines);
            inventoryPanel.SetActive(true);
        }
    }
}
