/*
 * Singleton player health bar that keeps HealthCurrent between 0 and HealthMax and shows it as the
 * image's fill amount. TakeDamage and Heal clamp the value and refresh the bar at once. Update
 * refreshes it every frame, so direct edits to the fields also show.
 */
using UnityEngine;
using UnityEngine.UI;

public class Healthbar : MonoBehaviour
{
    public static Healthbar instance;

    private Image healthBar; // UI血条
    public int HealthMax; // 最大血量
    public int HealthCurrent; // 当前血量

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        healthBar = GetComponent<Image>();
        // Health starts full each time the bar starts.
        HealthCurrent = HealthMax;
    }

    void Update()
    {
        // 在游戏中更新血条状态
        UpdateHealthBar();
    }

    public void TakeDamage(int damage)
    {
        // 减少当前血量
        HealthCurrent -= damage;
        HealthCurrent = Mathf.Max(HealthCurrent, 0);

        // 更新血条状态
        UpdateHealthBar();
    }

    public void Heal(int amount)
    {
        // 增加当前血量
        HealthCurrent += amount;
        HealthCurrent = Mathf.Min(HealthCurrent, HealthMax);

        // 更新血条状态
        UpdateHealthBar();
    }

    /// <summary>
    /// The float cast avoids integer division, so 30 of 100 gives 0.3 instead of 0.
    /// </summary>
    void UpdateHealthBar()
    {
        // 更新血条状态
        healthBar.fillAmount = (float)HealthCurrent / HealthMax;
    }
}
