using UnityEngine;


public class BossShoot : MonoBehaviour
{   /// 生成子彈
    public GameObject bullet;
    public Transform Player;
    public Transform Boss;
    public float ShootCD;
    public bool CanShoot;

    // Start is called before the first frame update
    void Start()
    {
        ShootCD = 1.5f;
        CanShoot = true;

    }

    // Update is called once per frame
    void Update()
    {
        // CanShoot is cleared before Invoke so only one pending Shoot exists at a time; one shot
        // every 1.5 s at most.
        if (CanShoot)
        {
            CanShoot = false;
            Invoke("Shoot", ShootCD);

        }
    }

    void Shoot()
    {
        CanShoot = true;
        // The range check runs at fire time, so the timer keeps cycling even while the player is
        // beyond 30 units.
        if (Vector3.Distance(Player.position, Boss.position) <= 30f)
        {
            Instantiate(bullet, new Vector2(transform.position.x-7f, transform.position.y+7f), Quaternion.Euler(transform.eulerAngles));
        }
    }

}
