/*
 * Respawns the player by setting the shared GameManager flags back to their starting values. If
 * the checkpoint was reached (isChecked), Rebirth moves Player to the x and y of tel; otherwise it
 * reloads Level3 and clears the checkpoint.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TCellRebirth : MonoBehaviour
{
    public GameObject Player;
    public GameObject tel;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void Rebirth()
    {
        if (GameManager.Instance.isChecked)
        {
            // Only x and y come from tel; z stays the player's own.
            Player.transform.position = new Vector3(tel.transform.position.x,tel.transform.position.y,Player.transform.position.z);
            // HP restarts at 1, so a single normal bullet hit brings it to 0 and sets isDeath
            // again.
            GameManager.Instance.PlayerHP = 1;
            GameManager.Instance.isOnGround = true;
            GameManager.Instance.isCrouch = false;
            GameManager.Instance.isStand = true;
            GameManager.Instance.isMove = false;
            GameManager.Instance.isJump = false;
            GameManager.Instance.isShoot = false;
            GameManager.Instance.JumpOK = true;
            GameManager.Instance.MoveOK = true;
            GameManager.Instance.isCrouchDash = false;
            GameManager.Instance.CrouchDashOK = false;
            GameManager.Instance.ShootOK = true;
            GameManager.Instance.ShieldOK = true;
            GameManager.Instance.isDeath = false;
            GameManager.Instance.isWin = false;
            // isChecked stays true, so later deaths keep returning to this checkpoint.
            GameManager.Instance.isChecked = true;
            GameManager.Instance.isMuteki = false;
        }
        else
        {
            // LoadScene takes effect at the end of the frame, so the resets below still run before
            // the new scene starts.
            SceneManager.LoadScene("Level3");
            GameManager.Instance.PlayerHP = 1;
            GameManager.Instance.isOnGround = true;
            GameManager.Instance.isCrouch = false;
            GameManager.Instance.isStand = true;
            GameManager.Instance.isMove = false;
            GameManager.Instance.isJump = false;
            GameManager.Instance.isShoot = false;
            GameManager.Instance.JumpOK = true;
            GameManager.Instance.MoveOK = true;
            GameManager.Instance.isCrouchDash = false;
            GameManager.Instance.CrouchDashOK = false;
            GameManager.Instance.ShootOK = true;
            GameManager.Instance.ShieldOK = true;
            GameManager.Instance.isDeath = false;
            GameManager.Instance.isWin = false;
            // A full restart clears the checkpoint along with everything else.
            GameManager.Instance.isChecked = false;
            GameManager.Instance.isMuteki = false;
        }
    }
}
