/*
 * Spawns a bullet prefab at this object's position and rotation every 2 s. Each player bullet
 * takes 4 from Life, so the default Life of 4 ends it on the first hit.
 */
using UnityEngine;

public class EnemyShoot : MonoBehaviour
{   /// 生成子彈
    public GameObject bullet;
    int playerDirection;
    public float ShootCD;
    public bool CanShoot;
    public int Life;
    // Start is called before the first frame update
    void Start()
    {
        Life = 4;
        ShootCD = 2;
        CanShoot = true;

    }

    // Update is called once per frame
    void Update()
    {
        if (CanShoot)
        {
            CanShoot = false;
            // CanShoot stays false until the delayed Shoot runs, so only one Invoke is pending at
            // a time and shots come 2 s apart.
            Invoke("Shoot", ShootCD);

        }
    }

    void Shoot()
    {
        CanShoot = true;
        playerDirection = -1;
        Instantiate(bullet, new Vector3(transform.position.x, transform.position.y , transform.position.z), Quaternion.Euler(transform.eulerAngles));

    }


    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "PlayerBullet")
        {
            Life -= 4;
            if (Life <= 0)
            {
                Destroy(gameObject);
            }
            Destroy(collision.gameObject);
        }

    }
}
