/*
 * Lets the player start a dialogue once while standing in this trigger. Pressing the dialogue
 * input sends lines to dialogue.instance and shows inventoryPanel, unless the dialogue box is
 * already open.
 */
using UnityEngine;

public class talkable1 : MonoBehaviour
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
        if(inEntered && Input.GetButtonDown("dialogue") &&  !dialogue.instance.dialogueBox.activeInHierarchy)
        {
            dialogue.instance.ShowDialogue(lines);
            inventoryPanel.SetActive(true);
            // Deactivating this object stops Update and trigger checks, so the dialogue cannot
            // start again here.
            gameObject.SetActive(false);
        }
    }
}
