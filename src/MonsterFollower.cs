using UnityEngine;

/// <summary>
/// Moves this object straight toward the Player-tagged object every frame at speed units per
/// second; the target is looked up once in Start.
/// </summary>
public class MonsterFollower : MonoBehaviour
{
    public float speed = 5f; // 设置怪物的移动速度
    private Transform target; // 玩家的位置
    void Start()
    {
        // 找到场景中带有特定标签的游戏对象（例如"Player"）
        target = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }
    void Update()
    {
        // 使用Vector2.MoveTowards函数更新怪物的位置
        transform.position = Vector2.MoveTowards(transform.position, target.position, speed * Time.deltaTime);


        // 检查怪物是否移动到了玩家的位置
        if (Vector2.Distance(transform.position, target.position) < 0.5f)
        {
            // Runs every frame while within 0.5 units, not only on arrival.
            Debug.Log("Monster has reached Player!"); // 输出消息
        }
    }
}
