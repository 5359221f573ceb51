using UnityEngine;

public class GetObjects : MonoBehaviour
{
    public GameObject medicine;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
    //碰撞測定方法
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {

            // Only the pickup object is removed; the medicine field is not used here.
            Destroy(gameObject);
        }


    }

}
