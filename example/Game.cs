// Unity's part, which the engine would do: builds the scene in code (engine scenes are not written) from what the
// scripts' fields ask for, runs the player loop, turns typed commands into a player's clicks and keys, one frame
// each, and prints what the controls on the screen show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Michsky.UI.Heat;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene by hand, wiring each script's fields to new objects, then drives it one typed
/// command per frame and renders whichever screens are active as text.
/// </summary>
public class Game
{
    public Manager manager;
    public CategoryManager categories;
    public QuestionSetter setter;
    public QuestionLooker looker;
    public Scrolling scrolling;
    public Debuggerrrr debuggerrrr;
    public bool running = true;

    /// <summary>
    /// Prints the screen once at start and after each command; once a command ends the game,
    /// nothing more is printed and the loop stops, as it also does when input runs out.
    /// </summary>
    public static void Main()
    {
        var game = new Game();
        Console.Write(game.Screen());
        string line;
        while (game.running && (line = Console.ReadLine()) != null)
        {
            game.Do(line.Trim());
            if (game.running) Console.Write(game.Screen());
        }
    }

    public Game()
    {
        // Resetting the static scene and the singleton fields lets a second Game in the same
        // process, as each test makes, start without the previous one's objects.
        GameObject.scene.Clear(); // a fresh start, as entering play mode gives
        Manager.instance = null;
        CategoryManager.instance = null;
        QuestionSetter.instance = null;
        QuestionLooker.instance = null;

        manager = new GameObject("Manager").AddComponent<Manager>();
        manager.Categories = new List<Categorie>();
        manager.UsedCategories = new List<Categorie>();

        GameObject pre = manager.PreGameScreen = new GameObject("PreGameScreen");
        categories = Add<CategoryManager>("CategoryManager", pre);
        categories.field = Add<TMP_InputField>("Name", pre);
        categories.warning = Add<QuestItem>("Warning", pre);
        categories.PrefabParent = Add<Transform>("Categories", pre).gameObject;
        // The template CategoryManager copies for each category; Instantiate remaps object fields
        // inside the copy, so each copy's Cate.button points at that copy's own ButtonManager.
        GameObject prefab = categories.CategoryPrefab = new GameObject("Category");
        // Being outside the scene, FindObjectsOfType never reaches it, so the template itself gets
        // no Awake, Start or Update.
        GameObject.scene.Remove(prefab); // a prefab is an asset, not in the scene
        prefab.AddComponent<Cate>().button = prefab.AddComponent<ButtonManager>();
        scrolling = Add<Scrolling>("Scrolling", pre);
        scrolling.target = categories.PrefabParent;
        scrolling.bar = Add<Scrollbar>("Scrollbar", pre);

        GameObject edit = manager.QuestionsEditScreen = new GameObject("QuestionsEditScreen");
        setter = Add<QuestionSetter>("QuestionSetter", edit);
        // The arrays are 0-based while names count from 1: Questions[0] is Question1, which the q
        // command reaches as q 1.
        setter.Questions = Enumerable.Range(1, Manager.QuestionCount).Select(i => Add<TMP_InputField>("Question" + i, edit)).ToArray();
        setter.Points = Enumerable.Range(1, Manager.QuestionCount).Select(i => Add<TMP_InputField>("Points" + i, edit)).ToArray();
        setter.Header = Add<TextMeshProUGUI>("Header", edit);

        GameObject board = manager.MainGameScreen = new GameObject("MainGameScreen");
        manager.CatButtons = Enumerable.Range(1, Manager.CategorieCount).Select(c => Add<CategorieSetter>("Column" + c, board)).ToArray();
        foreach (CategorieSetter column in manager.CatButtons)
        {
            column.butt = Add<PanelButton>("Header", column.gameObject);
            column.myButtons = Enumerable.Range(1, Manager.QuestionCount).Select(r =>
            {
                PanelButton b = Add<PanelButton>("Row" + r, column.gameObject);
                // Row r shows r times 200, so five rows read 200, 400, 600, 800 and 1000; UpdateUI
                // copies buttonText into the label the screen prints.
                b.buttonText = (r * 200).ToString();
                b.UpdateUI();
                QuestionButton q = b.gameObject.AddComponent<QuestionButton>();
                // Clicks go through PanelButton.Click, which calls OnPress only while the button
                // is interactable, so pick on a greyed question does nothing.
                b.onClick = q.OnPress;
                return q;
            }).ToArray();
        }
        // Flattened column by column: every row of the first column, then every row of the second,
        // and so on.
        manager.QuestionButtons = manager.CatButtons.SelectMany(c => c.myButtons).ToArray();

        GameObject view = manager.QuestionViewScreen = new GameObject("QuestionViewScreen");
        looker = Add<QuestionLooker>("QuestionLooker", view);
        looker.CategorieName = Add<TextMeshProUGUI>("CategorieName", view);
        looker.QuestionText = Add<TextMeshProUGUI>("QuestionText", view);
        looker.PointsText = Add<TextMeshProUGUI>("PointsText", view);
        looker.GoldenQuestion = Add<Transform>("GoldenQuestion", view).gameObject;

        manager.DoneScreen = new GameObject("DoneScreen");
        debuggerrrr = new GameObject("Debuggerrrr").AddComponent<Debuggerrrr>();
        // Application.Quit raises this event, and that is what ends the loop in Main.
        Application.quitting += () => running = false;
        // Load sends Awake to every component under an active root, then one frame runs Start and
        // Update, so the first Screen already shows the state the scripts set up.
        PlayerLoop.Load();
        PlayerLoop.Frame();
    }

