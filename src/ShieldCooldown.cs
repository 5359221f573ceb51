/*
 * Uses GameManager.ShieldOK as the flag for a running shield cooldown shown on a UI gauge. Holding
 * K while the flag is false fills the image and sets the flag, and the fill then drains over 5.2 s
 * before clearing it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShieldCooldown : MonoBehaviour
{
    public float CoolDownTime;

    public Image CoolDown;
    // Start is called before the first frame update
    void Start()
    {
        CoolDownTime = 5.2f;
        GameManager.Instance.ShieldOK = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.K) && GameManager.Instance.ShieldOK==false&& GameManager.Instance.isDeath == false)
        {
            CoolDown.fillAmount = 1;
            GameManager.Instance.ShieldOK = true  ;

        }

        if (GameManager.Instance.ShieldOK==true&& GameManager.Instance.isDeath == false)
        {
            CoolDown.fillAmount -= 1 / CoolDownTime * Time.deltaTime;
            // The 0.05 cutoff ends the drain after about 4.94 s (0.95 × 5.2). Death halts the
            // drain and zeroes the fill.
            if (CoolDown.fillAmount <= 0.05f)
            {
                GameManager.Instance.ShieldOK = false;
                CoolDown.fillAmount = 0;

            }
        }
        if (GameManager.Instance.isDeath == true)
        {
            CoolDown.fillAmount = 0;
        }
    }

}
