/*
 * Respawns the player by setting the shared GameManager flags back to their starting values. If
 * the checkpoint was reached, Rebirth moves Player to the x and y of tel and keeps its z;
 * otherwise it reloads Level1 and also clears the three collected keys.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class XCellRebirth : MonoBehaviour
{
    public GameObject tel;
    public GameObject Player;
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
            // This branch leaves isChecked and isMuteki as they are, so the checkpoint stays
            // active for later deaths.
            Player.transform.position = new Vector3(tel.transform.position.x, tel.transform.position.y, Player.transform.position.z);
            // HP restarts at 1, so one normal bullet hit brings it to 0 and sets isDeath again.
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
        }
        else
        {
            // The scene switch completes at the end of the frame, so the resets below still run
            // first.
            SceneManager.LoadScene("Level1");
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
            GameManager.Instance.isChecked = false;
            GameManager.Instance.isMuteki = false;

            // A full restart sets GotKey1 to GotKey3 back to false, so the keys must be collected
            // again.
            GameManager.Instance.GotKey1 = false;
            GameManager.Instance.GotKey2 = false;
            GameManager.Instance.GotKey3 = false;
        }
    }
}
