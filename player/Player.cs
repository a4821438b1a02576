// The player: does the engine's part, and no more. It builds each scene in code as its scene file
// would hold it, calls Start on a load and Update each frame, reads taps from standard input (one
// button name a line) and prints the screen after each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Dialog tap names in the order of MNDialogResult, because Deliver casts the index: "rate" is
    /// 0 (RATE), "later" 1 (REMIND), "never" 2 (NO).
    /// </summary>
    private static readonly string[] DialogButtons = { "rate", "later", "never" };
    /// <summary>
    /// Scene builders indexed by build index, in the same order as the names Main gives
    /// SceneManager.scenesInBuild, so Load(1) runs BuildGame.
    /// </summary>
    private static readonly Action[] Scenes = { BuildMenu, BuildGame, BuildStats };
    /// <summary>
    /// Every object of the current scene, in creation order, which is also the order of the Start
    /// and Update calls, the printed lines and the taps list.
    /// </summary>
    private static List<GameObject> objects;
    /// <summary>
    /// Buttons tapped since the scene loaded; their labels show, as the answer animation would.
    /// </summary>
    private static HashSet<GameObject> tapped;

    /// <summary>
    /// Each input line is one tap and then one frame. A scene asked for during the tap or that
    /// Update is built only after the frame is printed, so the output for one line can hold the old
    /// scene's screen followed by the new one's. The loop ends when input ends, and no OnDestroy
    /// runs for the last scene.
    /// </summary>
    public static void Main()
    {
        SceneManager.scenesInBuild = new string[] { "Menu", "Game", "Stats" };
        Load(0);
        Console.Write("> ");
        string tap;
        while ((tap = Console.ReadLine()) != null)
        {
            Deliver(tap.Trim());
            Frame();
            if (SceneManager.requestedBuildIndex >= 0)
            {
                Load(SceneManager.requestedBuildIndex);
            }
            Console.Write("> ");
        }
    }

    public static QuestionsDatabase LoadQuestions()
    {
        // The file is read from the program's own folder, not the working directory, so every test
        // folder uses the same questions. IncludeFields lets public fields be filled as well as
        // properties.
        string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "QuestionsDatabase.json"));
        return JsonSerializer.Deserialize<QuestionsDatabase>(json, new JsonSerializerOptions { IncludeFields = true });
    }

    /// <summary>
    /// OnDestroy runs on the old scene before the new objects exist. Start runs only once every
    /// field is wired, and then a first frame is printed. The request is reset before Start, so a
    /// LoadScene from Start or from that first Update stays pending until the next tap's frame.
    /// </summary>
    private static void Load(int buildIndex)
    {
        if (objects != null)
        {
            Call("OnDestroy");
        }
        SceneManager.requestedBuildIndex = -1;
        SceneManager.activeBuildIndex = buildIndex;
        objects = new List<GameObject>();
        tapped = new HashSet<GameObject>();
        Scenes[buildIndex]();
        Call("Start");
        Frame();
    }

    private static void BuildMenu()
    {
        MenuManager menu = Make("MenuManager").AddComponent<MenuManager>();
        menu.ShowCorrectionToggle = Make("correction").AddComponent<Toggle>();
        Button("play", () => menu.ChangeScene("Game"));
        Button("stats", () => menu.ChangeScene("Stats"));
        Button("achievements", menu.OpenAchievements);
        Button("leaderboards", menu.OpenLeaderbords);
        Button("exit", menu.Exit);
    }

    private static void BuildGame()
    {
        GameManager game = Make("GameManager").AddComponent<GameManager>();
        Set(game, "tleskot", Make("tleskot").AddComponent<AudioSource>());
        Set(game, "beep", Make("beep").AddComponent<AudioSource>());
        Set(game, "db", LoadQuestions());
        Set(game, "questions", new Question[0]);
        Set(game, "factText", Label("fact"));
        // Each answer label is a child of its answer button, so Frame prints it only once that
        // button has been tapped in this scene.
        Set(game, "TrueAnswerText", Label("true answer", AnswerButton("true", game.UserSelectedTrue)));
        Set(game, "FalseAnswerText", Label("false answer", AnswerButton("false", game.UserSelectedFalse)));
        Set(game, "transitionDelay", 3);
        Set(game, "animator", Make("animator").AddComponent<Animator>());
        Set(game, "scoreText", Label("score"));
        Set(game, "PercentageScoreText", Label("percentage"));
        Button next = Button("next", game.MoveToNextQuestion);
        // It starts inactive, so Frame neither prints it nor lists it as a tap until something
        // calls SetActive(true) on it.
        next.gameObject.SetActive(false);
        Set(game, "MoveToNextQuestionButton", next);
        Set(game, "AnswersInRowSlider", StreakSlider("streak"));
        Set(game, "AnswersInRowMax", StreakSlider("best streak"));
        Button("menu", () => game.MainMenuButtonClicked("Menu"));
    }

    private static void BuildStats()
    {
        StatsManager stats = Make("StatsManager").AddComponent<StatsManager>();
        string[] fields = { "Total", "Sport", "Science", "History", "General", "Culture", "Geography" };
        string[] names = { "Celkem", "Sport", "Věda", "Historie", "Obecné", "Kultura", "Zeměpis" };
        for (int i = 0; i < fields.Length; i++)
        {
            Set(stats, fields[i] + "ScoreT", Label(names[i] + " správně"));
            Set(stats, fields[i] + "ScoreWrongT", Label(names[i] + " špatně"));
            Slider slider = Make(names[i] + " %").AddComponent<Slider>();
            // Without this the stub clamps every value to 0..1, so a percentage of 66 would show
            // as 1.
            slider.maxValue = 100;
            Set(stats, fields[i] + "ScoreSlider", slider);
        }
        Button("delete", stats.DeleteStats);
        Button("menu", () => stats.ChangeScene("Menu"));
    }

    /// <summary>
    /// Only objects made here go into objects, so only they get Start and Update, are printed and
    /// can be tapped.
    /// </summary>
    private static GameObject Make(string name, GameObject parent = null)
    {
        GameObject made = new GameObject(name, parent);
        objects.Add(made);
        return made;
    }

    private static Text Label(string name, GameObject parent = null)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    private static Button Button(string name, Action onClick)
    {
        Button button = Make(name).AddComponent<Button>();
        button.onClick = onClick;
        return button;
    }

    private static GameObject AnswerButton(string name, Action<GameObject> onClick)
    {
        GameObject button = Button(name, null).gameObject;
        button.AddComponent<CanvasGroup>();
        // The handler needs the button's own GameObject, which exists only after Button returns,
        // so it is set here. The CanvasGroup means a script that clears interactable makes CanTap
        // refuse the button.
        button.GetComponent<Button>().onClick = () => onClick(button);
        return button;
    }

    private static Slider StreakSlider(string name)
    {
        Slider slider = Make(name + " slider").AddComponent<Slider>();
        // The label is a child of the slider, so Frame prints this Text under the plain name
        // ("streak") instead of the slider's value.
        GameObject text = Make(name, slider.gameObject);
        text.AddComponent<Text>();
        text.AddComponent<SliderText>();
        return slider;
    }

    /// <summary>
    /// Sets a serialized field by name, private ones too, as the engine's serializer does.
    /// </summary>
    private static void Set(MonoBehaviour script, string field, object value)
    {
        // GetField does not find a private field declared on a base class. A name with no match
        // gives null and the call throws, and a value of the wrong type makes SetValue throw.
        script.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(script, value);
    }

    private static void Call(string method)
    {
        // The components are copied first, so objects made during a call don't change the
        // collection being walked. Inactive objects are called too, and a component without the
        // method is skipped.
        foreach (Component component in objects.SelectMany(o => o.components).ToList())
        {
            component.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(component, null);
        }
    }

    private static bool CanTap(GameObject target)
    {
        return (target.GetComponent<Button>() != null || target.GetComponent<Toggle>() != null)
            && target.activeInHierarchy && target.GetComponent<CanvasGroup>()?.interactable != false;
    }

    private static void Deliver(string name)
    {
        if (MobileNativeRateUs.open != null)
        {
            int button = Array.IndexOf(DialogButtons, name);
            if (button < 0)
            {
                Console.WriteLine("'" + name + "' can't be tapped: the rate dialog is open");
                return;
            }
            MobileNativeRateUs.open.Press((MNDialogResult)button);
            return;
        }
        // Only the first tappable object with this name gets the tap, so an inactive object with
        // the same name doesn't block an active one.
        GameObject target = objects.FirstOrDefault(o => o.name == name && CanTap(o));
        if (target == null)
        {
            Console.WriteLine("'" + name + "' can't be tapped here");
            return;
        }
        tapped.Add(target);
        Toggle toggle = target.GetComponent<Toggle>();
        if (toggle != null)
        {
            toggle.isOn = !toggle.isOn;
            return;
        }
        target.GetComponent<Button>().onClick();
    }

    /// <summary>
    /// One frame: Update on the scripts that have one, then the screen.
    /// </summary>
    private static void Frame()
    {
        // Update runs before printing, so the screen shows its effects. A Text is left out while
        // its parent is an untapped button, and a slider with a child is left out in favour of the
        // child's label.
        Call("Update");
        Console.WriteLine("== " + SceneManager.scenesInBuild[SceneManager.activeBuildIndex] + " ==");
        foreach (GameObject o in objects.Where(o => o.activeInHierarchy))
        {
            Text text = o.GetComponent<Text>();
            Slider slider = o.GetComponent<Slider>();
            if (text != null && (o.parent?.GetComponent<Button>() == null || tapped.Contains(o.parent)))
            {
                Console.WriteLine(o.name + ": " + text.text);
            }
            else if (slider != null && !objects.Any(child => child.parent == o))
            {
                Console.WriteLine(o.name + ": " + slider.value);
            }
            else if (o.GetComponent<Toggle>() != null)
            {
                Console.WriteLine(o.name + ": " + (o.GetComponent<Toggle>().isOn ? "on" : "off"));
            }
        }
        // Tappable names in creation order, for example "true false menu" in a new game scene,
        // where next is inactive. While the dialog is open, only its three names are listed.
        IEnumerable<string> taps = MobileNativeRateUs.open != null ? DialogButtons : objects.Where(CanTap).Select(o => o.name);
        Console.WriteLine("taps: " + string.Join(" ", taps));
    }
}
