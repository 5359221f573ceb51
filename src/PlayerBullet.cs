/*
 * Moves a player bullet along its local x at 10 units/s. A coroutine destroys it after 2 s, or it
 * is destroyed earlier on an Enemy trigger or a Platform collider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerBullet : MonoBehaviour
{
    private float FlySpeed;
    private float FlyTime;




    // Start is called before the first frame update
    void Start()
    {
        FlyTime = 2;
        FlySpeed = 10; // 玩家子彈產生的時候會判斷玩家目前的狀態判斷移動左右
        StartCoroutine(BulletDestroyOther());

    }

    // Update is called once per frame
    void Update()
    {
        // Local-space translation takes its direction from the spawn rotation, so a bullet spawned
        // with a 180° yaw flies toward world -x.
        transform.Translate(Vector2.right * FlySpeed * Time.deltaTime);

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
       if(collision.tag == "Enemy")
        {
        Destroy(gameObject);
        }
      
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
      
        if (collision.collider .tag == "Platform")
        {
            Destroy(gameObject);

        }

    }

    IEnumerator BulletDestroyOther()
    {
        yield return new WaitForSeconds(FlyTime);
        Destroy(this.gameObject);
    }

}
