/*
 * Runs a boss whose attacks depend on HP bands. At 70 or more it only rolls, and from 30 up it
 * also throws and sometimes makes a loop move. Below 30 it first slides to a fixed height and then
 * rolls and shoots. Each attack is gated by a bool that is cleared when the attack fires and set
 * again by an Invoke after its cooldown. While the Move coroutine runs, isMove blocks all of
 * Update's attack logic, and Start sets HP to 20, which falls in the below-30 band.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss : MonoBehaviour
{
    public GameObject player;
    public float HP;
    public GameObject roll;
    public GameObject throwa;
    public GameObject shootWarning;
    public GameObject shoot;
    /// <summary>
    /// True means the attack may fire, and the matching Cool method sets the flag back to true.
    /// </summary>
    private bool rollCool;
    private bool throwCool;
    private bool moveCool;
    private bool isMove;
    private float moveSpeed;
    private float rollTime;
    private float throwTime;
    private bool shootCool;
    private float shootTime;
    /// <summary>
    /// Uses the same x as the start position at height -0.09, the height of the first leg of Move.
    /// </summary>
    private Vector3 downPosition;
    private void Start()
    {
        HP = 20f;
        rollCool = true;
        throwCool = true;
        moveCool = false;
        // moveCool starts false, so the first loop move waits at least 2 seconds.
        Invoke("MoveCool", 2f);
        isMove = false;
        moveSpeed = 5f;
        rollTime = 5f;
        shootCool = true;
        shootTime = 8f;
        downPosition = new Vector3(this.transform.position.x, -0.09f, 0f);
    }
    private void Update()
    {
        Debug.Log(isMove + " " + moveCool);
        if (isMove == false)
        {
            if (HP >= 70)
            {
                Roll();
            }
            else if (HP >= 30)
            {
                // These cooldowns are reassigned every frame, but a new value only affects the
                // next Invoke, not one already queued.
                rollTime = 3f;
                throwTime = 1f;
                Throw();
                Roll();
                if (moveCool)
                {
                    moveCool = false;
                    StartCoroutine(Move());
                }
            }
            else if (HP < 30)
            {
                // Vector3 != compares with a small tolerance, and MoveTowards lands exactly on the
                // target once it is within one step, so this branch ends and the attacks begin.
                if(this.transform.position != downPosition)
                {
                    this.transform.position = Vector3.MoveTowards(this.transform.position, downPosition, moveSpeed * Time.deltaTime);
                }
                else
                {
                    throwTime = 0.8f;
                    Roll();
                    Shoot();
                }
                
            }
        }
    }
    /// <summary>
    /// The loop has four legs: straight down to height -0.09, sideways to x -9.84 at 1.5 times
    /// speed, up to the starting height, then back to the start point. It yields one frame per
    /// step. Example: with moveSpeed 5 at 60 frames per second, each step covers about 0.083 units,
    /// or 0.125 on the sideways leg.
    /// </summary>
    IEnumerator Move()
    {
        Debug.Log("in");
        isMove = true;
        Vector3 Position1 = transform.position;
        Vector3 Position2 = new Vector3(Position1.x, -0.09f, 0f);
        Vector3 Position3 = new Vector3(-9.84f, -0.09f, 0f);
        Vector3 Position4 = new Vector3(-9.84f, Position1.y);
        while (transform.position != Position2)
        {
            transform.position = Vector3.MoveTowards(transform.position, Position2, moveSpeed * Time.deltaTime);
            yield return 0;
        }
        while (transform.position != Position3)
        {
            transform.position = Vector3.MoveTowards(transform.position, Position3, moveSpeed * 1.5f * Time.deltaTime);
            yield return 0;
        }
        while (transform.position != Position4)
        {
            transform.position = Vector3.MoveTowards(transform.position, Position4, moveSpeed * Time.deltaTime);
            yield return 0;
        }
        while (transform.position != Position1)
        {
            transform.position = Vector3.MoveTowards(transform.position, Position1, moveSpeed * Time.deltaTime);
            yield return 0;
        }
        isMove = false;
        // The next loop move becomes possible 10 seconds after this one ends.
        Invoke("MoveCool",10f);

    }
    private void Roll()
    {
        if (rollCool)
        {
            GameObject obj = Instantiate(roll, new Vector3(0.85f, -2.272099f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
            rollCool = false;
            Invoke("RollCool", rollTime);
        }
    }
    private void RollCool()
    {
            rollCool = true;
    }
    private void MoveCool()
    {
            moveCool = true;
    }
    private void ThrowCool()
    {
        throwCool = true;
    }
    private void Throw()
    {
        if (throwCool)
        {
            GameObject obj = Instantiate(throwa, new Vector3(2.492004f, 2.536307f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
            throwCool = false;
            Invoke("ThrowCool", throwTime);
        }
    }
    private void Shoot()
    {
        if (shootCool)
        {
            // Places the warning on the lower or upper lane by the player's height, and the shot
            // follows on the same lane 1 second later.
            if (player.transform.position.y <= -3.63f)
            {
                GameObject obj2 = Instantiate(shootWarning, new Vector3(-4.081f, -5.06f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
                Invoke("ShootDown", 1f);
            }
            else
            {
                GameObject obj1 = Instantiate(shootWarning, new Vector3(-4.081f, -2.73f, 0), Quaternion.Euler(new Vector3(0, 0, 0)));
                Invoke("ShootUp", 1f);
            }
            // Set after a lane is chosen, so only one warning appears per 8-second cooldown.
            shootCool = false;
            Invoke("ShootCool", shootTime);
        }
    }
    private void ShootDown()
    {
        GameObject obj = Instantiate(shoot, new Vector3(-4.081f, -5.06f, 0), Quaternion.Euler(new Vector3(0, 0+180, 0)));
    }
    private void ShootUp()
    {
        GameObject obj = Instantiate(shoot, new Vector3(-4.081f, -2.73f, 0), Quaternion.Euler(new Vector3(0, 0+180, 0)));
    }
    private void ShootCool()
    {
        shootCool = true;
    }
}
