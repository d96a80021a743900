/*
 * Defines the enter, update and exit contract for states, plus two enums naming player states and
 * a second state set.
 */
using UnityEngine;
/// <summary>
/// 抽像接口，规定状态必要方法
/// </summary>
public interface IState
{
    void OnEnter(); // 进入状态
    void OnUpdate();// 状态更新
    void OnExit();  // 退出状态
}
/// <summary>
/// Members number from zero in declaration order, so Idle is 0 and Walk is 6.
/// </summary>
public enum PalyerStateType
{
    Idle,
    Jump,
    JumpLoop,
    Attack,
    HitBox,
    Dead,
    Walk,
}
public enum StateType
{
    Idle,
    Patrol,
    ChasePlayer,
    Attack,
    HitPlayer,
    Dead,
    React,
}
