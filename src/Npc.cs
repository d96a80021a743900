using UnityEngine;
using Fungus;
/// <summary>
/// Starts a Fungus conversation: while a collider is inside this trigger, releasing E executes the
/// block named ChatName on the scene object called Flowchart.
/// </summary>
public class Npc : MonoBehaviour
{
    public string ChatName;
    // true表示可以对话
    private bool canChat = false;
    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.E))
        {
            Say();
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Any collider sets the flag, with no tag check; any exit clears it, even if another
        // collider is still inside.
        canChat = true;
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        canChat = false;
    }
    /// <summary>
    /// 对话触发
    /// </summary>
    void Say()
    {
        if (canChat)
        {
            // Looked up by object name on every press.
            Flowchart flowchart = GameObject.Find("Flowchart").GetComponent<Flowchart>();
            //存在该节点 执行
            if (flowchart.HasBlock(ChatName)==true)
            {
                flowchart.ExecuteBlock(ChatName);
            }
        }
    }
}
