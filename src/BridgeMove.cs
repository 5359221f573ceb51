/*
 * Swings a platform side to side around its start x. Player, Enemy and Trap objects that touch it
 * are parented to it, so they ride along until they leave.
 */
using UnityEngine;

public class BridgeMove : MonoBehaviour
{

    public float speed;

    private Vector2 StartPoision;
    public float MaxDistance;
    private Vector2 NewPosition;


    // Start is called before the first frame update
    void Start()
    {
        speed = 1f;

        StartPoision = transform.position;
        NewPosition = transform.position;
        MaxDistance = 3f;
    }

    // Update is called once per frame
    void Update()
    {

        // Start overwrites both public values. With speed 1 and MaxDistance 3, x stays within
        // start±3 and repeats about every 6.28 s, while y keeps its start value.
        NewPosition.x = StartPoision.x+MaxDistance * Mathf.Sin(Time.time * speed);//平滑位移
       
        transform.position = NewPosition;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        //進入碰撞物件的子物件
        if (collision.collider.tag == "Player" || collision.collider.tag == "Enemy" || collision.collider.tag == "Trap")//Tag可以分辨是人物還是敵人
        {//碰撞不分辨人物或是敵人首先者三種搭上的時候就要執行這個方法
            collision.transform.parent = transform;
            //會執行者三種碰到物件的子集幫我物件當主造
        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        //執行出去該物件的子集
        if (collision.transform.parent == transform)
        {
            // Only objects parented to this platform are released.
            collision.transform.parent = null;
        }
    }
}
