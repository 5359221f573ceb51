/*
 * Moves an enemy bullet along its local x at -4 units/s. It is removed after 2 s, or when it
 * touches a Player or Platform trigger or a Shield collider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyBullet : MonoBehaviour
{
    private float flySpeed;
    private float flyTime;



    // Start is called before the first frame update
    void Start()
    {
        flyTime = 2;
        flySpeed = -4; //子彈飛太快玩家會掉出螢幕
        Invoke("bulletDestroy", flyTime);

    }

    // Update is called once per frame
    void Update()
    {
        // Translate works in local space, so the firing rotation sets the direction. With a 180°
        // yaw, -4 along local x heads toward world +x.
        transform.Translate(Vector2.right * flySpeed * Time.deltaTime);

    

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            Destroy(gameObject);
        }
        if (collision.tag == "Platform")
        {
            Destroy(gameObject);
        }
      

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        
        if (collision.collider.tag == "Shield")
        {
            Destroy(gameObject);

        }

    }


    void bulletDestroy()
    {
        Destroy(gameObject);
    }

    IEnumerator bulletDestroyOther()
    {
        yield return new WaitForSeconds(flyTime);
        Destroy(this.gameObject);
    }

}
