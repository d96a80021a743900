/*
 * Shows the herb scoring hint and stops the music2 audio source when the player enters, then
 * blanks the text when the player leaves.
 */
using UnityEngine;
using UnityEngine.UI;

public class HerbScoreHintTrigger : MonoBehaviour
{
    public Text input; //输入框组件
    public AudioSource music2;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            input.text = "拾取草药可以增加分数,每十分会回血";
            music2.Stop();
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
