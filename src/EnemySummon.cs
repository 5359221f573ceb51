using UnityEngine;

public class EnemySummon : MonoBehaviour
{
    public GameObject summon;
    public float MoveSpeed;
    
    public int NowAngle;
    public int Life;
    public float x0;

    public bool CanSummon;
    public float SummonCD;





    // Start is called before the first frame update
    void Start()
    {
        MoveSpeed = -0.6f;
        NowAngle = 0;
        // 32 HP at 4 per bullet means 8 hits.
        Life = 32;
        x0=transform.position.x;
        CanSummon = true;
    }

    // Update is called once per frame
    void Update()
    {
        TurnAround();
        Summon();

    }


    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "PlayerBullet")
        {
            Life -= 4;
            Destroy(collision.gameObject);
        }

    }


    void TurnAround()
    {
        transform.eulerAngles = new Vector3(0, NowAngle, 0);
        transform.Translate(Vector2.right * MoveSpeed * Time.deltaTime);
        // Turns when 2 units from the spawn x and still heading out (NowAngle 0 moves left), so a
        // turn does not fire again while it walks back past the bound.
        if ((transform.position.x <= x0 - 2 && NowAngle % 360 == 0) || (transform.position.x >= x0 + 2 && NowAngle % 360 != 0))
        {
            // NowAngle keeps growing by 180; only its value modulo 360 matters for facing.
            NowAngle += 180;
        }
    }

    void Summon()
    {
        // Checked every frame; CanSummon keeps it to one drop before the delayed destroy after
        // 0.06 s.
        if (Life <= 0 && CanSummon)
        {
            CanSummon = false;
            // Spawns one unit to the left of the enemy.
            Instantiate(summon, new Vector2(transform.position.x-1, transform.position.y), Quaternion.Euler(transform.eulerAngles));
            Invoke("destroy", 0.06f);
        }
    }

    void destroy()
    {
        Destroy(gameObject);
    }
}
