using UnityEngine;

public class Shooooo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Removes this object after 2.5 s.
        Invoke("d", 2.5f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void d() {
        Destroy(gameObject);
    }
}
