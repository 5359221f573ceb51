// Plays the host's part: Unity would load these scenes from scene files, which are not part of
// this project, so each scene's objects are built here in code. No art: a blank box stands in.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds a scene's objects in code each time a scene loads, with blank boxes in place of art.
/// Build always adds the shared menus first, then the named scene's own layout. Box makes a tagged
/// object at a position, with a box collider if one is asked for. Template makes such an object
/// inactive so Instantiate can copy it, and the other helpers add bodies and scripts on top.
/// Scripts are wired by setting their public fields to objects built here, so the helpers that make
/// such objects return them for the caller to assign.
/// </summary>
public static class Scenes
{
    /// <summary>Subscribed to SceneManager.sceneLoaded: builds the named scene's objects.</summary>
    public static void Build(Scene scene, LoadSceneMode mode)
    {
        // Runs for every scene name, including Demo and any other name with no case below; those
        // scenes get nothing more.
        Menus(scene.name);
        switch (scene.name)
        {
            case "Begin": Story(); break;
            case "Level1": Level1(); break;
            case "Maze": Maze(); break;
            case "Level2": Level2(); break;
            case "Level3": Level3(); break;
            case "Level4": Level4(); break;
        }
    }

    static void Menus(string scene)
    {
        UIManager ui = new GameObject("UIManager").AddComponent<UIManager>();
        // The pause panel starts hidden and its four buttons are its children. GameObject.Find
        // sees only active objects, so it cannot reach those buttons until the panel is shown.
        ui.PauseMenu = Panel("PauseMenu", false);
        ui.ContinueButton = ButtonOn("ContinueButton", ui.PauseMenu);
        ui.RetryButton = ButtonOn("RetryButton", ui.PauseMenu);
        ui.ExitButton = ButtonOn("ExitButton", ui.PauseMenu);
        ui.GotoMain = ButtonOn("GotoMain", ui.PauseMenu);
        (ui.StartMenu, ui.StartButton) = Page("StartMenu", "StartButton", scene == "Demo");
        (ui.Begin, ui.Go) = Page("Begin", "Go", scene == "Begin");
        // Both health sliders are bare objects; the boss's slider starts hidden and the final one
        // starts shown.
        ui.BossHP = new GameObject("BossHP").AddComponent<Slider>();
        ui.BossHP.gameObject.SetActive(false);
        ui.FinalHP = new GameObject("FinalHP").AddComponent<Slider>();
    }

    static void Story()
    {
        // Only a1 starts shown, so y1 is the only story button that can be clicked at first; the
        // other pages wait hidden.
        StoryManager story = new GameObject("StoryManager").AddComponent<StoryManager>();
        (story.a1, story.y1) = Page("a1", "y1", true);
        (story.a2, story.y2) = Page("a2", "y2", false);
        (story.a3, story.y3) = Page("a3", "y3", false);
        (story.a4, story.y4) = Page("a4", "y4", false);
        (story.a5, story.y5) = Page("a5", "y5", false);
    }

