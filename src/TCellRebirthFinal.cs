/*
 * Respawns the player at a fixed world position, (-18, -7, 0), with no checkpoint check and no
 * scene reload, and sets the shared GameManager flags back to their starting values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TCellRebirthFinal : MonoBehaviour
{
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

        // Unlike TCellRebirth, z is forced to 0 and the spot does not depend on any object.
        Player.transform.position = new Vector3(-18, -7, 0);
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
        // isChecked is cleared on every respawn here.
        GameManager.Instance.isChecked = false;
        GameManager.Instance.isMuteki = false;
    }
}
