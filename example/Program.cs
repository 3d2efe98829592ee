// The start: does the engine's part through the stand-ins in stubs/. It builds the scenes as the
// editor's scene files would hold them, runs the frames, and routes a player's clicks, given on
// the command line as Object.Method or Object.Method:arg.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Register();
// An argument without a dot names the scene to open, and clicks start after it. For "Race
// Goal.OnTriggerEnter:Ball", first is 1 and Race opens; for "Menu.btn_Play", first is 0 and
// MainMenu opens.
int first = args.Length > 0 && !args[0].Contains('.') ? 1 : 0;
SceneManager.Open(first == 1 ? args[0] : "MainMenu");
Scenes.Report();
// Each click is followed by a report, which first runs frames, so effects that take frames show in
// that line.
foreach (string click in args.Skip(first))
{
    Scenes.Click(click);
    Scenes.Report();
}

public static class Scenes
{
    /// <summary>The build list: index 0 "MainMenu", index 1 "Race".</summary>
    public static void Register()
    {
        // Build indexes follow this order, and LoadScene(int) depends on it; registering a name
        // again replaces its builder in place.
        SceneManager.Register("MainMenu", MainMenu);
        SceneManager.Register("Race", Race);
    }

    static void MainMenu()
    {
        // This panel is also handed to the store as mainPannel below, so hiding it from either
        // side hides it for both.
        GameObject mainPanel = new GameObject("MainMenu");
        MainMenuScript menu = new GameObject("Menu").AddComponent<MainMenuScript>();
        menu.MainMenu = mainPanel;
        // Panels made by Hidden start inactive, so Find, FindObjectOfType and the frames skip them
        // until SetActive(true).
        menu.helpScreen = Hidden("HelpScreen");
        menu.ItemSelection = Hidden("ItemSelection");
        menu.BtnRateUs = new GameObject("BtnRateUs");
        menu.BtnRemoveAds = new GameObject("BtnRemoveAds");
        menu.TotalCoins = Text("TotalCoins");
        menu.BtnClickClip = new AudioClip();
        new GameObject("GameType").AddComponent<GameType>();

        WatchVideoStore store = new GameObject("Store").AddComponent<WatchVideoStore>();
        store.numberOfvideo = new[] { 2, 3, 4, 5 };
        store.reward = new[] { 100, 200, 300, 500, 1000, 2500, 6000, 15000 };
        store.watchvideoCount = Enumerable.Range(1, 4).Select(i => Text("WatchCount" + i)).ToArray();
        store.TotalWatchVideoText = Enumerable.Range(1, 4).Select(i => Text("WatchTotal" + i)).ToArray();
        store.money = Text("Money");
        store.videoStore = Hidden("VideoStore");
        store.erroPanel = Hidden("ErrorPanel");
        store.gunStore = Hidden("GunStore");
        store.mainPannel = mainPanel;
        new GameObject("MyIAPManager").AddComponent<MyIAPManager>();
        new GameObject("VungleScript").AddComponent<VungleScript>();

        MMHulkCamera camera = new GameObject("MenuCamera").AddComponent<MMHulkCamera>();
        // The camera starts 6 units behind the show car and 2 above it, and the car stays at the
        // origin; the menu test expects speed as degrees turned a second.
        camera.transform.position = new Vector3(0, 2, -6);
        camera.speed = 20;
        camera.PlayerOBJ = new GameObject("ShowCar");
    }

    static void Race()
    {
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        GameObject players = new GameObject("Players");
        // Both Player objects start hidden under Players, each with a Collider, so Find("Player")
        // gives null until one is shown.
        for (int i = 0; i < 2; i++)
            Hidden("Player").AddComponent<Collider>().transform.parent = players.transform;
        Set(manager, "coinsText", Text("Coins"));
        Set(manager, "players", players);
        Set(manager, "AIPlayers", new[] { Hidden("Player2"), Hidden("Player3"), Hidden("Player4") });
        Set(manager, "playerPoints", new[] { Hidden("Points2"), Hidden("Points3"), Hidden("Points4") });
        Set(manager, "rcc_cam", new GameObject("CarCamera").AddComponent<RCC_Camera>());

        GameObject goalObject = new GameObject("Goal");
        goalObject.AddComponent<Collider>();
        Goal goal = goalObject.AddComponent<Goal>();
        Set(goal, "goalParticles", Hidden("GoalParticles"));
        Set(goal, "speaker", goalObject.AddComponent<AudioSource>());
        Set(goal, "goalSound", new AudioClip());
        Set(goal, "goalPng", Hidden("GoalImage"));

        GameObject ball = new GameObject("Ball") { tag = "Ball" };
        ball.AddComponent<Collider>();
        ball.AddComponent<Ball>();
        new GameObject("Timer").AddComponent<TimeController>();
    }

    static GameObject Hidden(string name)
    {
        GameObject hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    static Text Text(string name)
    {
        return new GameObject(name).AddComponent<Text>();
    }

    /// <summary>An inspector value on a private [SerializeField] field.</summary>
    static void Set(object target, string field, object value)
    {
        // The name must match a private instance field of the target's own type. Otherwise
        // GetField returns null and SetValue throws a NullReferenceException while the scene
        // builds.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// Sends Object.Method or Object.Method:arg to the active object of that name; digits go as an
    /// int, and the physics messages get the named object's Collider or a Collision with it.
    /// </summary>
    public static void Click(string click)
    {
        // Only the first colon splits: "Goal.OnTriggerEnter:Ball" gives "Goal.OnTriggerEnter" and
        // "Ball".
        string[] parts = click.Split(':', 2);
        int dot = parts[0].IndexOf('.');
        // The object name is the text before the first dot, looked up among active objects only,
        // so a hidden object or a click without a dot prints the no-object line.
        GameObject target = dot < 0 ? null : GameObject.Find(parts[0].Substring(0, dot));
        if (target == null)
        {
            Console.WriteLine("No active object for " + click);
            return;
        }
        string method = parts[0].Substring(dot + 1);
        object value = null;
        if (parts.Length > 1)
        {
            // A missing or hidden object gives the physics messages null.
            GameObject other = GameObject.Find(parts[1]);
            if (method.StartsWith("OnTrigger"))
                value = other ? other.GetComponent<Collider>() : null;
            else if (method.StartsWith("OnCollision"))
                value = other ? new Collision { gameObject = other } : null;
            else
                value = parts[1].All(char.IsDigit) ? int.Parse(parts[1]) : parts[1];
        }
        // A method without parameters is still called, and the value is dropped.
        target.SendMessage(method, value);
    }

    /// <summary>Runs ten seconds of frames, then prints the state in one line.</summary>
    public static void Report()
    {
        // Run(10) is 100 frames of 0.1 s, and a load asked for in a frame opens at that frame's
        // end, so the new scene shows here.
        Engine.Run(10);
        // Points and time are statics, so they carry over scene loads.
        Console.WriteLine("scene=" + SceneManager.GetActiveScene().name
            + " coins=" + Preferences.Instance.Coins
            + " points=" + string.Join(",", PlayerPointsController.playerPoints)
            + " time=" + TimeController.TimePassed.ToString("F1")
            + " texts: " + string.Join(" ", Engine.objects.Select(o => o.GetComponent<Text>()).Where(t => t).Select(t => t.gameObject.name + "=" + t.text))
            + " active: " + string.Join(" ", Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.name)));
    }
}
