/*
 * Wires the menu buttons and keeps the pause menu and boss health bars in step with
 * GameManager.Instance. Update copies BossHP and FinalHP into the sliders every frame and opens
 * the pause menu on Escape; the buttons resume, retry, quit or change scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    public Button ContinueButton, RetryButton, ExitButton, StartButton, GotoMain, Go; //ボタンの追加
    public Image PauseMenu, StartMenu, Begin; //メニュー画面の追加
    public Slider BossHP, FinalHP;
    // Start is called before the first frame update 
    void Start() //ボタンの動き
    {
        ContinueButton.onClick.AddListener(ClickContinueButton);
        ExitButton.onClick.AddListener(ClickExitButton);
        RetryButton.onClick.AddListener(ClickRetryButton);
        StartButton.onClick.AddListener(ClickStartButton);
        GotoMain.onClick.AddListener(GotoMainMenu);
        Go.onClick.AddListener(Skip);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PauseMenu.gameObject.SetActive(true);
            GameManager.Instance.NowState = GameManager.GameState.Pause;
        }

        // The boss bar appears once the checkpoint is reached. The hide check runs after it, so a
        // boss at zero HP stays hidden even while isChecked is true.
        if (GameManager.Instance.isChecked)
        {
            BossHP.gameObject.SetActive(true);
        }

        if(GameManager.Instance.BossHP <= 0)
        {
            BossHP.gameObject.SetActive(false);
        }

        BossHP.value = GameManager.Instance.BossHP;
        FinalHP.value = GameManager.Instance.FinalHP;
    }

    void ClickContinueButton()
    {
        GameManager.Instance.NowState = GameManager.GameState.Play;
        PauseMenu.gameObject.SetActive(false);
    }

    void ClickExitButton()
    {
        Application.Quit();
    }

    void ClickRetryButton()
    {
        GameManager.Instance.NowState = GameManager.GameState.Play;
        // Retry reloads whichever scene is active, by its name.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    void ClickStartButton()
    {
        // Both this and Skip put Time.timeScale back to 1, so the game runs at normal speed from
        // here.
        Time.timeScale = 1;
        SceneManager.LoadScene("Begin");
    }

    void GotoMainMenu()
    {
        SceneManager.LoadScene("Demo");
    }

    void Skip()
    {
        Time.timeScale = 1;
        Begin.gameObject.SetActive(false);
    }
}
