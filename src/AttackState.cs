/*
 * Melee enemy's attack state: entering plays the attack clip, and each update reads layer 0's
 * progress and hands control back to chasing once the clip is nearly finished.
 */
using UnityEngine;

/// <summary>
/// 近战攻击状态
/// </summary>
public class AttackState : IState
{
    FSM_melee manager;
    parameter parameter;

    // 当前动画状态
    AnimatorStateInfo info;

    public AttackState(FSM_melee manager)
    {
        this.manager = manager;
        this.parameter = manager.parameter;
    }

    public void OnEnter()
    {
        //播放进入动画 
        parameter.animator.Play("Enemy_Attack");
    }

    public void OnExit()
    {
    }

    public void OnUpdate()
    {
        //获取动画组件
        info = parameter.animator.GetCurrentAnimatorStateInfo(0);

        //播放完成
        if (info.normalizedTime >= 0.95f)
            manager.TransitionState(StateType.ChasePlayer);
    }
}
