/*
 * Damage hitbox: when a Player-tagged collider enters the trigger, damage goes both to that
 * player's Player_FSM and to the shared Healthbar instance.
 */
using UnityEngine;

/// <summary>
/// 攻击玩家
/// </summary>
public class EnemyAttack : MonoBehaviour
{
    public int damage;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            
            other.GetComponent<Player_FSM>().TakeDamage(damage);
            Healthbar.instance.TakeDamage(damage);
        }
    }

}
