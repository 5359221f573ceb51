/*
 * Drives the boss by its distance to the Player-tagged object, found once in Start. Each frame it
 * picks a distance band, slides the boss along its own right axis in the two near bands, and
 * writes matching pose flags into GameManager. Player bullets take 5 from the shared BossHP.
 */
using UnityEngine;

public class BossMove : MonoBehaviour
{
    private float MoveSpeed;
    public Transform Player;
    public Transform Boss;
    GameObject go;




    void Awake()
    {
        Boss = transform;
    }
    void Start()
    {
        go = GameObject.FindGameObjectWithTag("Player");
       Player = go.transform;
        MoveSpeed =3.0f;
    }




    //跟隨玩家
    // Update is called once per frame
    void Update()
    {

        // At 25 units the boss slides along -right at 5 units/s. Exactly 20 falls in this band,
        // and beyond 30 the boss only stands.
        if (Vector3.Distance(Player.position, Boss.position) <= 30f && Vector3.Distance(Player.position, Boss.position) >= 20f)
        {
      
            Boss.position += Boss.right * -5.0f * Time.deltaTime;
            GameManager.Instance.BossIsStand = false;
            GameManager.Instance.BossIsAttack1 = true;
            GameManager.Instance.BossIsAttack2 = false;

        }
        if (Vector3.Distance(Player.position, Boss.position) < 20f)
        {
            Boss.position += Boss.right * 5.0f * Time.deltaTime;
            GameManager.Instance.BossIsStand = false;
            GameManager.Instance.BossIsAttack1 = true;
            GameManager.Instance.BossIsAttack2 = false;

        }

        if (Vector3.Distance(Player.position, Boss.position) > 30f )
        {
            GameManager.Instance.BossIsStand = true;
            GameManager.Instance.BossIsAttack1 = false;
            GameManager.Instance.BossIsAttack2 = false;


        }

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "PlayerBullet")
        {
            GameManager.Instance.BossHP -= 5;
            Destroy(collision.gameObject);
        }

    }

}
