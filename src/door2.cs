using System.Collections;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Teleport trigger with a music swap: on Player entry it reveals RevealObject, starts music1 and
/// stops music2, then fades out, moves the player to target after transitionTime, fades back in and
/// clears the teleport flag after another transitionTime.
/// </summary>
public class door2 : MonoBehaviour
{
    public GameObject RevealObject;
    public AudioSource music1;
    public AudioSource music2;


    public Transform target; // 准拉他的目标坐标

    public float transitionTime = 1f;
    public Animator transitionAnimator;
    private bool isTeleporting;

    private void OnTriggerEnter2D(Collider2D other)
    {
        // isTeleporting stops the audio swap and coroutine from repeating while the fades are
        // still running.
        if (other.CompareTag("Player") && !isTeleporting)
        {
            isTeleporting = true;
            
            StartCoroutine(TeleportCoroutine(other.transform));
            RevealObject.SetActive(true);
            // Audio switches immediately on entry, before the fade-out finishes.
            music1.Play();
            music2.Stop();
        }
    }

    IEnumerator TeleportCoroutine(Transform player)
    {
        transitionAnimator.SetBool("fadein", false);
        transitionAnimator.SetBool("fadeout", true);
        yield return new WaitForSeconds(transitionTime);
        player.position = target.position; // 将目标物体的位置设置为目标坐标
        transitionAnimator.SetBool("fadeout", false);
        transitionAnimator.SetBool("fadein", true);
        yield return new WaitForSeconds(transitionTime);
        isTeleporting = false;
    }
}
