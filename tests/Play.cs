using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's scenes as its Program does: 0.05 s frames, held keys, button clicks.</summary>
static class Play
{
    static Play() => SceneManager.sceneLoaded += Scenes.Build;

    /// <summary>Lives for the whole run; never destroyed.</summary>
    public static GameManager Game => GameManager.Instance;

    public static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>Puts the GameManager back to its start values, loads the scene and runs its Start.</summary>
    public static void Load(string scene)
    {
        Game.gameObject.SendMessage("Start");
        Game.NowState = GameManager.GameState.Start;
        Time.timeScale = 1;
        SceneManager.LoadScene(scene);
        Engine.Frame(0);
        Engine.Frame(0);
    }

    public static void Frames(int count, params KeyCode[] keys)
    {
        for (int i = 0; i < count; i++) Engine.Frame(0.05f, keys);
    }

    public static GameObject Get(string name) => GameObject.Find(name);
    public static Vector3 At(string name) => Get(name).transform.position;
    public static void Put(string name, float x, float y) => Get(name).transform.position = new Vector3(x, y, 0);
    public static void Click(string name) => Get(name).GetComponent<Button>().onClick.Invoke();
    public static int Count(string name) => Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == name);
    public static GameObject Spawn(GameObject prefab, Vector3 at) => Object.Instantiate(prefab, at, default);

    /// <summary>Kills the player, then sends Rebirth as the example does once its Animator shows isDeath.</summary>
    public static void Die(string player)
    {
        Game.PlayerHP = 0;
        Frames(1);
        Assert.True(Get(player).GetComponent<Animator>().GetBool("isDeath"));
        Get(player).SendMessage("Rebirth");
    }
}
