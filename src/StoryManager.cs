/*
 * Steps through five story panels: each button hides its own panel and shows the next one, and the
 * fifth button hides the last panel and loads the Level1 scene. Listeners are registered once in
 * Start, so every button and image reference must be assigned before the scene runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StoryManager : MonoBehaviour
{
    public Button y1, y2, y3, y4, y5;
    public Image a1, a2, a3, a4, a5;

    // Start is called before the first frame update
    void Start()
    {
        y1.onClick.AddListener(Skip1);
        y2.onClick.AddListener(Skip2);
        y3.onClick.AddListener(Skip3);
        y4.onClick.AddListener(Skip4);
        y5.onClick.AddListener(Skip5);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void Skip1()
    {
        a1.gameObject.SetActive(false);
        a2.gameObject.SetActive(true);
    }

    void Skip2()
    {
        a2.gameObject.SetActive(false);
        a3.gameObject.SetActive(true);
    }

    void Skip3()
    {
        a3.gameObject.SetActive(false);
        a4.gameObject.SetActive(true);
    }

    void Skip4()
    {
        a4.gameObject.SetActive(false);
        a5.gameObject.SetActive(true);
    }

    void Skip5()
    {
        a5.gameObject.SetActive(false);
        // The scene name must match a scene included in the build settings for this load to
        // succeed.
        SceneManager.LoadScene("Level1");
    }
}
