/*
 * Aims at where the object named TCell stood at spawn and keeps moving in that fixed direction at
 * 6 units per second. Translate works in local space here.
 */
using UnityEngine;

public class ThrowMove : MonoBehaviour
{
    public GameObject player;
    private Vector3 target;
    private float moveSpeed;
    private Vector3 direction;
    void Start()
    {
        moveSpeed = 6f;
        player = GameObject.Find("TCell");
        target = player.transform.position;
        direction = -transform.position + target;
    }
    void Update()
    {
        transform.Translate(direction.normalized * moveSpeed * Time.deltaTime);
    }
}
