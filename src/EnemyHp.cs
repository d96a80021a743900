/*
 * Keeps an enemy health bar image on a follow point and fills it with the FSM_melee enemy's Hp
 * over MaxHp each frame. For example, Hp 30 of MaxHp 60 fills it halfway.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyHp : MonoBehaviour
{
    public GameObject Enemy;
    private FSM_melee Enemy_melee;
    public Image healthBar;
    public float MaxHp;
    public GameObject HpBarPosition;

    void Start()
    {
        Enemy_melee = Enemy.GetComponent<FSM_melee>();
        // Replaces any Image assigned in the Inspector with the one on this object.
        healthBar = GetComponent<Image>();
    }

    // 更新生命条的值
    void Update()
    {
        transform.position = HpBarPosition.transform.position;
        healthBar.fillAmount = Enemy_melee.parameter.Hp / MaxHp;
    }
}
