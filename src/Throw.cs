/*
 * Destroys the object once it falls below world height -14.
 */
using UnityEngine;

public class Throw : MonoBehaviour
{
    private void Start()
    {
        
    }

    private void Update()
    {
        if (this.transform.position.y < -14f)
        {
            Destroy(this.gameObject);
        }
    }
}
