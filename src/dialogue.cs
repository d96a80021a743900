using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Singleton dialogue box: ShowDialogue loads the lines, shows the first one whole and freezes
/// player movement; each attack press while nothing is scrolling advances a line, typed one
/// character per textSpeed seconds, and past the last line the box hides and movement resumes.
/// </summary>
public class dialogue : MonoBehaviour
{
    bool isScrolling;

    public static dialogue instance;

    public GameObject dialogueBox;
    public Text dialogueText;

    public Text nameText;


    [TextArea(1, 3)]
    public string[] dialogueLines;

    [SerializeField] int currentLine;

    [SerializeField] float textSpeed;

    void Awake()
    {
        // The first instance claims the static slot and later ones are destroyed; only the else
        // branch calls DontDestroyOnLoad, so the first instance is not marked persistent here.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            if (instance != this)
            {
                Destroy(gameObject);
            }
            DontDestroyOnLoad(gameObject);
        }
    }
    void Start()
    {
        dialogueBox.SetActive(false);
        GameObject.FindObjectOfType<playercontrol>().canmove = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(dialogueBox.activeInHierarchy)
        {
            if (Input.GetButtonDown("attack") && isScrolling == false)
            {
                // Example with 3 lines: presses move currentLine 0→1→2, and the third press makes
                // it 3, which closes the box.
                currentLine++;

                if (currentLine < dialogueLines.Length)
                {
                    StartCoroutine(ScrollingText());
                }
                else
                {
                    dialogueBox.SetActive(false);
                    GameObject.FindObjectOfType<playercontrol>().canmove = true;
                }

            }
        }
    }

    public void ShowDialogue(string[] newLines)
    {
        currentLine = 0;
        isScrolling = false;
        dialogueLines = newLines;
        dialogueText.text = "";
        // Reads index 0 without a length check, so an empty array throws here.
        dialogueText.text = dialogueLines[currentLine];
        dialogueBox.SetActive(true);
        GameObject.FindObjectOfType<playercontrol>().canmove = false;
    }
    IEnumerator ScrollingText()
    {
        isScrolling = true;
        int letter = 0;
        dialogueText.text = "";
        // ShowDialogue resets isScrolling to false, which ends a running scroll at its next loop
        // check.
        while (isScrolling && currentLine < dialogueLines.Length)
        {
            if (letter < dialogueLines[currentLine].Length)
            {
                dialogueText.text += dialogueLines[currentLine][letter];
                letter++;
                yield return new WaitForSeconds(textSpeed);
            }
            else
            {
                isScrolling = false;
            }
        }
        isScrolling = false;
    }
}
