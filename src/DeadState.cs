/*
 * Final melee-enemy state: entering plays the death clip, and neither update nor exit does
 * anything, so nothing here ever leaves this state.
 */
using UnityEngine;

/// <summary>
/// 近战怪物死亡状态
/// </summary>
public class DeadState : IState
{
    FSM_melee manager;
    parameter parameter;

    public DeadState(FSM_melee manager)
    {
        this.manager = manager;
        this.parameter = manager.parameter;
    }

    public void OnEnter()
    {
        parameter.animator.Play("Enemy_Die");
    }

    public void OnExit()
    {
        //不会退出
    }

    public void OnUpdate()
    {
        //死亡动画播放完了，没必要在写
    }
}
