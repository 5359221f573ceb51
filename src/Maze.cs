/*
 * Moves a maze player through its Rigidbody2D using four keys and handles trigger pickups. A
 * Finish trigger loads the Level2 scene. Each of four item triggers shows its matching image and
 * freezes time until that image's quit button is clicked. The button listeners are registered once
 * in Start, so all four buttons and images must be assigned before it runs.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class Maze : MonoBehaviour
{

    private Rigidbody2D rig;
    private float MoveSpeed;

    public Image Recall1, Recall2, Recall3, Recall4;
    public Button quit1, quit2, quit3,quit4;

    //// Start is called before the first frame update
    void Start()
    {
        rig = GetComponent<Rigidbody2D>();
        MoveSpeed = 6;

        quit1.onClick.AddListener(QuitButton1);
        quit2.onClick.AddListener(QuitButton2);
        quit3.onClick.AddListener(QuitButton3);
        quit4.onClick.AddListener(QuitButton4);
    }

    void Update()
    {
        Move();
    }

    void Move()
    {

        // Each key press sets a fixed speed of 6 on one axis and replaces any earlier velocity.
        // Presses are gated by MoveOK and death, but releases only by death.
        if (Input.GetKeyDown(KeyCode.D) && GameManager.Instance.MoveOK && GameManager.Instance.isDeath == false)
        {
            GameManager.Instance.isMove = true;

            transform.eulerAngles = new Vector3(0, 0, 0);
            rig.velocity = new Vector2(MoveSpeed, 0);

        }
        // Releasing any key zeroes velocity. For example, pressing D, then A, then releasing D
        // stops the player even though A is still held.
        if (Input.GetKeyUp(KeyCode.D) && GameManager.Instance.isDeath == false)
        {
            GameManager.Instance.isMove = false;
            rig.velocity = new Vector2(0, 0);
        }
        if (Input.GetKeyDown(KeyCode.A) && GameManager.Instance.MoveOK && GameManager.Instance.isDeath == false)
        {
            GameManager.Instance.isMove = true;
            transform.eulerAngles = new Vector3(0, 180, 0);
            rig.velocity = new Vector2(-MoveSpeed, 0);

        }
        if (Input.GetKeyUp(KeyCode.A) && GameManager.Instance.isDeath == false)
        {
            GameManager.Instance.isMove = false;
            rig.velocity = new Vector2(0, 0);
        }
        if (Input.GetKeyDown(KeyCode.W) && GameManager.Instance.MoveOK && GameManager.Instance.isDeath == false)
        {
            GameManager.Instance.isMove = true;
            // W and S reset the yaw to 0, so after moving left the sprite faces right again while
            // moving vertically.
            transform.eulerAngles = new Vector3(0, 0, 0);
            rig.velocity = new Vector2(0, MoveSpeed);

        }
        if (Input.GetKeyUp(KeyCode.W) && GameManager.Instance.isDeath == false)
        {
            GameManager.Instance.isMove = false;
            rig.velocity = new Vector2(0, 0);
        }


        if (Input.GetKeyDown(KeyCode.S) && GameManager.Instance.MoveOK && GameManager.Instance.isDeath == false)
        {
            GameManager.Instance.isMove = true;
            transform.eulerAngles = new Vector3(0, 0, 0);
            rig.velocity = new Vector2(0, -MoveSpeed);
        }
        if (Input.GetKeyUp(KeyCode.S) && GameManager.Instance.isDeath == false)
        {
            GameManager.Instance.isMove = false;
            rig.velocity = new Vector2(0, 0);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Finish")
        {
            // The load takes effect after this call, so the item checks below still run for the
            // same collider.
            SceneManager.LoadScene("Level2");

        }
        if (collision.tag == "Item1")
        {
            Recall1.gameObject.SetActive(true);
            // A timeScale of 0 halts physics motion. Only the matching QuitButton method sets it
            // back to 1.
            Time.timeScale = 0;
        }
        if (collision.tag == "Item2")
        {
            Recall2.gameObject.SetActive(true);
            Time.timeScale = 0;
        }
        if (collision.tag == "Item3")
        {
            Recall3.gameObject.SetActive(true);
            Time.timeScale = 0;
        }
        if (collision.tag == "Item4")
        {
            Recall4.gameObject.SetActive(true);
            Time.timeScale = 0;
        }



    }

    /// <summary>
    /// Each quit handler hides only its own image before restoring time, so the handlers pair
    /// one-to-one with Item1 to Item4.
    /// </summary>
    void QuitButton1()
    {
        Recall1.gameObject.SetActive(false);

        Time.timeScale = 1;//回復正常速度
    }

    void QuitButton2()
    {
        Recall2.gameObject.SetActive(false);

        Time.timeScale = 1;//回復正常速度
    }

    void QuitButton3()
    {
        Recall3.gameObject.SetActive(false);

        Time.timeScale = 1;//回復正常速度
    }
    void QuitButton4()
    {
        Recall4.gameObject.SetActive(false);

        Time.timeScale = 1;//回復正常速度
    }


}
