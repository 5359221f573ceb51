/*
 * Runs a lane boss whose health lives in GameManager.FinalHP. Start resets it to 100, and every
 * PlayerBullet trigger lowers it by 2 and destroys that bullet. Update first checks for defeat,
 * then picks attacks by band: at 70 or more it rolls, from 30 up it throws, rolls and loop-moves,
 * and below 30 it slides down, then rolls and shoots. Cooldown flags are cleared on use and
 * restored by Invoke. Example: the 16th hit takes FinalHP from 70 to 68 and starts the middle
 * band, the 36th takes it to 28, and the 50th reaches 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class Boss1 : MonoBehaviour
{
    public GameObject player;
    public GameObject roll;
    public GameObject throwa;
    public GameObject shootWarning;
    public GameObject shoot;
    private bool rollCool;
    private bool throwCool;
    private bool moveCool;
    private bool isMove;
    private float moveSpeed;
    private float rollTime;
    private float throwTime;
    private bool shootCool;
    private float shootTime;
    private Vector3 downPosition;

    private void Start()
    {
        Singleton<GameManager>.Instance.FinalHP = 100f;
        rollCool = true;
        throwCool = true;
        moveCool = false;
        Invoke("MoveCool", 2f);
        isMove = false;
        moveSpeed = 5f;
        rollTime = 3f;
        shootCool = true;
        shootTime = 8f;
        downPosition = new Vector3(this.transform.position.x, -0.09f, 0f);
    }
    private void Update()
    {
        // Destroy takes effect at the end of the frame, so the rest of Update still runs once, and
        // LoadScene also completes on a later frame.
        if (Singleton<GameManager>.Instance.FinalHP <= 0)
        {
            Destroy(this.gameObject);
            SceneManager.LoadScene("Win");
        }
        Debug.Log(isMove + " " + moveCool);
        if (isMove == false)
        {
            if (Singleton<GameManager>.Instance.FinalHP >= 70)
            {
                Roll();
            }
            else if (Singleton<GameManager>.Instance.FinalHP >= 30)
            {
                rollTime = 3f;
                // In this band the boss throws every 2 seconds and rolls every 3.
                throwTime = 2f;
                Throw();
                Roll();
                if (moveCool)
                {
                    moveCool = false;
                    // moveCool is cleared before the coroutine starts so it starts only once, and
                    // isMove then blocks Update until the loop ends.
                    StartCoroutine(Move());
                }
            }
            else if (Singleton<GameManager>.Instance.FinalHP < 30)
            {
                if(this.transform.position != downPosition)
                {
                    this.transform.position = Vector3.MoveTowards(this.transform.position, downPosition, moveSpeed * Time.deltaTime);
                }
                else
                {
                    throwTime = 0.8f;
                    Roll();
                    Shoot();
                }
                
            }
        }
    }
    /// <summary>
    /// Follows the same four legs as in Boss but at height -0.15 and x -14.47, and the sideways leg
    /// again runs at 1.5 times moveSpeed.
    /// </summary>
    IEnumerator Move()
    {
        Debug.Log("in");
        isMove = true;
        Vector3 Position1 = transform.position;
        Vector3 Position2 = new Vector3(Position1.x, -0.15f, 0f);
        Vector3 Position3 = new Vector3(-14.47f, -0.15f, 0f);
        Vector3 Position4 = new Vector3(-14.47f, Position1.y);
        while (transform.position != Position2)
        {
            transform.position = Vector3.MoveTowards(transform.position, Position2, moveSpeed * Time.deltaTime);
            yield return 0;
        }
        while (transform.position != Position3)
        {
            transform.position = Vector3.MoveTowards(transform.position, Position3, moveSpeed * 1.5f * Time.deltaTime);
            yield return 0;
        }
        while (transform.position != Position4)
        {
            transform.position = Vector3.MoveTowards(transform.position, Position4, moveSpeed * Time.deltaTime);
            yield return 0;
        }
        while (transform.position != Position1)
        {
            transform.position = Vector3.MoveTowards(transform.position, Position1, moveSpeed * Time.deltaTime);
            yield return 0;
        }
        isMove = false;
        Invoke("MoveCool",10f);

    }
    private void Roll()
    {
        if (rollCool)
        {
            // Spawns the roll rotated -90 on z, while Boss spawns its roll unrotated.
            GameObject obj = Instantiate(roll, new Vector3(0.58f, -3.33f, 0), Quaternion.Euler(new Vector3(0, 0, -90)));
            rollCool = false;
            Invoke("RollCool", rollTime);
        }
    }
    private void RollCool()
    {
            rollCool = true;
    }
    private void MoveCool()
    {
            moveCool = true;
    }
    private void ThrowCool()
    {
        throwCool = true;
    }
    private void Throw()
    {
        if (throwCool)
        {
            GameObject obj = Instantiate(throwa, new Vector3(0.02f, 2.94f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
            throwCool = false;
            Invoke("ThrowCool", throwTime);
        }
    }
    private void Shoot()
    {
        if (shootCool)
        {
            // Chooses the lane by player height as in Boss, but the shot waits 2.5 seconds after
            // the warning and spawns at a slightly different height from it.
            if (player.transform.position.y <= -4.2f)
            {
                GameObject obj2 = Instantiate(shootWarning, new Vector3(-6.38f, -7.78f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
                Invoke("ShootDown", 2.5f);
            }
            else
            {
                GameObject obj1 = Instantiate(shootWarning, new Vector3(-6.38f, -2.06f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
                Invoke("ShootUp", 2.5f);
            }
            shootCool = false;
            Invoke("ShootCool", shootTime);
        }
    }
    private void ShootDown()
    {
        GameObject obj = Instantiate(shoot, new Vector3(-6.38f, -6.334671f, 0), Quaternion.Euler(new Vector3(0, 0+180, 0)));
    }
    private void ShootUp()
    {
        GameObject obj = Instantiate(shoot, new Vector3(-6.38f, -1.025467f, 0), Quaternion.Euler(new Vector3(0, 0+180, 0)));
    }
    private void ShootCool()
    {
        shootCool = true;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "PlayerBullet")
        {
            // Each PlayerBullet costs 2 HP and is destroyed here, so it is removed after one hit.
            Singleton<GameManager>.Instance.FinalHP = Singleton<GameManager>.Instance.FinalHP - 2;
            Destroy(collision.gameObject);
        }
    }
}