    /// <summary>
    /// GetComponent comes first because every GameObject already has a Transform:
    /// Add&lt;Transform&gt; returns that one rather than adding a second.
    /// </summary>
    static T Add<T>(string name, GameObject parent) where T : Component, new()
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent.transform);
        return g.GetComponent<T>() ?? g.AddComponent<T>();
    }

    /// <summary>
    /// Runs one command and then exactly one frame, so even an empty or unknown command advances
    /// the game by one frame; typed indexes are 1-based.
    /// </summary>
    public void Do(string line)
    {
        // At most three parts, so in q 2 Who wrote it? the third part keeps its spaces and reads
        // Who wrote it?.
        string[] w = line.Split(' ', 3);
        // Turns a typed 1-based index into a 0-based one: edit 2 reads children[1].
        Func<int, int> n = i => int.Parse(w[i]) - 1;
        // Everything after the first word and its space; for a bare add, 4 exceeds the length 3,
        // so Math.Min gives an empty name.
        string rest = line.Substring(Math.Min(line.Length, w[0].Length + 1));
        // An exception from a bad index, an unparsable number or a script is printed as an error,
        // and the frame below still runs.
        try
        {
            switch (w[0])
            {
                case "add": categories.field.text = rest; categories.AddCategory(); break;
                case "edit": categories.PrefabParent.transform.children[n(1)].GetComponent<Cate>().EditMe(); break;
                case "remove": categories.PrefabParent.transform.children[n(1)].GetComponent<Cate>().Die(); break;
                case "clear": categories.ClearCategorys(); break;
                case "q": setter.Questions[n(1)].text = w.Length > 2 ? w[2] : ""; break;
                case "p": setter.Points[n(1)].text = w.Length > 2 ? w[2] : ""; break;
                case "save": setter.SaveCategorie(); break;
                // Leaves whichever of the two screens is showing; on any other screen, back does
                // nothing.
                case "back":
                    if (manager.QuestionsEditScreen.activeSelf) manager.EndEditQuestions();
                    else if (manager.QuestionViewScreen.activeSelf) manager.EndViewQuestions();
                    break;
                case "board": manager.NewBoard(); break;
                // Both keys stay in the host's sets only for the frame run below, which clears
                // them at its end, so each ctrl+r counts as a single press.
                case "ctrl+r": Input.held.Add(KeyCode.LeftControl); Input.down.Add(KeyCode.R); break;
                case "pick": manager.CatButtons[n(1)].myButtons[n(2)].GetComponent<PanelButton>().Click(); break;
                case "reset": manager.Reset(); break;
                // InvariantCulture makes 0.5 parse with a dot, whatever the machine's locale.
                case "scroll": scrolling.bar.value = float.Parse(w[1], CultureInfo.InvariantCulture); scrolling.Scroll(); break;
                case "debug": debuggerrrr.DebugMessage(); break;
                case "exit": manager.Exit(); break;
                case "": break;
                default: Console.WriteLine("unknown command: " + w[0]); break;
            }
        }
        catch (Exception e) { Debug.LogError(e.Message); } // as Unity logs an exception in a click
        PlayerLoop.Frame();
    }

    /// <summary>
    /// Checks each screen in a fixed order and appends every active one, so two active screens
    /// would both be printed.
    /// </summary>
    public string Screen()
    {
        var s = new StringBuilder();
        Transform list = categories.PrefabParent.transform;
        if (manager.PreGameScreen.activeSelf)
        {
            s.AppendLine("== Pre-game: categories (list at y " + list.localPosition.y + ")");
            // Numbered in child order, which is the order the list shows; each label is the copied
            // template's ButtonManager text.
            for (int i = 0; i < list.children.Count; i++) s.AppendLine(i + 1 + ". " + list.children[i].GetComponent<ButtonManager>().label);
            if (categories.warning.shown != null) s.AppendLine("notice: " + categories.warning.shown);
            // Clearing after printing means each notice appears on one screen only.
            categories.warning.shown = null;
        }
        if (manager.QuestionsEditScreen.activeSelf)
        {
            s.AppendLine("== Editing: " + setter.Header.text);
            for (int i = 0; i < Manager.QuestionCount; i++) s.AppendLine(i + 1 + ". [" + setter.Points[i].text + "] " + setter.Questions[i].text);
        }
        if (manager.MainGameScreen.activeSelf)
        {
            s.AppendLine("== Board (greyed in brackets)");
            s.AppendLine(string.Concat(manager.CatButtons.Select(c => Cell(c.butt))));
            // One text line per row, built from each column's cell for that row.
            for (int r = 0; r < Manager.QuestionCount; r++) s.AppendLine(string.Concat(manager.CatButtons.Select(c => Cell(c.myButtons[r].GetComponent<PanelButton>()))));
        }
        if (manager.QuestionViewScreen.activeSelf)
            s.AppendLine("== Question: " + looker.CategorieName.text + (looker.GoldenQuestion.activeSelf ? " (GOLDEN TICKET)" : "") + "\n" + looker.QuestionText.text + "\npoints: " + looker.PointsText.text);
        if (manager.DoneScreen.activeSelf) s.AppendLine("== Done: no categories left");
        return s.ToString();
    }

    /// <summary>
    /// Greyed buttons print in brackets; padding each cell to 16 characters keeps the columns
    /// aligned.
    /// </summary>
    static string Cell(PanelButton b) => (b.interactable ? b.label : "[" + b.label + "]").PadRight(16);
}
