/*
 * Drives a UI image's fill as a 5.2 s cooldown gauge that starts when K is held. isCool blocks a
 * restart until the fill empties, and player death clears the fill.
 */
using UnityEngine.UI;
using UnityEngine;

public class Cooldown : MonoBehaviour
{
    private float CoolDownTime;
    public bool isCool;
    public Image CoolDown;

    void Start()
    {
        CoolDownTime = 5.2f;
        isCool = false;

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.K)&& isCool == false)
        {
            CoolDown.fillAmount = 1;
            isCool = true;

        }
     
        if (isCool == true)
        {
            // Losing 1/5.2 of the fill per second, it reaches the 0.05 cutoff after about 4.94 s.
            CoolDown.fillAmount -= 1 / CoolDownTime * Time.deltaTime;
            if (CoolDown.fillAmount <=0.05f)
            {
                isCool = false;
                CoolDown.fillAmount = 0;

            }
        }
        if (GameManager.Instance.isDeath==true)
        {
            CoolDown.fillAmount = 0;
        }
    }
}
