// The console player: plays Unity's part and nothing more. It loads scene 0, runs frames, turns
// each typed line into the player's input and then prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>Simulated seconds run after each line, enough for what it started to settle.</summary>
    public const float Settle = 2.5f;
    const string Help = "Lines: click NAME, swipe LETTERS, back, wait SECONDS, pause, resume, dialog rated|remind|declined, quit";

    /// <summary>
    /// Reads commands until input ends or quit is typed; each known command is followed by Settle
    /// seconds of frames and a new dump of the screen, so the printout shows the state after things
    /// have settled.
    /// </summary>
    static void Main()
    {
        Start();
        Console.WriteLine(Help);
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Splits into at most two parts so the argument keeps its inner spaces: "click Play
            // Game" gives the command "click" and the argument "Play Game".
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            string arg = words.Length > 1 ? words[1].Trim() : "";
            Console.WriteLine("> " + line.Trim());
            float seconds;
            switch (words[0])
            {
                case "quit": return;
                case "click": Click(arg); break;
                case "swipe": Swipe(arg.ToUpperInvariant()); break;
                case "back": Input.PressKey(KeyCode.Escape); break;
                case "pause": Engine.Broadcast("OnApplicationPause", true); break;
                case "resume": Engine.Broadcast("OnApplicationPause", false); break;
                case "dialog": Dialog(arg); break;
                // Matches only when the number parses in the invariant culture; "wait x" falls
                // through to default. A parsed wait is also followed by Settle, so "wait 1"
                // advances 3.5 simulated seconds.
                case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds):
                    Engine.Run(seconds);
                    break;
                default:
                    Console.WriteLine(Help);
                    // Skips the settle and the dump, so an unknown line leaves simulated time
                    // where it was.
                    continue;
            }
            Engine.Run(Settle);
            Show();
        }
    }

    /// <summary>Loads the home scene and lets it settle.</summary>
    public static void Start()
    {
        Scenes.Register();
        Engine.Start(0);
        Engine.Run(Settle);
    }

    /// <summary>
    /// Depth-first, each parent before its children in child order, inactive objects included;
    /// Visible filters them afterwards.
    /// </summary>
    static IEnumerable<GameObject> Tree(GameObject go)
    {
        yield return go;
        for (int i = 0; i < go.transform.childCount; i++)
        {
            foreach (GameObject child in Tree(go.transform.GetChild(i).gameObject)) yield return child;
        }
    }

    static IEnumerable<GameObject> Visible() { return Engine.Roots().SelectMany(Tree).Where(go => go.activeInHierarchy); }

    /// <summary>Clicks the first button of that name on the screen; false when there is none.</summary>
    public static bool Click(string name)
    {
        // The first visible object of that name that has a Button wins, and same-named objects
        // without one are passed over. Guard turns an exception in a handler into a printed line
        // instead of ending the loop.
        Button button = Visible().Where(go => go.name == name).Select(go => go.GetComponent<Button>()).FirstOrDefault(b => b != null);
        if (button == null) Console.WriteLine("There is no button '" + name + "' on the screen.");
        else Engine.Guard(button.onClick.Invoke);
        return button != null;
    }

    /// <summary>Finger down, each letter's button in turn, then release.</summary>
    public static void Swipe(string letters)
    {
        // Input holds a touch for one frame only, so the game sees Began, then one Moved after
        // each letter, then Ended.
        Input.SetTouch(TouchPhase.Began);
        Engine.Frame();
        foreach (char letter in letters)
        {
            // Takes the first visible letter button whose tag is not Clicked and whose Text, its
            // own or a child's, is exactly that letter; Main upper-cases the letters, so only
            // upper-case grid letters can match.
            ButtonClick button = Visible().Select(go => go.GetComponent<ButtonClick>())
                .FirstOrDefault(b => b != null && b.tag != "Clicked" && b.GetComponentInChildren<Text>().text == letter.ToString());
            if (button == null) Console.WriteLine("There is no letter " + letter + " left on the grid.");
            else Engine.Guard(button.GetComponent<Button>().onClick.Invoke);
            Input.SetTouch(TouchPhase.Moved);
            Engine.Frame();
        }
        Input.SetTouch(TouchPhase.Ended);
        Engine.Frame();
    }

    public static void Dialog(string answer)
    {
        AndroidDialogResult result;
        if (AndroidRateUsPopUp.Open == null) Console.WriteLine("No dialog is open.");
        else if (!Enum.TryParse(answer, true, out result)) Console.WriteLine("Answer rated, remind or declined.");
        else AndroidRateUsPopUp.Open.Answer(result);
    }

    static string Texts(GameObject go)
    {
        return string.Join(" | ", go.GetComponentsInChildren<Text>().Select(t => t.text.Replace("\n", " ")).Where(t => t != ""));
    }

    static void Show()
    {
        // Flushes everything printed since the last dump, then clears it so no line shows twice.
        foreach (string printed in Engine.Output) Console.WriteLine("  " + printed);
        Engine.Output.Clear();
        Console.WriteLine("== " + Application.loadedLevelName + " ==");
        List<string> texts = new List<string>(), buttons = new List<string>();
        // Holds objects already printed as a grid, an answer row or a button. Visible yields
        // parents before children, so every object under one of these is added here and not
        // printed again.
        HashSet<GameObject> shown = new HashSet<GameObject>();
        foreach (GameObject go in Visible())
        {
            if (shown.Contains(go.transform.parent ? go.transform.parent.gameObject : null))
            {
                shown.Add(go);
            }
            else if (go.GetComponent<GameVerticalArragnge>() != null)
            {
                shown.Add(go);
                for (int i = 0; i < go.transform.childCount; i++)
                {
                    Transform row = go.transform.GetChild(i);
                    // One line per row, listing only its ButtonClick descendants; a hidden letter
                    // or one with no text prints as a dot, so A, hidden, C gives "grid: A . C".
                    Console.WriteLine("  grid: " + string.Join(" ", Tree(row.gameObject).Skip(1).Where(b => b.GetComponent<ButtonClick>() != null)
                        .Select(b => b.activeInHierarchy ? Texts(b) : "").Select(letter => letter != "" ? letter : ".")));
                }
            }
            else if (go.GetComponent<FooterAnsGrid>() != null)
            {
                shown.Add(go);
                Console.WriteLine("  answers: " + Texts(go));
            }
            else if (go.GetComponent<Button>() != null)
            {
                shown.Add(go);
                // Locked when the button or one of its descendants has an enabled Image named Fad.
                bool locked = go.GetComponentsInChildren<Image>().Any(i => i.name == "Fad" && i.enabled);
                string labels = Texts(go);
                buttons.Add(go.name + (labels != "" ? " [" + labels + "]" : "") + (locked ? " (locked)" : ""));
            }
            else if (go.GetComponent<Text>() is Text label && label.text != "")
            {
                // Reached only for Text objects that are not under a printed grid, answer row or
                // button.
                texts.Add(go.name + ": " + label.text.Replace("\n", " "));
            }
        }
        Console.WriteLine("  texts: " + string.Join("; ", texts));
        Console.WriteLine("  buttons: " + string.Join(", ", buttons));
    }
}
