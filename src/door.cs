using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene-exit trigger: on Player contact it fades out, waits one second, loads build index 2
/// asynchronously, and on completion fades in and deactivates itself and eventObj1; Start marks all
/// three objects to survive the load, so the callback still has live references.
/// </summary>
public class door : MonoBehaviour
{
    public GameObject eventObj1;
    public GameObject eventObj;
    public Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        DontDestroyOnLoad(eventObj);
        DontDestroyOnLoad(eventObj1);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            StartCoroutine(LoadScene(2));
        }
        
    }
    IEnumerator LoadScene(int index)
    {
        animator.SetBool("fadein", false);
        animator.SetBool("fadeout", true);
        yield return new WaitForSeconds(1);
        // The handler is attached to the returned operation and runs once loading completes.
        SceneManager.LoadSceneAsync(index).completed += OnLoadedScene;
    }
    void OnLoadedScene(AsyncOperation obj)
    {
        animator.SetBool("fadein", true);
        animator.SetBool("fadeout", false);
        gameObject.SetActive(false);
        eventObj1.SetActive(false);
    }

}
