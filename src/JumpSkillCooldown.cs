/*
 * Draws a jump cooldown as an image that refills from empty to full over cooldownDuration once
 * isCoolingDown is set true. Nothing in this class sets that flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class JumpSkillCooldown : MonoBehaviour
{
    public static JumpSkillCooldown instance;

    public Image cooldownImage; // 显示CD的Image组件
    public float cooldownDuration; // CD时长
    public bool isCoolingDown = false; // 是否正在CD中
    private float cooldownTimer = 0f; // CD计时器
    void Awake()
    {
        // Every copy overwrites instance, so the last one to wake is the one reached through it.
        instance=this;    
    }
    void Start()
    {
        // 初始化Image组件，将其填充量设置为1
        cooldownImage.fillAmount = 1f;
    }

    void Update()
    {
        // 如果正在CD中，递增计时器并更新Image组件的填充量
        if (isCoolingDown)
        {
            cooldownTimer += Time.deltaTime;
            // For example, with cooldownDuration 2 and 0.5 s elapsed, the fill is 0.25.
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
}
