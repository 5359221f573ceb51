using UnityEngine;

public class BossSummon : MonoBehaviour
{

    public GameObject summon;
    private bool CanSummon = true;


    // Start is called before the first frame update
    void Start()
    {
        // Boss HP is reset here, so this object must start before BossMove takes damage.
        GameManager.Instance.BossHP = 100;

    }

    // Update is called once per frame
    void Update()
    {

        Summon();
    }

    void Summon()
    {
        // Runs every frame once HP is 0 until the delayed destroy fires; CanSummon keeps it to
        // one drop in those 0.05 s.
        if (GameManager.Instance.BossHP <= 0 && CanSummon)
        {
            CanSummon = false;
            Instantiate(summon, new Vector2(90.4f, -8.5f), Quaternion.Euler(transform.eulerAngles));
            Invoke("destroy", 0.05f);
        }

    }

    void destroy()
    {
        Destroy(gameObject);
    }

}
