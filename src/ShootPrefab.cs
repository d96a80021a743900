/*
 * Spawns prefabToShoot at shootPoint every shootInterval seconds and pushes it with an impulse
 * along this object's negative local x axis.
 */
using UnityEngine;

public class ShootPrefab : MonoBehaviour
{
    public GameObject prefabToShoot;
    public Transform shootPoint;
    public float shootInterval = 1f;
    public float shootForce = 10f;
    private float timer;

    void Update()
    {
        timer += Time.deltaTime;

        if (timer >= shootInterval)
        {
            Shoot();
            // Resetting to 0 instead of subtracting drops the extra time, so at low frame rates
            // shots come slightly slower than shootInterval.
            timer = 0;
        }
    }

    void Shoot()
    {
        // 实例化预制体
        GameObject shotPrefab = Instantiate(prefabToShoot, shootPoint.position, Quaternion.identity);

        // 获取预制体的Rigidbody2D组件
        Rigidbody2D prefabRb = shotPrefab.GetComponent<Rigidbody2D>();

        if (prefabRb != null)
        {
            // 计算X轴负方向上的向量
           Vector2 negativeX = -transform.right;

            // 在X轴负方向上施加力
          prefabRb.AddForce(negativeX * shootForce, ForceMode2D.Impulse);
          // The rotation is applied only when a Rigidbody2D is found. A prefab without one just
          // stays where it spawned.
          shotPrefab.transform.rotation = Quaternion.Euler(0, 0, 90);
        }
        else
        {
            Debug.LogWarning("Prefab does not have a Rigidbody2D component!");
        }
    }
}
