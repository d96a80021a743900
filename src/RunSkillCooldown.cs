/*
 * Handles a dash skill on Left Shift. It raises Player_FSM's runSpeed to 12 for 4 seconds and
 * triggers PlayerTrail's Dash. It then blocks reuse for cooldownDuration while an image refills
 * from empty to full.
 */
using UnityEngine;
using UnityEngine.UI;

public class RunSkillCooldown : MonoBehaviour
{
     
    public Image cooldownImage; // 显示CD的Image组件
    public float cooldownDuration = 5f; // CD时长
    private bool isCoolingDown = false; // 是否正在CD中
    private float cooldownTimer = 0f; // CD计时器
    private KeyCode activationKey = KeyCode.LeftShift; // 激活技能的键

    void Start()
    {
        // 初始化Image组件，将其填充量设置为1
        cooldownImage.fillAmount = 1f;
    }

    void Update()
    {
        // 检测按键事件
        if (Input.GetKeyDown(activationKey) && !isCoolingDown)
        {
            ActivateSkill();
        }

        // 如果正在CD中，递增计时器并更新Image组件的填充量
        if (isCoolingDown)
        {
            cooldownTimer += Time.deltaTime;
            // For example, 2.5 s into a 5 s cooldown, the fill is 0.5.
            float t = cooldownTimer / cooldownDuration; // 计算比例因子

            cooldownImage.fillAmount = t; // 根据比例因子设置填充量

            // 如果CD结束，重置计时器并将Image填充量设为1
            if (cooldownTimer >= cooldownDuration)
            {
                isCoolingDown = false;
                cooldownTimer = 0f;
                cooldownImage.fillAmount = 1f;
            }
        }
    }

    private void ActivateSkill()
    {
        // 执行技能激活的逻辑
        Player_FSM.instance.runSpeed = 12f;
        // With the default 5 s cooldown, speed returns to 8 after 4 s, before the skill can be
        // used again.
        Invoke("ResetrunSpeed", 4f);
        PlayerTrail.instance.Dash();
        // 开始CD倒计时
        isCoolingDown = true;
    }

    private void ResetrunSpeed()
    {
        Player_FSM.instance.runSpeed = 8f;
    }
}
