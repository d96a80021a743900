/*
 * When the player touches this trigger, it keeps itself and eventObj across the load and plays the
 * fade-out animation. After one second it loads build index 3 asynchronously, and when loading
 * completes it plays the fade-in and hides eventObj.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Sceneloader1 : MonoBehaviour
{
    public GameObject eventObj;
    public Animator animator;

    private void OnTriggerEnter2D(Collider2D other)
    { if (other.CompareTag("Player"))
        {
            // Both objects must survive the load because the coroutine and the completed callback
            // run after the old scene is gone.
            DontDestroyOnLoad(gameObject);
            DontDestroyOnLoad(eventObj);
            StartCoroutine(LoadScene(3));
        }
    }

    System.Collections.IEnumerator LoadScene(int index)
    {
        animator.SetBool("fadein", false);
        animator.SetBool("fadeout", true);
        yield return new WaitForSeconds(1);
        SceneManager.LoadSceneAsync(index).completed += OnLoadedScene;
    }

    void OnLoadedScene(AsyncOperation obj)
    {
        animator.SetBool("fadein", true);
        animator.SetBool("fadeout", false);
        eventObj.SetActive(false);
    }
}
