using UnityEngine;

public class MainCameraMove : MonoBehaviour
{
    public Transform target;//來抓玩家目前的X和Y
    private Vector3 offset;
    public float smothing = 5f;//來抓平滑畫面的執行
 
    // Start is called before the first frame update
    void Start()
    {
        // z of -10 keeps the camera behind the 2D scene plane.
        offset = new Vector3(0, 0, -10);
    }

    void FixedUpdate()
    {
        Vector3 playerCam = target.position+ offset;

        
        // Moves 5×deltaTime of the remaining gap per step, easing toward the player instead of
        // snapping.
        transform.position = Vector3.Lerp(transform.position, playerCam, smothing *Time.deltaTime);
    }
}