    static void Level1()
    {
        // A bare marker with no collider (w is 0), given to both XCellRebirth and the Teleporter;
        // it sits where the Check box is, at (10, 1.5).
        GameObject tel = Box("tel", "Untagged", 10, 1.5f, 0, 0);
        // The player's 1 × 4 box, centred at y 1.5, has its bottom at -0.5, which is the top of
        // the ground below, so it starts standing.
        GameObject player = Player("XCell", 0, 1.5f);
        player.AddComponent<XCellMove>();
        XCellRebirth rebirth = player.AddComponent<XCellRebirth>();
        rebirth.Player = player;
        rebirth.tel = tel;
        player.AddComponent<PlayerShoot>().bullet = PlayerBullet();
        player.AddComponent<PlayerAnimator>();
        // Centred at (30, -1), 80 wide and 1 high: it spans x from -10 to 70, with its top at
        // -0.5.
        Ground(30, -1, 80);
        Box("Ladder", "Ladder", -4, 4.5f, 1, 10, true);
        Box("Check", "Check", 10, 1.5f, 1, 4, true);
        // A solid enemy with no body, so the player's body is pushed out of it rather than passing
        // through.
        Box("Enemy", "Enemy", 20, 0, 1, 1).AddComponent<EnemyMove>();
        // The shooter's box is a trigger, so the player passes through it and only trigger
        // messages result.
        Box("Shooter", "Enemy", 30, 0, 1, 1, true).AddComponent<EnemyShoot>().bullet = Bullet<EnemyBullet>("EnemyBullet");
        Box("Trap", "Trap", 40, 0, 1, 1).AddComponent<Trap>();
        // A solid Platform-tagged box with no body; Step never moves bodiless boxes, so only
        // BridgeMove can shift it.
        Box("Bridge", "Platform", 55, 4, 4, 0.5f).AddComponent<BridgeMove>();
        Box("Teleporter", "Untagged", -8, 1.5f, 1, 4, true).AddComponent<Teleporter>().tel = tel;
        Box("Finish", "Finish", 65, 1.5f, 1, 4, true);
        Box("Background", "Background", 30, 5, 100, 40, true);
        Follow(player);
    }

    static void Maze()
    {
        // Gravity is off, so this player keeps its height unless its velocity or a solid box
        // changes it.
        GameObject player = Box("Player", "Player", 0, 0, 1, 1);
        player.AddComponent<Rigidbody2D>().gravityScale = 0;
        Maze maze = player.AddComponent<Maze>();
        (maze.Recall1, maze.quit1) = Page("Recall1", "quit1", false);
        (maze.Recall2, maze.quit2) = Page("Recall2", "quit2", false);
        (maze.Recall3, maze.quit3) = Page("Recall3", "quit3", false);
        (maze.Recall4, maze.quit4) = Page("Recall4", "quit4", false);
        Box("Item1", "Item1", 5, 0, 1, 1, true);
        Box("Item2", "Item2", 0, 5, 1, 1, true);
        Box("Item3", "Item3", -5, 0, 1, 1, true);
        Box("Item4", "Item4", 0, -5, 1, 1, true);
        Box("Finish", "Finish", 10, 10, 1, 1, true);
    }

    static void Level2()
    {
        // Starts with its bottom at -66, the top of the ground centred at y -66.5, which spans x
        // from -80 to 0.
        GameObject player = Player("BCell", -72, -64);
        player.AddComponent<BCellMove>();
        player.AddComponent<BCellShoot>().bullet = PlayerBullet();
        player.AddComponent<BCellRebirth>().Player = player;
        player.AddComponent<TCellShield>().Shield = Shield();
        player.AddComponent<PlayerAnimator>();
        Ground(-40, -66.5f, 80);
        Ground(63, -57.5f, 10);
        Box("Check1", "Check1", -68, -64, 1, 4, true);
        Box("Check2", "Check2", 63, -55, 1, 4, true);
        Box("Key1", "Key1", -60, -64, 0.5f, 0.5f, true).AddComponent<GetObjects>();
        Box("Key2", "Key2", -55, -64, 0.5f, 0.5f, true).AddComponent<GetObjects>();
        // Key3 is an inactive template handed to the summoner rather than placed in the level; its
        // GetObjects script runs only on active copies.
        GameObject key3 = Template("Key3", "Key3", 0.5f, 0.5f, true);
        key3.AddComponent<GetObjects>();
        Box("Summoner", "Enemy", -45, -64, 1, 4).AddComponent<EnemySummon>().summon = key3;
        Box("Ladder", "Ladder", -30, -60, 1, 12, true);
        Box("Shooter", "Enemy", -20, -65.5f, 1, 1, true).AddComponent<EnemyShoot>().bullet = Bullet<EnemyBullet>("EnemyBullet");
        Box("Background", "Background", -5, -40, 170, 80, true);
        CooldownBar();
        Follow(player);
    }

