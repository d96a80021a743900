/*
 * Keeps one full-screen fade that survives scene loads and moves an overlay image's alpha by
 * fadeSpeed per second. FadeToScene fades to opaque, loads the scene, then fades back to clear.
 * While it runs, isfade blocks a second scene change until the whole sequence ends. FadeIn and
 * FadeOut each run one direction only and do not check isfade.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FadeScene : MonoBehaviour
{
    public Image fadeImage; // 用于渐变黑的图像
    public float fadeSpeed; // 渐变速度

    public static FadeScene instance;

    public bool isfade;

    void Awake()
    {
        // Later copies destroy their own object, so instance keeps pointing at the first one,
        // which persists.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void FadeToScene(string sceneName)
    {
        if (isfade)
            return;
        StartCoroutine(FadeToScene1(sceneName));
    }

    public void FadeIn()
    {
        StartCoroutine(FadeIn1());
    }

    public void FadeOut()
    {
        StartCoroutine(FadeOut1());
    }

    IEnumerator FadeToScene1(string sceneName)
    {
        isfade = true;
        // The coroutine keeps running through the load because this object is not destroyed with
        // the old scene.
        yield return FadeOut1();
        SceneManager.LoadScene(sceneName);
        yield return FadeIn1();
        isfade = false;
    }

    IEnumerator FadeIn1()
    {
        float targetAlpha = 0f;
        // fadeSpeed must be above zero for these loops to end. At fadeSpeed 2, a full fade takes
        // about half a second.
        while (fadeImage.color.a > targetAlpha)
        {
            Color color = fadeImage.color;
            color.a -= fadeSpeed * Time.deltaTime;
            fadeImage.color = color;
            yield return null;
        }
    }

    IEnumerator FadeOut1()
    {
        float targetAlpha = 1f;
        while (fadeImage.color.a < targetAlpha)
        {
            Color color = fadeImage.color;
            color.a += fadeSpeed * Time.deltaTime;
            fadeImage.color = color;
            yield return null;
        }
    }
}
