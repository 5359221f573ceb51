/*
 * Pressing K while ShieldOK is true spawns the Shield prefab at the player and turns on isMuteki,
 * then schedules two timers: MutekiOff after MutekiTime seconds and Already after 5 seconds, which
 * re-enables the shield.
 */
using UnityEngine;

public class TCellShield : MonoBehaviour
{
    public GameObject Shield;
    private float ShieldCD;
    // Start is called before the first frame update
    void Start()
    {
        ShieldCD = 5f;
        
    }

    // Update is called once per frame
    void Update()
    {
        ShieldOn();
    }

    void ShieldOn()
    {
        if (Input.GetKeyDown(KeyCode.K) && GameManager.Instance.ShieldOK)
        {
            Instantiate(Shield, new Vector2(transform.position.x, transform.position.y), Quaternion.Euler(transform.eulerAngles));

            GameManager.Instance.ShieldOK = false;
            GameManager.Instance.isMuteki = true;
            // Invoke finds methods by their string name, so renaming MutekiOff or Already breaks
            // these timers without a compile error.
            Invoke("MutekiOff", GameManager.Instance.MutekiTime);
            Invoke("Already", ShieldCD);
            
        }

    }

    void Already()
    {
        GameManager.Instance.ShieldOK = true;
    }

    void MutekiOff()
    {
        GameManager.Instance.isMuteki = false;
    }

}
