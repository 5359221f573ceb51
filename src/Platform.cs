using UnityEngine;

public class Platform : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Only player and boss bullets are removed here, by trigger contact.
        if (collision.tag == "PlayerBullet" || collision.tag == "BossBullet")
        {
            Destroy(collision.gameObject);
        }

    }
}
