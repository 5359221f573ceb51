/*
 * Destroys its own object one second after it appears, using Invoke.
 */
using UnityEngine;

public class Shoots : MonoBehaviour
{
    private void Start()
    {
        Invoke("destory",1f);
    }
    private void Update()
    {
        
    }
    private void destory()
    {
        Destroy(this.gameObject);
    }
}
