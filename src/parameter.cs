using UnityEngine;

/// <summary>
/// 近战怪物参数参考
/// </summary>

[System.Serializable]
public class parameter
{
    /// <summary>
    /// Serialized on FSM_melee; each state keeps a reference through manager.parameter.
    /// </summary>
    public int Hp;

    public GameObject EnemyHpBar;

    //攻击检测始终带上 玩家自己加血有负面效果确保其不会掉入攻击盒子伤害自己
    public GameObject AttackCheck;

    [Header("攻击行为")]
    public Transform BoxDetection;  // 攻击盒子 --检测玩家攻击

    public Transform AttackPoint;  // 攻击检测点 --被攻击检测点

    public Transform target;       // 玩家

    /// <summary>
    /// Radius of the OverlapCircle around AttackPoint that switches chase to attack.
    /// </summary>
    public float attackArea;   // 攻击范围 = 发现玩家范围
    public LayerMask targetLayer;    // 玩家层级

    [Header("怪物速度")]
    public float moveSpeed;    // 巡逻速度
    public float chaseSpeed;   // 追击速度

    [Header("停顿时间")]
    public float idleTime;     // 巡逻类停顿时间

    [Header("配置巡逻点和追击范围")]
                                  //以怪物为中心的两个z轴坐标 限制怪物攻击范围（强制瞬移）
    public Transform[] patrolPoint;   // 两个端点  保证XYZ坐标在一条水平直线上
    // 右                          // 左 
    public Transform[] chasepoint;    //怪物行动必须严格限制 请将这两个端点严格在两个patrolPoint内侧
    // 右                          // 左
    

    [Header("配置组件")]
    public Animator animator;    // 动画机
    public Rigidbody2D FSMrb;     //攻击盒子刚体用于检测被击打
   
}
