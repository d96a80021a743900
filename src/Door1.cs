using System.Collections;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Trigger that teleports the player behind a fade: on entry it reveals RevealObject and starts a
/// coroutine that fades out, moves the player to target after transitionTime seconds, fades in,
/// then clears the teleport flag after another transitionTime.
/// </summary>
public class Door1 : MonoBehaviour
{
    public GameObject RevealObject;


    public Transform target; // 准拉他的目标坐标

    public float transitionTime = 1f;
    public Animator transitionAnimator;
    private bool isTeleporting;

    private void OnTriggerEnter2D(Collider2D other)
    {
        // isTeleporting blocks a second coroutine while one is running, so contacts during both
        // waits are ignored.
        if (other.CompareTag("Player")&&!isTeleporting)
        {
            
            isTeleporting = true;
            StartCoroutine(TeleportCoroutine(other.transform));
            RevealObject.SetActive(true);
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
