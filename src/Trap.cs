/*
 * Patrols a hazard back and forth along x, from its starting position to unitsToMove units to the
 * right, at moveSpeed units per second, turning to face its direction of travel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Trap : MonoBehaviour
{
    public GameManager GameManager;
    private float startPos, endPos; //動く距離
    public int unitsToMove = 5;
    public int moveSpeed = 2;
    private bool moveRight = true; //敵の動き
    public int enemyHp = 3;

    // Start is called before the first frame update
    void Start()
    {

        startPos = this.transform.position.x;
        endPos = startPos + unitsToMove;  //敵のあやつり
    }

    // Update is called once per frame
    void Update()
    {
        if (moveRight)
        {
            transform.eulerAngles = new Vector3(0, 0, 0);
            transform.position = transform.position + Vector3.right * moveSpeed * Time.deltaTime;
        }
        // The turn happens on the frame the position passes an end: for example, start x 0 with
        // unitsToMove 5 reverses once x reaches 5 or more.
        if (transform.position.x >= endPos)
        {
            moveRight = false;
        }
        if (!moveRight)
        {
            transform.eulerAngles = new Vector3(0, 180, 0);
            transform.position = transform.position - Vector3.right * moveSpeed * Time.deltaTime;
        }
        if (transform.position.x <= startPos)
        {
            moveRight = true;
        }


    }
}
