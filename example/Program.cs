// The start: does the engine's part. Builds the game scene (or, with "gpgs", the Play Games debug
// screen) in code from the real scripts, as the Unity scene would hold it, then runs frames on
// commands typed one a line. The tests drive the same scenes.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Main reads one command per line and passes it to Run. Run always ends with at least one
/// Engine.Frame, so every command and every frame's Input, GUI click and clock updates happen in
/// step.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // "gpgs" anywhere among the arguments picks the Play Games screen; any other arguments are
        // ignored.
        Start(args.Contains("gpgs"));
        // The loop stops at end of input, or once Application.Quit has set hasQuit.
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>A new run: nothing saved, signed out, the scene built and its Start run.</summary>
    public static void Start(bool gpgs)
    {
        // PlayerPrefs, the GPGS singleton, the quit flag and the clock are static and live for the
        // whole process. Resetting them here keeps one run's scores or sign-in from carrying into
        // the next Start.
        PlayerPrefs.DeleteAll();
        GoogleGPGS.Reset();
        Application.hasQuit = false;
        Time.time = 0;
        Screen.width = 720;
        Screen.height = 1280;
        Engine.Load(gpgs ? GpgsScene : GameScene);
        // This first frame runs every script's Start before any command, so objects that scripts
        // look up by tag in Start already exist.
        Engine.Frame();
    }

    /// <summary>Runs one command and at least one frame.</summary>
    public static void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces don't shift the arguments. An empty line
        // gives command "", which falls through to "unknown command".
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = word.Length > 0 ? word[0] : "", argument = word.Length > 1 ? word[1] : "";
        // Only the game scene tags an object "gm". In the gpgs scene gm is null, so the slider and
        // show commands report unknown.
        var gm = GameObject.FindWithTag("gm")?.GetComponent<GameManager>();
        var slider = gm == null ? null : argument switch { "shadow" => gm.shawdowSlider, "mute" => gm.muteSlider, "login" => gm.loginSlider, _ => null };
        // Engine.Frame clears Input.button and Input.key at the end of each frame, so a tap or key
        // counts for exactly the next frame.
        if (command == "tap") Input.button = "Fire1";
        else if (command == "key" && Enum.TryParse(argument, out KeyCode key)) Input.key = key;
        else if (command == "wait" && Number(word, 1, out float seconds))
            for (int frame = 1; frame < Math.Round(seconds / Time.deltaTime); frame++) Engine.Frame();
        else if (command == "button" && Press(argument)) { }
        else if (command == "slider" && slider != null && Number(word, 2, out float value)) slider.value = value;
        else if (command == "click" && Number(word, 1, out float x) && Number(word, 2, out float y)) GUI.click = new Vector2(x, y);
        else if (command == "show" && gm != null) Show(gm);
        else Console.WriteLine("unknown command: " + line);
        // The wait loop runs one frame fewer than seconds/0.02 rounded, and this frame makes up
        // the count. For example, "wait 1" gives Round(50) = 50, so 49 frames in the loop plus
        // this one, which is one second. "wait 0" runs only this frame.
        Engine.Frame();
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same on any locale. A missing word gives false
    /// and 0.
    /// </summary>
    static bool Number(string[] word, int index, out float number)
    {
        number = 0;
        return index < word.Length && float.TryParse(word[index], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
    }

    /// <summary>Calls a public method on the scene's script of that type, as a UI button's OnClick does.</summary>
    static bool Press(string target)
    {
        // The target must be "Type.Method" with exactly one dot. Anything else finds no method and
        // returns false, so Run reports the command as unknown.
        string[] part = target.Split('.');
        // The first script in scene order (objects, then their components) whose type name
        // matches. GetMethod with Type.EmptyTypes finds only a public method taking no arguments.
        var script = Engine.objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(s => s.GetType().Name == part[0]);
        var method = part.Length == 2 ? script?.GetType().GetMethod(part[1], Type.EmptyTypes) : null;
        method?.Invoke(script, null);
        return method != null;
    }

    static void Show(GameManager gm)
    {
        // The prefab was removed from Engine.objects, so this is the oldest spawned piece still in
        // the scene, or null before any spawn.
        var piece = Engine.objects.Find(o => o.GetComponent<Box>() != null);
        Console.WriteLine($"score {GameObject.FindWithTag("SpawnBox").GetComponent<SpawnBox>().score}, Perfect {PlayerPrefs.GetInt("Perfect")}, " +
            $"HighScore {PlayerPrefs.GetInt("HighScore")}, Deaths {PlayerPrefs.GetInt("Deaths")}, doIt {gm.theCamera.GetComponent<cameraScript>().doIt}");
        Console.WriteLine($"texts: score {gm.scoreText.text}, high score {gm.highScoreText.text}, perfect {gm.perfectScoreText.text}");
        Console.WriteLine($"colours: piece {piece?.GetComponent<Renderer>().material.color.ToString() ?? "none"}, " +
            $"plane {GameObject.FindWithTag("Plane").GetComponent<Renderer>().material.color}");
        var panels = new[] { gm.gameplayScorePanel, gm.scorePanel, gm.downPanel, gm.AskLoginObject, gm.settingPanel, gm.highScorePanel };
        Console.WriteLine("panels: " + string.Join(", ", panels.Select(p => p.name + " " + p.GetComponent<RectTransform>().anchoredPosition)));
        Console.WriteLine($"shadows {gm.light.shadows}, volume {AudioListener.volume}, signed in {GoogleGPGS.Instance().IsUserLoggedIn()}");
    }

    /// <summary>
    /// AddComponent&lt;RectTransform&gt; replaces the default Transform, so Show's
    /// GetComponent&lt;RectTransform&gt; finds this anchoredPosition.
    /// </summary>
    static GameObject Panel(string name, float x, float y)
    {
        var panel = new GameObject(name);
        panel.AddComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
        return panel;
    }

    /// <summary>
    /// Engine's physics treats position as a box centre and localScale as its size, so these two
    /// values are the whole shape.
    /// </summary>
    static GameObject Solid(string name, Vector3 position, Vector3 scale)
    {
        var solid = new GameObject(name);
        solid.transform.position = position;
        solid.transform.localScale = scale;
        return solid;
    }

    public static void GameScene()
    {
        // Engine calls scripts in object creation order, then component order. On _GM that order
        // is Fading1, GoogleServices, GameManager; reordering these lines changes the order of
        // Start and Update calls.
        var gmObject = new GameObject("_GM") { tag = "gm" };
        gmObject.AddComponent<AudioSource>();
        gmObject.AddComponent<Fading1>().fadeOutTexture = new Texture2D();
        gmObject.AddComponent<GoogleServices>();
        var gm = gmObject.AddComponent<GameManager>();

        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioListener>();
        camera.AddComponent<cameraScript>();
        camera.AddComponent<Fading>().fadeOutTexture = new Texture2D();

        gm.light = new GameObject("Directional Light").AddComponent<Light>();
        // A solid (non-trigger) collider whose top is at y 0.5. Bodies land on it only if their
        // centre x is within 1.5 of 0.
        Solid("Base", new Vector3(0, 0, 0), new Vector3(3, 1, 3)).AddComponent<BoxCollider>();
        var plane = Solid("Plane", new Vector3(0, -6, 0), new Vector3(40, 1, 40));
        plane.tag = "Plane";
        plane.AddComponent<Renderer>();
        // Four 10-wide triggers at x −15, −5, 5 and 15 cover x −20 to 20 at y −5. cameraScript
        // finds them by the "listner" tag and ends the round as soon as any GameOver reports
        // gameOver.
        for (int i = 0; i < 4; i++)
        {
            var listner = Solid("GameOver" + i, new Vector3(-15 + 10 * i, -5, 0), new Vector3(10, 1, 10));
            listner.tag = "listner";
            listner.AddComponent<BoxCollider>().isTrigger = true;
            listner.AddComponent<GameOver>();
        }
        var background = new GameObject("Background");
        background.AddComponent<Renderer>();
        var lerps = background.AddComponent<Lerps>();
        lerps.color1 = new Color(0.2f, 0.4f, 0.8f);
        lerps.color2 = new Color(0.8f, 0.2f, 0.4f);

        // The piece prefab: not in the scene, copied by SpawnBox.
        var prefab = Solid("Box", new Vector3(0, 0, 0), new Vector3(3, 0.5f, 3));
        // Outside Engine.objects the prefab's scripts never run and physics never moves it, yet
        // Instantiate can still copy its components.
        Engine.objects.Remove(prefab);
        var box = prefab.AddComponent<Box>();
        box.moveSpeed = 2;
        box.moveingRight = true;
        var colorChange = prefab.AddComponent<ColorChange>();
        colorChange.colorlerpSmoothing = 3;
        // col i becomes (i/15, 0.5, 1 − i/15), for example col3 = (0.2, 0.5, 0.8). The fields must
        // be public on ColorChange, or GetField returns null and SetValue throws.
        for (int i = 1; i <= 15; i++)
            typeof(ColorChange).GetField("col" + i).SetValue(colorChange, new Color(i / 15f, 0.5f, 1 - i / 15f));
        prefab.AddComponent<Rigidbody>();
        prefab.AddComponent<Renderer>();

        // Each scoring tap raises SpawnBox by the prefab's localScale.y of 0.5: the first piece
        // spawns at y 3, the next at 3.5.
        var spawnBox = Solid("SpawnBox", new Vector3(0, 3, 0), new Vector3(1, 1, 1));
        spawnBox.tag = "SpawnBox";
        var spawn = spawnBox.AddComponent<SpawnBox>();
        spawn.box = prefab;
        // A drop is perfect when its x is within 0.2 of the last piece's x: an offset of 0.15
        // counts, 0.25 doesn't.
        spawn.perfectDistance = 0.2f;

        gm.shawdowSlider = new GameObject("ShadowSlider").AddComponent<Slider>();
        gm.muteSlider = new GameObject("MuteSlider").AddComponent<Slider>();
        gm.loginSlider = new GameObject("LoginSlider").AddComponent<Slider>();
        // Slider fires onValueChanged only when the value actually changes, so setting the login
        // slider to its current value skips LogInSlider. The shadow and mute sliders get no
        // listener here.
        gm.loginSlider.onValueChanged += value => gm.LogInSlider();
        gm.scoreText = new GameObject("ScoreText").AddComponent<Text>();
        gm.highScoreText = new GameObject("HighScoreText").AddComponent<Text>();
        gm.perfectScoreText = new GameObject("PerfectText").AddComponent<Text>();
        gm.perfectScoreText1 = new GameObject("PerfectText1").AddComponent<Text>();
        gm.lastScore = new GameObject("LastScoreText").AddComponent<Text>();
        gm.buttonPress = new AudioClip { name = "buttonPress" };
        gm.gameplayScorePanel = Panel("GameplayScorePanel", 754, -125);
        gm.scorePanel = Panel("ScorePanel", 0, 1000);
        gm.downPanel = Panel("DownPanel", 0, -600);
        gm.AskLoginObject = Panel("AskLoginPanel", -863, -632);
        gm.settingPanel = Panel("SettingPanel", 1114, 5);
        gm.highScorePanel = Panel("HighScorePanel", 0, -1000);
        gm.theCamera = camera;
        gm.firstAdsAt = 3;
        gm.showAdsAfter = 5;
    }

    public static void GpgsScene() => new GameObject("GoogleGPGSTest").AddComponent<GoogleGPGSTest>();
}
