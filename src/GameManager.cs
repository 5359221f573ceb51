/*
 * Holds shared game state as a scene-wide singleton that other scripts read and write through
 * GameManager.Instance. This covers player and boss HP, player pose and permission flags, keys,
 * boss pose flags and checkpoint flags. Start sets the initial values, and Update maps NowState to
 * Time.timeScale and raises isDeath once PlayerHP is at or below 0.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class GameManager : Singleton<GameManager>
{
    public float PlayerHP;
    public float BossHP;

    public float FinalHP;

    public GameState NowState;
    public bool isCrouch;
    public bool isStand;
    public bool isMove;
    public bool isJump;
    public bool isOnGround;
    public bool JumpOK;
    public bool MoveOK;

    public bool isCrouchDash;
    public bool isShoot;
    public bool ShootOK;
    public bool CrouchDashOK;
    public bool ShieldOK;
    public bool isDeath;
    public bool isWin;
    public bool isChecked;
    public bool isMuteki;
    public float MutekiTime;

    public bool GotKey1;
    public bool GotKey2;
    public bool GotKey3;

    public bool BossIsStand;
    public bool BossIsAttack1;
    public bool BossIsAttack2;

    public bool isCheck1, isCheck2;


    // Start is called before the first frame update
    void Start()
    {  
        // Player HP starts at 1.0. The isDeath flag raised from it is read by the movement,
        // shield, cooldown and animator scripts.
        PlayerHP = 1.0f;



        isOnGround = true;
        isCrouch = false;
        isStand = true;
        isMove = false;
        isJump = false;
        isShoot = false;
        JumpOK = true;
        MoveOK = true;

        isCrouchDash = false;
        CrouchDashOK = false;
        ShootOK = true;

        ShieldOK = true;
        isDeath = false;
        isWin = false;
        isChecked = false;
        isMuteki = false;

        GotKey1 = false;
        GotKey2 = false;
        GotKey3 = false;


        BossIsStand = true;
        BossIsAttack1 = false;
        BossIsAttack2 = false;

    MutekiTime = 2;

        isCheck1 = false;
        isCheck2 = false;
    }

    // Update is called once per frame
    void Update()
    {

        // Only Play and Pause change timeScale. In Start, Loading or Death, the previous scale
        // stays in effect.
        if (NowState == GameState.Play)//開始遊戲
        {
            Time.timeScale = 1;
        }
        if (NowState == GameState.Pause)//暫停遊戲
        {
            Time.timeScale = 0;
        }
    
        // Update only ever sets isDeath, never clears it, so once raised it stays true.
        if (PlayerHP <= 0)
        {
            isDeath = true;
        }

    }


    public enum GameState//state狀態
    {
        Start,
        Play,
        Pause,
        Loading,
        Death

    }

}
