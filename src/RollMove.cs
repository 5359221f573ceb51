/*
 * Moves the object along its local down axis at 8 units per second and destroys it after 6
 * seconds, so it travels at most 48 units.
 */
using UnityEngine;

public class RollMove : MonoBehaviour
{
    public float moveSpeed;
    private void Start()
    {
        moveSpeed = 8f;
        Invoke("Die", 6f);
    }
    private void Update()
    {
        this.transform.Translate(Vector2.down * moveSpeed * Time.deltaTime);
    }
    private void Die()
    {
        Destroy(this.gameObject);
    }
}
