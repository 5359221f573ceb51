using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shield : MonoBehaviour
{
    private float ShieldTime;
    // Start is called before the first frame update
    void Start()
    {
        // The shield lasts 2 s.
        ShieldTime = 2;
        StartCoroutine(ShieldDestroyOther());
        
    }

    // Update is called once per frame
    void Update()
    {
     // The player is looked up every frame; the shield follows that position.
     transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;
    }

    IEnumerator ShieldDestroyOther()
    {
        yield return new WaitForSeconds(ShieldTime);
        Destroy(this.gameObject);
    }

}