    static void Level3()
    {
        GameObject tel = Box("tel", "Untagged", 45, -8.5f, 0, 0);
        GameObject player = Player("TCell", 55, -8.5f);
        TCell(player);
        TCellRebirth rebirth = player.AddComponent<TCellRebirth>();
        rebirth.Player = player;
        rebirth.tel = tel;
        player.AddComponent<PlayerAnimator>();
        Ground(60, -11, 120);
        Box("Check", "Check", 45, -8.5f, 1, 4, true);
        Box("Ladder", "Ladder", 30, -6.5f, 1, 8, true);
        // A solid boss with no body: it pushes the player's body out when they overlap, and Step
        // never moves it.
        GameObject boss = Box("Boss", "Boss", 85, -8.5f, 2, 4);
        boss.AddComponent<Animator>();
        boss.AddComponent<BossMove>();
        BossShoot shoot = boss.AddComponent<BossShoot>();
        shoot.bullet = Bullet<BossBullet>("BossBullet");
        shoot.Player = player.transform;
        shoot.Boss = boss.transform;
        boss.AddComponent<BossSummon>().summon = Template("Finish", "Finish", 1, 4, true);
        boss.AddComponent<BossAnimator>();
        CooldownBar();
        Box("Background", "Background", 60, 0, 140, 60, true);
        Follow(player);
    }

    static void Level4()
    {
        GameObject player = Player("TCell", -18, -7);
        TCell(player);
        player.AddComponent<TCellRebirthFinal>().Player = player;
        player.AddComponent<PlayerAnimator>();
        Ground(-10, -9.5f, 40);
        // Two 4 × 24 solid bosses overlap here. Neither has a body, so they never push each other,
        // and their bottoms at -9 meet the ground's top.
        Boss1 final = Box("Boss1", "Boss", 0, 3, 4, 24).AddComponent<Boss1>();
        final.player = player;
        (final.roll, final.throwa, final.shootWarning, final.shoot) = Attacks<Shooooo>("Boss1");
        Boss boss = Box("Boss", "Boss", 2, 3, 4, 24).AddComponent<Boss>();
        boss.player = player;
        (boss.roll, boss.throwa, boss.shootWarning, boss.shoot) = Attacks<Warnings>("Boss");
        GameObject bar = new GameObject("ShieldCooldown");
        bar.AddComponent<ShieldCooldown>().CoolDown = bar.AddComponent<Image>();
        Follow(player);
    }

    /// <summary>A tagged object at (x, y) with a box of w × h, none when w is 0.</summary>
    static GameObject Box(string name, string tag, float x, float y, float w, float h, bool trigger = false)
    {
        // With w at 0 no collider is added, so the object never meets anything and serves only as
        // a position.
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        if (w > 0)
        {
            BoxCollider2D box = o.AddComponent<BoxCollider2D>();
            box.size = new Vector2(w, h);
            box.isTrigger = trigger;
        }
        return o;
    }

    /// <summary>A prefab: an inactive object that Instantiate copies.</summary>
    static GameObject Template(string name, string tag, float w, float h, bool trigger)
    {
        // Built at the origin; Instantiate gives each copy its own position, and the copy starts
        // active.
        GameObject o = Box(name, tag, 0, 0, w, h, trigger);
        o.SetActive(false);
        return o;
    }

    /// <summary>A prefab with script T and, when w is not 0, a trigger box of w × h.</summary>
    static GameObject Template<T>(string name, string tag = "Untagged", float w = 0, float h = 0) where T : MonoBehaviour
    {
        // Trigger is always true, so any box these prefabs get lets the player through and sends
        // only trigger messages.
        GameObject o = Template(name, tag, w, h, true);
        o.AddComponent<T>();
        return o;
    }

