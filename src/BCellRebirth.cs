/*
 * Respawns the player according to the checkpoint flags in GameManager. Rebirth checks isCheck2
 * before isCheck1, so the later checkpoint wins when both are set, and with neither set it reloads
 * Level2. Every branch resets PlayerHP to 1 and the shared movement, ability and death flags to
 * the same values. The branches therefore differ only in the position used and the checkpoint
 * flags they leave behind. Start and Update are empty, so nothing here runs each frame.
 */
using UnityEngine;

public class BCellRebirth : MonoBehaviour
{
    /// <summary>
    /// This object is moved to the checkpoint position in the first two branches of Rebirth.
    /// </summary>
    public GameObject Player;

    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    private void Rebirth()
    {
        if (Singleton<GameManager>.Instance.isCheck2 )
        {
            Player.transform.position = new Vector3(63, -55, -9);
            Singleton<GameManager>.Instance.PlayerHP = 1f;
            Singleton<GameManager>.Instance.isOnGround = true;
            Singleton<GameManager>.Instance.isCrouch = false;
            Singleton<GameManager>.Instance.isStand = true;
            Singleton<GameManager>.Instance.isMove = false;
            Singleton<GameManager>.Instance.isJump = false;
            Singleton<GameManager>.Instance.isShoot = false;

            Singleton<GameManager>.Instance.JumpOK = true;
            Singleton<GameManager>.Instance.MoveOK = true;
            Singleton<GameManager>.Instance.isCrouchDash = false;
            // CrouchDashOK is set false in all three branches, while the other ability flags are
            // set true.
            Singleton<GameManager>.Instance.CrouchDashOK = false;
            Singleton<GameManager>.Instance.ShootOK = true;
            Singleton<GameManager>.Instance.ShieldOK = true;

            Singleton<GameManager>.Instance.isDeath = false;
            Singleton<GameManager>.Instance.isWin = false;
            // Keeps isCheck2 and clears isCheck1, so the next Rebirth call takes this branch
            // again.
            Singleton<GameManager>.Instance.isCheck1 = false;
            Singleton<GameManager>.Instance.isCheck2 = true;
            Singleton<GameManager>.Instance.isChecked = false;
            Singleton<GameManager>.Instance.isMuteki = false;
        }
        else if (Singleton<GameManager>.Instance.isCheck1)
        {
            Player.transform.position = new Vector3(-72, -64, -9);
            Singleton<GameManager>.Instance.PlayerHP = 1f;
            Singleton<GameManager>.Instance.isOnGround = true;
            Singleton<GameManager>.Instance.isCrouch = false;
            Singleton<GameManager>.Instance.isStand = true;
            Singleton<GameManager>.Instance.isMove = false;
            Singleton<GameManager>.Instance.isJump = false;
            Singleton<GameManager>.Instance.isShoot = false;

            Singleton<GameManager>.Instance.JumpOK = true;
            Singleton<GameManager>.Instance.MoveOK = true;
            Singleton<GameManager>.Instance.isCrouchDash = false;
            Singleton<GameManager>.Instance.CrouchDashOK = false;
            Singleton<GameManager>.Instance.ShootOK = true;
            Singleton<GameManager>.Instance.ShieldOK = true;

            Singleton<GameManager>.Instance.isDeath = false;
            Singleton<GameManager>.Instance.isWin = false;
            // This branch does the reverse and leaves only isCheck1 set.
            Singleton<GameManager>.Instance.isCheck1 = true;
            Singleton<GameManager>.Instance.isCheck2 = false;
            Singleton<GameManager>.Instance.isChecked = false;
            Singleton<GameManager>.Instance.isMuteki = false;

        }
        else
        {
            // LoadScene finishes loading on a later frame, so the GameManager writes below still
            // run before the new scene starts.
            UnityEngine.SceneManagement.SceneManager.LoadScene("Level2");
            Singleton<GameManager>.Instance.PlayerHP = 1f;
            Singleton<GameManager>.Instance.isOnGround = true;
            Singleton<GameManager>.Instance.isCrouch = false;
            Singleton<GameManager>.Instance.isStand = true;
            Singleton<GameManager>.Instance.isMove = false;
            Singleton<GameManager>.Instance.isJump = false;
            Singleton<GameManager>.Instance.isShoot = false;

            Singleton<GameManager>.Instance.JumpOK = true;
            Singleton<GameManager>.Instance.MoveOK = true;
            Singleton<GameManager>.Instance.isCrouchDash = false;
            Singleton<GameManager>.Instance.CrouchDashOK = false;
            Singleton<GameManager>.Instance.ShootOK = true;
            Singleton<GameManager>.Instance.ShieldOK = true;

            Singleton<GameManager>.Instance.isDeath = false;
            Singleton<GameManager>.Instance.isWin = false;
            Singleton<GameManager>.Instance.isMuteki = false;

            // Marks checkpoint 1 as reached, so if the flag is still set at the next Rebirth call,
            // that call takes the isCheck1 branch instead of reloading.
            Singleton<GameManager>.Instance.isCheck1 = true;
            Singleton<GameManager>.Instance.isCheck2 = false;
            Singleton<GameManager>.Instance.isChecked = false;
        }
    }
}
