/*
 * Spawns a player bullet when J is pressed while GameManager.ShootOK is true. It then blocks
 * further shots for 0.5 s by clearing ShootOK and invoking Already to restore it.
 */
using UnityEngine;

public class PlayerShoot : MonoBehaviour
{
    /// 生成子彈
    public GameObject bullet;
    int playerDirection;
    private float ShootCD;
    
    // Start is called before the first frame update
    void Start()
    {
        ShootCD = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        Shoot();
    }
    void Shoot()
    {
        // A yaw above 90 (as in 180) counts as facing left, so the bullet spawns one unit left; a
        // yaw of 0 spawns it one unit right.
        if (transform.eulerAngles.y > 90)
        {
            playerDirection = -1;
        }
        else
        {
            playerDirection = 1;
        }
        if (Input.GetKeyDown(KeyCode.J) && GameManager.Instance.ShootOK==true)
        {
            GameManager.Instance.isShoot = true;
            GameManager.Instance.ShootOK = false;
            // Spawn height depends on pose: 1 below the player when standing, 0.6 below when
            // crouching. With neither flag set, no bullet spawns but the cooldown still runs.
            if (GameManager.Instance.isStand ==true) {
                Instantiate(bullet, new Vector2(transform.position.x + playerDirection, transform.position.y -1), Quaternion.Euler(transform.eulerAngles));
            }

            if (GameManager.Instance.isCrouch == true) { 
                Instantiate(bullet, new Vector2(transform.position.x + playerDirection, transform.position.y- 0.6f), Quaternion.Euler(transform.eulerAngles));
            }
            Invoke("Already", ShootCD);

        }

        if (Input.GetKeyUp(KeyCode.J))
        {
            GameManager.Instance.isShoot = false;
        }
    }

    void Already()
    {
        GameManager.Instance.ShootOK = true;
    }

}
