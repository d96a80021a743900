/*
 * Shows a target object and plays a one-shot hover sound while the pointer is over this element,
 * and hides the target when the pointer leaves. The target starts hidden, and an AudioSource is
 * added if the object has none.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ObjectVisibility : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public GameObject targetObject;
    public AudioClip hoverSound; // 音效
    private AudioSource audioSource; // 音频源组件
    void Start()
    {

        // 初始化目标物体为隐藏状态
        SetObjectVisibility(false);
         // 获取音频源组件
        audioSource = GetComponent<AudioSource>();

        // 如果没有音频源组件，动态添加一个
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Exceptions are caught and discarded here and inside SetObjectVisibility. Because of
        // that, an unassigned target does not stop the hover sound from playing.
        try
        {
            // 当鼠标进入物体时，显示目标物体
            SetObjectVisibility(true);
            PlayHoverSound(); // 在悬停时播放音效
        }
        catch
        {
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        try
        {
            // 当鼠标离开物体时，隐藏目标物体
            SetObjectVisibility(false);
        }
        catch
        {
        }
    }

    private void SetObjectVisibility(bool isVisible)
    {
        try
        {
            // 设置目标物体的可见性
            targetObject.SetActive(isVisible);
        }
        catch
        {
        }
    }
    private void PlayHoverSound()
    {
        // 播放音效
        if (hoverSound != null && audioSource != null)
        {
            audioSource.PlayOneShot(hoverSound);
        }
    }

}
