/*
 * Reads keyboard input each frame to drive the player's Rigidbody2D, and keeps movement, jump,
 * ladder, checkpoint, key and damage state in the GameManager singleton that other scripts read.
 * Update runs Move, Jump and the two ladder methods in that order, and velocity changes only when
 * a key is pressed or released. Collisions and triggers feed back into the same state: landing
 * resets the jump count, ladders switch gravity off and on, and hits lower or zero PlayerHP.
 * Facing is stored as the transform's y rotation, 0 for right and 180 for left, which BCellShoot
 * reads.
 */
using UnityEngine;

public class BCellMove : MonoBehaviour
{
    private Rigidbody2D rig;
    private float MoveSpeed;
    private float JumpSpeed;
    private float CrouchSpeed;
    #region 连跳
    /// <summary>
    /// Counts jumps since the last platform landing or ladder exit; reaching 2 turns JumpOK off.
    /// </summary>
    private int cnt;
    #endregion

    /// <summary>
    /// Set only while the player is inside a Ladder trigger, and it gates both ladder methods.
    /// </summary>
    public bool CanUp;
    private float UpSpeed;

    private void Start()
    {
        rig = GetComponent<Rigidbody2D>();
        MoveSpeed = 6f;
        JumpSpeed = 8f;
        CrouchSpeed = 0.5f;
        cnt = 0;
        CanUp = false;
        UpSpeed = 6f;
    }
    private void Update()
    {
        Move();
        Jump();
        GoUpLadder();
        GoDownLadder();

        // While isMuteki stays true, a new MutekiOff call is queued every frame, so the earliest
        // one clears the flag MutekiTime seconds after it first became true.
        if (Singleton<GameManager>.Instance.isMuteki)
        {
            Invoke("MutekiOff", Singleton<GameManager>.Instance.MutekiTime);
        }
        
    }
    private void MutekiOff()
    {
        Singleton<GameManager>.Instance.isMuteki = false;
    }
    //移动控制
    private void Move()
    {
        // Velocity is set once, on the press, and holding the key adds nothing, so horizontal
        // speed lasts only as long as physics keeps it. MoveOK gates only the press, so the
        // release branch below still stops the player.
        if (Input.GetKeyDown(KeyCode.D) && Singleton<GameManager>.Instance.MoveOK && !Singleton<GameManager>.Instance.isDeath)
        {
            Singleton<GameManager>.Instance.isMove = true;
            transform.eulerAngles = new Vector3(0, 0, 0);
            rig.velocity = new Vector2(MoveSpeed, rig.velocity.y);
        }
        // Releasing either direction key zeroes x velocity, even while the other key is still
        // held.
        if (Input.GetKeyUp(KeyCode.D) && !Singleton<GameManager>.Instance.isDeath)
        {
            Singleton<GameManager>.Instance.isMove = false;
            rig.velocity = new Vector2(0, rig.velocity.y);
        }
        if (Input.GetKeyDown(KeyCode.A) && Singleton<GameManager>.Instance.MoveOK && !Singleton<GameManager>.Instance.isDeath)
        {
            Singleton<GameManager>.Instance.isMove = true;
            // The 180-degree y rotation marks facing left, which BCellShoot turns into a -1 spawn
            // offset.
            transform.eulerAngles = new Vector3(0, 180, 0);
            rig.velocity = new Vector2(-MoveSpeed, rig.velocity.y);
        }
        if (Input.GetKeyUp(KeyCode.A) && !Singleton<GameManager>.Instance.isDeath)
        {
            Singleton<GameManager>.Instance.isMove = false;
            rig.velocity = new Vector2(0, rig.velocity.y);
        }
    }
    //跳跃控制
    private void Jump()
    {
        // JumpOK is still true on the second press, so cnt goes from 0 to 1 to 2 and the player
        // gets two jumps before the check below turns off further ones.
        if (Input.GetKeyDown(KeyCode.Space) && Singleton<GameManager>.Instance.JumpOK && !Singleton<GameManager>.Instance.isDeath)
        {
            Singleton<GameManager>.Instance.isOnGround = false;
            Singleton<GameManager>.Instance.isJump = true;
            // Keeps the current horizontal speed and replaces only the vertical one.
            rig.velocity = new Vector3(rig.velocity.x, JumpSpeed, 0f);
            cnt++;
            Singleton<GameManager>.Instance.isJump = true;
        }
        if(cnt >= 2)//连跳两次
        {
            Singleton<GameManager>.Instance.JumpOK = false;
        }
    }
    //向上走爬梯子
    private void GoUpLadder()
    {
        // Zeroes x as well, so climbing stops sideways motion. Gravity is 0 on the ladder, so the
        // set speed lasts until W is released.
        if (Input.GetKeyDown(KeyCode.W) && CanUp && !Singleton<GameManager>.Instance.isDeath)
        {
            rig.velocity = new Vector3(0, UpSpeed, 0);
        }
        if(Input.GetKeyUp(KeyCode.W) && CanUp && !Singleton<GameManager>.Instance.isDeath)
        {
            rig.velocity = new Vector3(0, 0, 0);
        }
    }
    //向下走爬梯子
    private void GoDownLadder()
    {
        if (Input.GetKeyDown(KeyCode.S) && CanUp && !Singleton<GameManager>.Instance.isDeath)
        {
            rig.velocity = new Vector3(0, -UpSpeed, 0);
        }
        if (Input.GetKeyUp(KeyCode.S) && CanUp && !Singleton<GameManager>.Instance.isDeath)
        {
            rig.velocity = new Vector3(0, 0, 0);
        }
    }
    #region 碰撞相关
    /// <summary>
    /// Platform contact is the only collision here that restores jumping. Enemy and Boss hits
    /// respect isMuteki, and Trap ignores it. These branches zero PlayerHP without setting isDeath,
    /// unlike the bullet branches in OnTriggerEnter2D.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Platform")
        {
            Singleton<GameManager>.Instance.isOnGround = true;
            Singleton<GameManager>.Instance.isJump = false;
            Singleton<GameManager>.Instance.JumpOK = true;
            cnt = 0;
        }
        if (collision.collider.tag == "Enemy")
        {
            if (!Singleton<GameManager>.Instance.isMuteki)
            {
                Singleton<GameManager>.Instance.PlayerHP = 0f;
            }

        }
        if (collision.collider.tag == "Boss")
        {
            if (!Singleton<GameManager>.Instance.isMuteki)
            {
                Singleton<GameManager>.Instance.PlayerHP = 0f;
            }

        }
        if (collision.collider.tag == "Trap")
        {
            Singleton<GameManager>.Instance.PlayerHP = 0f;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The key check runs before the tag checks, so touching the last key sets its flag, but
        // Level3 loads only on the next trigger the player enters.
        if(Singleton<GameManager>.Instance.GotKey1 == true&& Singleton<GameManager>.Instance.GotKey2 == true&& Singleton<GameManager>.Instance.GotKey3 == true)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Level3");
        }
        if (collision.tag == "EnemyBullet" && !Singleton<GameManager>.Instance.isMuteki)
        {
            // Example: with PlayerHP at 1, one EnemyBullet takes it to 0 and sets isDeath, while a
            // BossBullet removes 10 at once.
            Singleton<GameManager>.Instance.PlayerHP -= 1;
            if (Singleton<GameManager>.Instance.PlayerHP <= 0)
            {
                Singleton<GameManager>.Instance.isDeath = true;
            }
        }
        if (collision.tag == "BossBullet" && !Singleton<GameManager>.Instance.isMuteki)
        {
            Singleton<GameManager>.Instance.PlayerHP -= 10;
            if (Singleton<GameManager>.Instance.PlayerHP <= 0)
            {
                Singleton<GameManager>.Instance.isDeath = true;
            }
        }
        if (collision.tag == "Key1")
        {
            Singleton<GameManager>.Instance.GotKey1 = true;
            
        }
        if (collision.tag == "Key2")
        {
            Singleton<GameManager>.Instance.GotKey2 = true;
            
        }
        if (collision.tag == "Key3")
        {
            Singleton<GameManager>.Instance.GotKey3 = true;
            
        }
        if (collision.tag == "Ladder")
        {
            // Stops all motion and switches gravity off so gravity does not pull against the
            // ladder velocities. Jump and crouch flags are cleared, and JumpOK stays off until the
            // exit handler below.
            rig.velocity = new Vector3(0, 0, 0);
            CanUp = true;
            rig.gravityScale = 0;
            Singleton<GameManager>.Instance.isStand = true;
            Singleton<GameManager>.Instance.isOnGround = false;
            Singleton<GameManager>.Instance.JumpOK = false;
            Singleton<GameManager>.Instance.isJump = false;
            Singleton<GameManager>.Instance.isCrouch = false;
            Singleton<GameManager>.Instance.isCrouchDash = false;
        }
        if (collision.tag == "Check1")
        {
            Singleton<GameManager>.Instance.isCheck1 = true;

            Debug.Log("1");
        }
        if (collision.tag == "Check2")
        {
            Singleton<GameManager>.Instance.isCheck2 = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Ladder")
        {
            // Restores gravity and resets the count so the player can jump twice again, undoing
            // the Ladder entry branch.
            Singleton<GameManager>.Instance.isOnGround = true;
            Singleton<GameManager>.Instance.JumpOK = true;
            cnt = 0;
            CanUp = false;
            rig.gravityScale = 1;
        }
        // Leaving the Background trigger zeroes PlayerHP whatever isMuteki is.
        if (collision.tag == "Background")
        {
            Singleton<GameManager>.Instance.PlayerHP = 0f;
        }
    }
    #endregion
}
