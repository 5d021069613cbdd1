/*
 * Registers five scene builders with the scene manager, with MainScene first so that Engine.Start
 * opens it. Each builder empties the shared scripts and screens lists, then makes tagged objects
 * and records the scripts and hidden screens it adds. Main starts the engine and passes each
 * console line to Run until the game requests quit or input ends. Run splits a command into words,
 * drives the engine some frames and returns Status, which reads tags, PlayerPrefs and static
 * fields of the game's scripts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host's part: builds the scenes in code and runs frames from typed commands, each followed by a status line.
public static class Host {
    /// <summary>
    /// Holds the scripts added through Add since the current scene was built, in creation order;
    /// scripts on objects kept from an earlier scene are no longer in it.
    /// </summary>
    static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
    static readonly List<GameObject> screens = new List<GameObject>();

    /// <summary>
    /// The order of the AddScene calls sets the build indexes: MainScene 0, LoadScene 1, Intro 2,
    /// level1 3 and level2 4.
    /// </summary>
    static Host() {
        AddScene("MainScene", MainScene);
        AddScene("LoadScene", () => Add<LoadSceneAsync>(Make("Loader")));
        AddScene("Intro", () => Level("intro"));
        AddScene("level1", () => Level("level1"));
        AddScene("level2", () => Level("level2"));
    }

    public static void Main() {
        Start();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null) {
            Console.WriteLine(Run(line));
        }
    }

    public static void Start() => Engine.Start();

    public static string Run(string line) {
        // The appended empty word makes words[0] exist even for a blank line, which then counts as
        // unknown; "key Escape" becomes [key, Escape, ""]. A missing count still makes int.Parse
        // throw.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").ToArray();
        if (words[0] == "frames") {
            Frames(int.Parse(words[1]));
        } else if (words[0] == "key" || words[0] == "hold") {
            KeyCode key = Enum.Parse<KeyCode>(words[1]);
            // SetKey also marks a newly held key as down, and Frame clears that at its end, so
            // GetKeyDown is true only in the first of the held frames.
            Input.SetKey(key, true);
            Frames(words[0] == "key" ? 1 : int.Parse(words[2]));
            Input.SetKey(key, false);
        } else if (words[0] == "click") {
            string[] names = words[1].Split('.');
            // Matches the exact type name and takes the first such script, in creation order,
            // whose object is active in the hierarchy.
            MonoBehaviour script = scripts.FirstOrDefault(s => s.GetType().Name == names[0] && s.isActiveAndEnabled);
            var method = script?.GetType().GetMethod(names[1]);
            if (method == null) {
                return "no active " + words[1];
            }
            // Every parameter gets the same third word converted to its type, so "true" becomes a
            // bool for SetPressed; a method without parameters ignores the word.
            method.Invoke(script, method.GetParameters().Select(p => Convert.ChangeType(words[2], p.ParameterType)).ToArray());
            Frames(1);
        } else if (words[0] == "finish") {
            Collider finish = GameObject.FindGameObjectWithTag("Finish").GetComponent<Collider>();
            // SendMessage calls OnTriggerEnter with the finish collider on the player's scripts,
            // as if the player had entered the trigger.
            GameObject.FindGameObjectWithTag("Player").SendMessage("OnTriggerEnter", finish);
            Frames(1);
        } else {
            return "unknown command: " + line;
        }
        return Status();
    }

    static void Frames(int count) {
        for (int i = 0; i < count; i++) {
            Engine.Frame();
        }
    }

    /// <summary>
    /// The null-conditional lookups print empty fields for a scene without music, player or camera,
    /// and PlayerPrefs keys never set read as 0; each opponent prints as name and position, e.g.
    /// Enemy1(0.0, 2.0, 0.0).
    /// </summary>
    static string Status() {
        AudioSource music = GameObject.FindGameObjectWithTag("BGMusic")?.GetComponent<AudioSource>();
        Transform player = GameObject.FindGameObjectWithTag("Player")?.transform;
        return $"scene={SceneManager.GetActiveScene().name} timeScale={Time.timeScale}"
            + $" screens=[{string.Join(",", screens.Where(s => s.activeInHierarchy))}]"
            + $" TotalCoin={PlayerPrefs.GetInt("TotalCoin")} LevelClear={PlayerPrefs.GetInt("LevelClear")}"
            + $" SystemVol={PlayerPrefs.GetFloat("SystemVol")} Vibration={PlayerPrefs.GetFloat("Vibration")}"
            + $" music={music?.clip}/{music?.volume}/{music?.isPlaying} player={player?.position.y:F2}"
            + $" MaxHeight={HoverEngine.MaxHeight:F2} camera={Camera.main?.transform.position.y:F2}"
            + $" timeLeft={TimeCounter.TimeleftCount} TimeOutGame={TimeCounter.TimeOutGame}"
            + $" GameStart={PlayerController.GameStart} GameComplete={player?.GetComponent<PlayerController>().GameComplete}"
            + $" opponents=[{string.Join(" ", scripts.OfType<enemyAIPos>().Select(e => e.name + e.transform.position))}]"
            + $" ads={EasyMobile.AdManager.interstitialRequests}";
    }

    static void AddScene(string name, Action build) {
        SceneManager.AddScene(name, () => {
            scripts.Clear();
            screens.Clear();
            build();
        });
    }

    /// <summary>
    /// Only scripts added here reach click and Status; components added through AddComponent
    /// directly are not recorded.
    /// </summary>
    static T Add<T>(GameObject obj) where T : MonoBehaviour, new() {
        T script = obj.AddComponent<T>();
        scripts.Add(script);
        return script;
    }

    static GameObject Make(string name, GameObject parent = null) {
        GameObject obj = new GameObject(name);
        // The tag equals the name, so FindGameObjectWithTag finds any object made here by its own
        // name, e.g. Player or BGMusic.
        obj.tag = name;
        obj.transform.parent = parent?.transform;
        return obj;
    }

    static GameObject Screen(string name, GameObject parent) {
        GameObject screen = Make(name, parent);
        screen.SetActive(false);
        screens.Add(screen);
        return screen;
    }

    static Button Button(string name, GameObject parent) {
        GameObject button = Make(name, parent);
        button.AddComponent<Image>();
        return button.AddComponent<Button>();
    }

    /// <summary>
    /// GamePlay gets its four screens, two buttons and the on and off sprites through public
    /// fields; the menu's music clip is named menu.
    /// </summary>
    static void MainScene() {
        GameObject menu = Make("Menu");
        GamePlay play = Add<GamePlay>(menu);
        play.homeScreen = Screen("HomeScreen", menu);
        play.SettingScreen = Screen("SettingScreen", menu);
        play.levelScreen = Screen("LevelScreen", menu);
        play.jetpackSelction = Screen("JetpackSelection", menu);
        play.SoundButton = Button("SoundButton", menu);
        play.vibrationButton = Button("VibrationButton", menu);
        play.SoundOnSprite = new Sprite("SoundOn");
        play.SoundOffSprite = new Sprite("SoundOff");
        Sounds("menu");
    }

    /// <summary>
    /// Intro, level1 and level2 share this layout and differ only in the name of the music clip.
    /// </summary>
    static void Level(string clip) {
        GameObject player = Make("Player");
        Add<PlayerController>(player);
        player.AddComponent<Rigidbody>();
        Add<HoverEngine>(player);
        Add<ControlHight>(player);
        Add<CameraPos>(Make("MainCamera")).gameObject.AddComponent<Camera>();
        GameObject controller = Make("GameController");
        GameController game = Add<GameController>(controller);
        game.ExitScreen = Screen("ExitScreen", controller);
        game.CompleteSreen = Screen("CompleteScreen", controller);
        game.failedScreen = Screen("FailedScreen", controller);
        game.ContinueScreen = Screen("ContinueScreen", controller);
        game.PauseScreen = Screen("PauseScreen", controller);
        Add<TimeCounter>(Make("TimeCounter"));
        // CountDownText is a child of a root object named Countdown, so removing Countdown also
        // removes the text.
        Add<CountDownAnim>(Make("CountDownText", Make("Countdown")));
        GameObject[] paths = { Make("Enemy1Pos"), Make("Enemy2Pos") };
        for (int i = 0; i < 2; i++) {
            // Each opponent i gets three waypoints as children of its own path object; for i = 1
            // they are (10, 2, 6), (10, 2, 12) and (16, 2, 12), and the opponent starts at (10, 2,
            // 0).
            foreach (Vector3 point in new[] { new Vector3(10 * i, 2, 6), new Vector3(10 * i, 2, 12), new Vector3(10 * i + 6, 2, 12) }) {
                Make("Waypoint", paths[i]).transform.position = point;
            }
            enemyAIPos enemy = Add<enemyAIPos>(Make("Enemy" + (i + 1)));
            enemy.transform.position = new Vector3(10 * i, 2, 0);
            enemy.EnemyNo = i + 1;
            enemy.Enemy1Pos = paths[0].transform;
            enemy.Enemy2Pos = paths[1].transform;
        }
        Make("Finish").AddComponent<Collider>();
        DragEventControl held = Add<DragEventControl>(Make("HeldButton"));
        held.OnButtonHeld = new UnityEvent();
        held.OnButtonHeld.AddListener(() => Debug.Log("Button held"));
        Sounds(clip);
    }

    static void Sounds(string clip) {
        GameObject sound = Make("SoundManager");
        sound.AddComponent<AudioSource>();
        Add<SoundManager>(sound).ButtonClick = new AudioClip("click");
        GameObject music = Make("BGMusic");
        music.AddComponent<AudioSource>();
        Add<BackgrounMusic>(music).LevelBGMusic = new AudioClip(clip);
    }
}
