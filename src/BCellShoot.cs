/*
 * Fires a bullet prefab when J is pressed and ShootOK allows it, spawning the bullet one unit in
 * front of the player. Already turns ShootOK back on after a 0.5-second cooldown.
 */
using UnityEngine;

public class BCellShoot : MonoBehaviour
{
    public GameObject bullet;
    private int playerDirection;
    private float ShootCD;

    private void Start()
    {
        ShootCD = 0.5f;
    }
    private void Update()
    {
        Shoot();
    }

    private void Shoot()
    {
        // BCellMove sets y to 0 or 180, so any value past 90 means the player faces left.
        if (transform.eulerAngles.y > 90)
        {
            playerDirection = -1;
        }else
        {
            playerDirection = 1;
        }


        if (Input.GetKeyDown(KeyCode.J)&& Singleton<GameManager>.Instance.ShootOK)
        {
            Singleton<GameManager>.Instance.isShoot = true;
            Singleton<GameManager>.Instance.ShootOK = false;
            // The standing and crouching checks each spawn a bullet on their own, and the crouch
            // bullet spawns 0.6 lower. If neither flag is set, no bullet appears but the cooldown
            // still runs.
            if (Singleton<GameManager>.Instance.isStand)
            {
                Instantiate(bullet, new Vector2(transform.position.x+ playerDirection, transform.position.y), Quaternion.Euler(transform.eulerAngles)) ;
                
            }
            if (Singleton<GameManager>.Instance.isCrouch)
            {
                Instantiate(bullet, new Vector2(transform.position.x + playerDirection, transform.position.y - 0.6f), Quaternion.Euler(transform.eulerAngles));
                
            }
            Invoke("Already", ShootCD);
        }

        if (Input.GetKeyUp(KeyCode.J))
        {
            Singleton<GameManager>.Instance.isShoot = false;
        }
        
    }

    private void Already()
    {
        Singleton<GameManager>.Instance.ShootOK = true;
    }
}