    /// <summary>A boss's roll, throw, warning and laser templates, named after the boss. All but
    /// the warning harm the player as EnemyBullet triggers; the laser is a lane-wide beam.</summary>
    static (GameObject, GameObject, GameObject, GameObject) Attacks<TWarning>(string boss) where TWarning : MonoBehaviour
    {
        GameObject throwa = Template<ThrowMove>(boss + "Throw", "EnemyBullet", 1, 1);
        throwa.AddComponent<Throw>();
        return (Template<RollMove>(boss + "Roll", "EnemyBullet", 1, 1), throwa, Template<TWarning>(boss + "Warning"),
            Template<Shoots>(boss + "Laser", "EnemyBullet", 20, 1));
    }

    static GameObject Player(string name, float x, float y)
    {
        // The body makes the player fall under gravity and get pushed out of bodiless solid boxes;
        // the Animator is where Program reads isDeath.
        GameObject o = Box(name, "Player", x, y, 1, 4);
        o.AddComponent<Rigidbody2D>();
        o.AddComponent<Animator>();
        return o;
    }

    static void TCell(GameObject player)
    {
        player.AddComponent<TCellMove>();
        player.AddComponent<TCellShoot>().bullet = PlayerBullet();
        player.AddComponent<TCellShield>().Shield = Shield();
    }

    static GameObject PlayerBullet()
    {
        GameObject o = Template("PlayerBullet", "PlayerBullet", 0.2f, 0.2f, true);
        o.AddComponent<PlayerBullet>();
        return o;
    }

    /// <summary>A trigger box meets the player; a solid box meets a Shield. Its body keeps it from pushing the player.</summary>
    static GameObject Bullet<T>(string tag) where T : MonoBehaviour
    {
        GameObject o = Template(tag, tag, 0.2f, 0.2f, true);
        // This solid twin of the trigger box meets solid boxes. The bullet, the player and the
        // shield all have bodies, so Step pushes none of them apart and only sends collision
        // messages.
        o.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
        o.AddComponent<Rigidbody2D>().gravityScale = 0;
        o.AddComponent<T>();
        return o;
    }

    /// <summary>Solid, to stop bullets; its body keeps it from pushing the player it covers.</summary>
    static GameObject Shield()
    {
        GameObject o = Template("Shield", "Shield", 2, 5, false);
        o.AddComponent<Rigidbody2D>().gravityScale = 0;
        o.AddComponent<Shield>();
        return o;
    }

    static void CooldownBar()
    {
        GameObject bar = new GameObject("Cooldown");
        bar.AddComponent<Cooldown>().CoolDown = bar.AddComponent<Image>();
    }

    /// <summary>
    /// A 1-high, Platform-tagged solid box of the given width centred at (x, y), so its top is at y
    /// + 0.5.
    /// </summary>
    static void Ground(float x, float y, float width) =>
        Box("Ground", "Platform", x, y, width, 1).AddComponent<Platform>();

    static void Follow(GameObject player)
    {
        GameObject camera = Box("Main Camera", "MainCamera", player.transform.position.x, player.transform.position.y, 0, 0);
        camera.AddComponent<MainCameraMove>().target = player.transform;
    }

    static Image Panel(string name, bool shown)
    {
        Image image = new GameObject(name).AddComponent<Image>();
        image.gameObject.SetActive(shown);
        return image;
    }

    /// <summary>An image with a button under it.</summary>
    static (Image, Button) Page(string image, string button, bool shown)
    {
        Image page = Panel(image, shown);
        // The button is made after the panel and parented to it, so it is shown or hidden along
        // with the panel.
        return (page, ButtonOn(button, page));
    }

    /// <summary>A button under its image, so it cannot be clicked while the image is hidden.</summary>
    static Button ButtonOn(string name, Image image)
    {
        Button button = new GameObject(name).AddComponent<Button>();
        button.transform.parent = image.transform;
        return button;
    }
}
