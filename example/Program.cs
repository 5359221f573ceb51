// Plays the host's part, as the Unity engine would: loads a scene (built in code by Scenes.Build),
// then runs one 0.05 s frame per line of standard input and prints what the scripts did.
// A line's words are the keys held (KeyCode names); click:NAME clicks that button before the frame.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

SceneManager.sceneLoaded += Scenes.Build;
bool quit = false;
Application.quitting += () => quit = true;
GameManager game = GameManager.Instance;
SceneManager.LoadScene(args.Length > 0 ? args[0] : "Demo");
Engine.Frame(0); // applies the load
Engine.Frame(0); // the scene's Awake and Start, so its buttons listen
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    foreach (string name in words.Where(w => w.StartsWith("click:")).Select(w => w.Substring(6)))
    {
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        if (button == null) Console.Error.WriteLine($"no active button named {name}");
        else button.onClick.Invoke();
    }
    var keys = words.Where(w => !w.StartsWith("click:")).ToLookup(w => Enum.TryParse(w, out KeyCode _));
    foreach (string word in keys[false]) Console.Error.WriteLine($"no key named {word}");
    Engine.Frame(0.05f, keys[true].Select(Enum.Parse<KeyCode>).ToArray());

    // The death clip's animation event, in Unity, sends Rebirth to the player.
    GameObject player = GameObject.FindGameObjectWithTag("Player");
    if (player != null && player.GetComponent<Animator>()?.GetBool("isDeath") == true) player.SendMessage("Rebirth");

    var objects = UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>()
        .Select(t => $"{t.name}({t.position.x:0.0},{t.position.y:0.0})");
    Console.WriteLine($"{SceneManager.GetActiveScene().name} time={Time.time:0.00} timeScale={Time.timeScale} " +
        $"PlayerHP={game.PlayerHP} BossHP={game.BossHP} FinalHP={game.FinalHP} | {string.Join(" ", objects)}");
}
