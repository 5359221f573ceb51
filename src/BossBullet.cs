/*
 * Lobs a projectile leftward on a parabola sized from the player's horizontal distance at spawn,
 * and destroys it when it hits the player, a shield or a platform.
 */
using UnityEngine;

public class BossBullet : MonoBehaviour
{
    //重力加速度g（可修改）
    public const float g = 9.8f;
    //确定玩家目标位置
    GameObject target;
    //水平速率
    float HorizontalSpeed;
    //垂直速率
    float VerticalSpeed;
    //垂直相关
    float VerticalSpeedBegin;
    private float HorizontalDistance;
    private float TotalTime;
    private float RiseTime;
    private float time = 0;
    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player");
        HorizontalSpeed = 10f;
        // Each bullet keeps its own gap, measured once at spawn, for its flight and its Update gate.
        HorizontalDistance = Mathf.Abs(target.transform.position.x - this.transform.position.x) - 4f;
        //此处相关参数的求解，百度搜索斜抛运动
        TotalTime = HorizontalDistance / HorizontalSpeed;
        // A player closer than 4 units gives a negative gap, so the starting vertical speed is
        // negative and the bullet heads downward at once.
        RiseTime = TotalTime / 2f;
        VerticalSpeedBegin = RiseTime * g;
    }

    void Update()
    {
        // Example: a player 24 units away gives a gap of 20, a TotalTime of 2 s, a RiseTime of 1 s
        // and a VerticalSpeedBegin of 9.8. Vertical speed then falls to 0 at 1 s and to -9.8 at 2
        // s, bringing the bullet back to launch height. A gap above 30 leaves the bullet standing
        // still.
        if (HorizontalDistance <= 30f)
        {
            //实时更新垂直速度
            time += Time.deltaTime;
            VerticalSpeed = VerticalSpeedBegin - g * time;
            // Horizontal motion is always toward negative x in world space.
            transform.Translate(Vector2.left * HorizontalSpeed * Time.deltaTime, Space.World);
            transform.Translate(Vector2.up * VerticalSpeed * Time.deltaTime, Space.World);

        }

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            Destroy(this.gameObject);
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.collider.tag == "Shield")
        {
            Destroy(this.gameObject);
        }

        if (collision.collider.tag == "Platform")
        {
            Destroy(this.gameObject);
        }
    }
}
