/*
 * Mirrors the player pose flags from GameManager into the Animator's boolean parameters each
 * frame, setting one parameter true and the other six false. The checks run in a fixed order and
 * each match overwrites the earlier ones, so when several flags are true the last one wins. That
 * order is death, then shoot, crouch dash, jump, move, crouch and stand. When no flag is true, the
 * parameters keep their previous values.
 */
using UnityEngine;

public class PlayerAnimator : MonoBehaviour
{
    private Animator playeranim;
    // Start is called before the first frame update
    void Start()
    {

        playeranim = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {

        // For example, if isStand and isMove are both true, the move block runs later and leaves
        // isMove true and isStand false.
        if (GameManager.Instance.isStand == true)
        {
            playeranim.SetBool("isStand", true);
            playeranim.SetBool("isCrouch", false);
            playeranim.SetBool("isMove", false);
            playeranim.SetBool("isJump", false);
            playeranim.SetBool("isCrouchDash", false);
            playeranim.SetBool("isShoot", false);
            playeranim.SetBool("isDeath", false);
        }
        if (GameManager.Instance.isCrouch == true)
        {
            playeranim.SetBool("isStand", false);
            playeranim.SetBool("isCrouch", true);
            playeranim.SetBool("isMove", false);
            playeranim.SetBool("isJump", false);
            playeranim.SetBool("isCrouchDash", false);
            playeranim.SetBool("isShoot", false);
            playeranim.SetBool("isDeath", false);
        }
        if (GameManager.Instance.isMove == true)
        {
            playeranim.SetBool("isStand", false);
            playeranim.SetBool("isCrouch", false);
            playeranim.SetBool("isMove", true);
            playeranim.SetBool("isJump", false);
            playeranim.SetBool("isCrouchDash", false);
            playeranim.SetBool("isShoot", false);
            playeranim.SetBool("isDeath", false);
        }
        if (GameManager.Instance.isJump == true)
        {
            playeranim.SetBool("isStand", false);
            playeranim.SetBool("isCrouch", false);
            playeranim.SetBool("isMove", false);
            playeranim.SetBool("isJump", true);
            playeranim.SetBool("isCrouchDash", false);
            playeranim.SetBool("isShoot", false);
            playeranim.SetBool("isDeath", false);
        }
        if (GameManager.Instance.isCrouchDash == true)
        {
            playeranim.SetBool("isStand", false);
            playeranim.SetBool("isCrouch", false);
            playeranim.SetBool("isMove", false);
            playeranim.SetBool("isJump", false);
            playeranim.SetBool("isCrouchDash", true);
            playeranim.SetBool("isShoot", false);
            playeranim.SetBool("isDeath", false);
        }
        if (GameManager.Instance.isShoot == true)
        {
            playeranim.SetBool("isStand", false);
            playeranim.SetBool("isCrouch", false);
            playeranim.SetBool("isMove", false);
            playeranim.SetBool("isJump", false);
            playeranim.SetBool("isCrouchDash", false);
            playeranim.SetBool("isShoot", true);
            playeranim.SetBool("isDeath", false);
        }
        // Death is checked last, so it overrides any other flag that is still true, such as an
        // isMove left over from a held key.
        if (GameManager.Instance.isDeath == true)
        {
            playeranim.SetBool("isStand", false);
            playeranim.SetBool("isCrouch", false);
            playeranim.SetBool("isMove", false);
            playeranim.SetBool("isJump", false);
            playeranim.SetBool("isCrouchDash", false);
            playeranim.SetBool("isShoot", false);
            playeranim.SetBool("isDeath", true);
        }

    }
}
