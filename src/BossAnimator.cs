/*
 * Copies three GameManager flags into Animator bool parameters each frame, setting one of them
 * true and the other two false.
 */
using UnityEngine;

public class BossAnimator : MonoBehaviour
{
    private Animator bossanim;
    // Start is called before the first frame update
    void Start()
    {
        bossanim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // The blocks run in order and each overwrites all three parameters, so the last true flag
        // wins. With BossIsStand and BossIsAttack2 both true, Attack2 ends up set, and with no
        // flag true the parameters keep their previous values.
        if(Singleton<GameManager>.Instance.BossIsStand == true){
            bossanim.SetBool("BossIsStand",true);
            bossanim.SetBool("BossIsAttack1",false);
            bossanim.SetBool("BossIsAttack2",false);
        }
        if(Singleton<GameManager>.Instance.BossIsAttack1 == true)
        {
            bossanim.SetBool("BossIsStand", false);
            bossanim.SetBool("BossIsAttack1", true);
            bossanim.SetBool("BossIsAttack2", false);
        }
        if(Singleton<GameManager>.Instance.BossIsAttack2 == true)
        {
            bossanim.SetBool("BossIsStand", false);
            bossanim.SetBool("BossIsAttack1", false);
            bossanim.SetBool("BossIsAttack2", true);
        }
    }
}
