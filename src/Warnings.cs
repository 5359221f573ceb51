/*
 * Removes its own object one second after it spawns, using Invoke.
 */
using UnityEngine;

public class Warnings : MonoBehaviour
{
    private void Start()
    {
        Invoke("destory", 1f);
    }
    private void Update()
    {

    }
    private void destory()
    {
        Destroy(this.gameObject);
    }
}
