using UnityEngine;

/// <summary>
/// Moves anything tagged Player to tel's position on entering, z included.
/// </summary>
public class Teleporter : MonoBehaviour
{
    public GameObject tel;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            // Keeps current velocity, so momentum carries through the jump.
            collision.transform.position = tel.transform.position;
        }
    }
}
