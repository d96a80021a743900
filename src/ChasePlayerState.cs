/*
 * Melee enemy's chase state: each update turns and moves the enemy toward the target at
 * chaseSpeed, falls back to Idle when the target is gone or the enemy leaves the x-span between
 * the chase points, and switches to Attack when something on targetLayer overlaps the attack
 * circle.
 */
using UnityEngine;

/// <summary>
/// 追逐玩家
/// </summary>
public class ChasePlayerState : IState
{
    FSM_melee manager;
    parameter parameter;

    public ChasePlayerState(FSM_melee manager)
    {
        this.manager = manager;
        this.parameter = manager.parameter;
    }

    public void OnEnter()
    {
        //播放追逐动画
        parameter.animator.Play("Enemy_Run"); // 播放动画
    }

    public void OnExit()
    {
    }

    /// <summary>
    /// The checks run in order with no early return, so if both the Idle and Attack conditions hold
    /// in one frame, both transitions are requested and Attack comes last. Example: chasepoint x at
    /// -5 and 5, enemy at 5.2 → Idle is requested.
    /// </summary>
    public void OnUpdate()
    {
        manager.FilpTo(parameter.target);
       //追逐
       if (parameter.target) 
        manager.transform.position = Vector2.MoveTowards(manager.transform.position,parameter.target.position, parameter.chaseSpeed * Time.deltaTime);
       
       //在怪物的追逐范围外
       //巡逻
       if (parameter.target == null || manager.transform.position.x < parameter.chasepoint[0].position.x || manager.transform.position.x > parameter.chasepoint[1].position.x) 
            manager.TransitionState(StateType.Idle);

       // 检测怪物是否进入攻击范围？
       if (Physics2D.OverlapCircle(parameter.AttackPoint.position, parameter.attackArea, parameter.targetLayer)) 
            manager.TransitionState(StateType.Attack);

    }
}
