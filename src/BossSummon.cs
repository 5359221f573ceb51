using UnityEngine;

public class BossSummon : MonoBehaviour
{

    public GameObject summon;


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
        // Runs every frame once HP is 0 until the delayed destroy fires, so several drops can
        // spawn in those 0.05 s.
        if (GameManager.Instance.BossHP <= 0)
        {
            Instantiate(summon, new Vector2(90.4f, -8.5f), Quaternion.Euler(transform.eulerAngles));
            Invoke("destroy", 0.05f);
        }

    }

    void destroy()
    {
        Destroy(gameObject);
    }

}
