/*
 * Fires one bullet per J press, then blocks shooting for 0.5 seconds until Already, run through
 * Invoke, sets ShootOK again.
 */
using UnityEngine;

public class TCellShoot : MonoBehaviour
{
    public GameObject bullet;
    private int playerDirection;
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
        // The move scripts store facing left as y rotation 180, so any y above 90 gives direction
        // -1 and the bullet spawns one unit to the left.
        if (transform.eulerAngles.y > 90)
        {
            playerDirection = -1;
        }
        else
        {
            playerDirection = 1;
        }
        
        if (Input.GetKeyDown(KeyCode.J) && GameManager.Instance.ShootOK)
        {
            GameManager.Instance.isShoot = true;
            GameManager.Instance.ShootOK = false;

            // Spawn height depends on stance: 1.5 below the pivot when standing, 0.6 when
            // crouching. With neither flag set no bullet spawns, but the cooldown still starts.
            if (GameManager.Instance.isStand)
            {
                Instantiate(bullet, new Vector2(transform.position.x + playerDirection, transform.position.y - 1.5f), Quaternion.Euler(transform.eulerAngles));
            }
            if (GameManager.Instance.isCrouch)
            {
                Instantiate(bullet, new Vector2(transform.position.x + playerDirection, transform.position.y - 0.6f), Quaternion.Euler(transform.eulerAngles));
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
