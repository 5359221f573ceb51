/*
 * Drives the player body from keyboard input and shares its state through GameManager.Instance
 * flags. Each frame Update runs horizontal movement, jumping and ladder climbing in that order,
 * and each sets the Rigidbody2D velocity only when a key goes down or up. The physics callbacks
 * feed back into that state: platforms and ladder exits re-enable jumping, hits lower PlayerHP, a
 * Check trigger marks the checkpoint and a Finish trigger loads Level4.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TCellMove : MonoBehaviour
{
    private Rigidbody2D rig;
    
    private float MoveSpeed;
    private float JumpSpeed;
    private float CrouchSpeed;

    private int cnt;

    /// <summary>
    /// Set only by the Ladder trigger handlers; the W and S handlers do nothing while it is false.
    /// </summary>
    public bool CanUp;
    private float UpSpeed;

    // Start is called before the first frame update
    void Start()
    {
        // Requires a Rigidbody2D on the same object; every velocity write below goes through it.
        rig = GetComponent<Rigidbody2D>();

        MoveSpeed = 6f;
        JumpSpeed = 8f;
        CrouchSpeed = 0.5f;

        cnt = 0;

        CanUp = false;

        UpSpeed = 6f;
    }

    // Update is called once per frame
    void Update()
    {
        Move();
        Jump();
        GoUpLadder();
        GoDownLadder();
        
    }

    private void Move()
    {
        // Velocity is written once on key down and kept by the body until key up, so holding D
        // needs no per-frame push. Facing right is y rotation 0 and facing left is 180, which
        // TCellShoot reads to aim.
        if (Input.GetKeyDown(KeyCode.D) && GameManager.Instance.MoveOK && !GameManager.Instance.isDeath) 
        {
            GameManager.Instance.isMove = true;
            transform.eulerAngles = new Vector3(0, 0, 0);
            rig.velocity = new Vector2(MoveSpeed, rig.velocity.y);
        }
        // Release is not gated on MoveOK, so letting go always stops horizontal motion while
        // alive; vertical speed is kept.
        if (Input.GetKeyUp(KeyCode.D) && !GameManager.Instance.isDeath)
        {
            GameManager.Instance.isMove = false;
            rig.velocity = new Vector2(0, rig.velocity.y);
        }

        if (Input.GetKeyDown(KeyCode.A) && GameManager.Instance.MoveOK && !GameManager.Instance.isDeath)
        {
            GameManager.Instance.isMove = true;
            transform.eulerAngles = new Vector3(0, 180, 0);
            rig.velocity = new Vector2(-MoveSpeed, rig.velocity.y);
        }
        if (Input.GetKeyUp(KeyCode.A) && !GameManager.Instance.isDeath)
        {
            GameManager.Instance.isMove = false;
            rig.velocity = new Vector2(0, rig.velocity.y);
        }
    }

    /// <summary>
    /// cnt counts presses since the last Platform contact or ladder exit; after the second press
    /// JumpOK is cleared, giving at most two jumps in the air.
    /// </summary>
    private void Jump()
    {
        if (Input.GetKeyDown(KeyCode.Space) && GameManager.Instance.JumpOK && !GameManager.Instance.isDeath)
        {
            GameManager.Instance.isOnGround = false;
            GameManager.Instance.isJump = true;
            // Horizontal speed is kept and vertical speed becomes 8; the Vector3 converts to
            // Vector2 and its z is dropped.
            rig.velocity = new Vector3(rig.velocity.x, JumpSpeed, 0);
            cnt++;
            GameManager.Instance.isJump = true;
        }
        if(cnt >= 2)
        {
            GameManager.Instance.JumpOK = false;
        }
    }

    private void GoUpLadder()
    {
        if (Input.GetKeyDown(KeyCode.W) && CanUp && !GameManager.Instance.isDeath)
        {
            // With gravity off on the ladder, this upward speed of 6 holds until W is released;
            // horizontal motion is zeroed.
            rig.velocity = new Vector3(0, UpSpeed);
        }
        if(Input.GetKeyUp(KeyCode.W) && CanUp && !GameManager.Instance.isDeath)
        {
            rig.velocity = new Vector3(0,0);
        }
    }

    private void GoDownLadder()
    {
        if(Input.GetKeyDown(KeyCode.S) && CanUp && !GameManager.Instance.isDeath)
        {
            rig.velocity = new Vector3(0, -UpSpeed);
        }
        if(Input.GetKeyUp(KeyCode.S) && CanUp && !GameManager.Instance.isDeath)
        {
            rig.velocity = new Vector3(0, 0);
        }
    }

    /// <summary>
    /// Landing on a Platform resets cnt, as leaving a ladder does, which restores the double jump.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.collider.tag == "Platform")
        {
            GameManager.Instance.isOnGround = true;
            GameManager.Instance.isJump = false;
            GameManager.Instance.JumpOK = true;
            cnt = 0;
        }
        // Contact with an enemy or boss sets HP to zero unless the shield's isMuteki is on; a trap
        // contact ignores isMuteki.
        if(collision.collider.tag == "Enemy" || collision.collider.tag == "Boss")
        {
            if(!GameManager.Instance.isMuteki)
            {
                Debug.Log("1");
                GameManager.Instance.PlayerHP = 0;
            }
        }
        if (collision.collider.tag == "Trap")
        {
            GameManager.Instance.PlayerHP = 0;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Finish")
        {
            SceneManager.LoadScene("Level4");
        }
        // A normal bullet removes 1 HP and a boss bullet 10; for example HP 5 after a boss bullet
        // is -5, and isDeath is set.
        if (collision.tag == "EnemyBullet" && !GameManager.Instance.isMuteki )
        {
            GameManager.Instance.PlayerHP--;
            if (GameManager.Instance.PlayerHP <= 0)
            {
                GameManager.Instance.isDeath = true;
            }
        }

        if (collision.tag == "BossBullet" && !GameManager.Instance.isMuteki)
        {
            GameManager.Instance.PlayerHP -= 10;
            if (GameManager.Instance.PlayerHP <= 0)
            {
                GameManager.Instance.isDeath = true;
            }
        }



        if (collision.tag == "Ladder")
        {
            // Entering a ladder stops the body, turns gravity off so it hangs in place, and blocks
            // jumping until the trigger is left.
            rig.velocity = new Vector3(0, 0);
            CanUp = true;
            rig.gravityScale = 0;
            GameManager.Instance.isStand = true;
            GameManager.Instance.isOnGround = false;
            GameManager.Instance.JumpOK = false;
            GameManager.Instance.isJump = false;
            GameManager.Instance.isCrouch = false;
            GameManager.Instance.isCrouchDash = false;
        }

        // This flag decides whether TCellRebirth respawns the player at tel or reloads Level3.
        if(collision.tag == "Check")
        {
            GameManager.Instance.isChecked = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        // Leaving the ladder restores gravity scale 1 and a fresh pair of jumps; leaving the
        // Background trigger sets HP to zero.
        if (collision.tag == "Ladder")
        {
            GameManager.Instance.isOnGround = true;
            GameManager.Instance.JumpOK = true;
            cnt = 0;
            CanUp = false;
            rig.gravityScale = 1;
        }
        if (collision.tag == "Background")
        {
            GameManager.Instance.PlayerHP = 0;
        }
    }

}
