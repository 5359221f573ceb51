/*
 * Patrols an enemy between its start x and unitsToMove units to the right, flipping its yaw to
 * face the direction of travel. Each player bullet takes 4 HP, and the enemy is destroyed at 0 or
 * below.
 */
using UnityEngine.UI;
using UnityEngine;

public class EnemyMove : MonoBehaviour
{
    public GameManager GameManager;

    float startPos;//來宣告起點
    float endPos;//來宣告終點
    public int unitsToMove = 1;//宣告走的距離
    public int moveSpeed = 2;//宣告走的速度


    bool moveRight = true;

    public float enemyHp = 8f;
    // Start is called before the first frame update
    void Start()
    {
        startPos = transform.position.x;
        // With the defaults, a start x of 5 gives an endPos of 6, and at 2 units/s each leg takes
        // about 0.5 s.
        endPos = startPos + unitsToMove; //設定往前執行的定位點

    }

    // Update is called once per frame
    void Update()
    {
        if (moveRight == true)
        {
            transform.eulerAngles = new Vector3(0, 180, 0);//更換方向為180角度

            transform.position += Vector3.right * moveSpeed * Time.deltaTime;
        }
        if (transform.position.x >= endPos)//設定xy位置的最大
        {
            moveRight = false;//執行後關掉往前執行
        }
        if (moveRight == false)
        {
            transform.eulerAngles = new Vector3(0, 0, 0);

            transform.position -= Vector3.right * moveSpeed * Time.deltaTime;
        }
        if (transform.position.x <= startPos)
        {
            moveRight = true;
        }
    }


    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "PlayerBullet")
        {
            // From the default 8 HP, the second bullet brings HP to 0 and destroys the enemy. The
            // bullet itself is destroyed on every hit.
            enemyHp -= 4;
            if (enemyHp <= 0)
            {
                Destroy(gameObject);
            }
            Destroy(collision.gameObject);
        }

    }

}
