// Each job through the example's scene, as a player types it, then the rules the jobs rest on.
using System.IO;
using System.Linq;
using Michsky.UI.Heat;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)] // one engine, one scene at a time

public class GameTests
{
    /// <summary>
    /// xUnit makes a new GameTests for each test, so each test gets its own Game, whose constructor
    /// resets the static scene and singletons.
    /// </summary>
    readonly Game game = new Game();

    // n saved categories C1..Cn, question i worth i points, so a golden button shows its own points
    Game With(int n)
    {
        for (int c = 1; c <= n; c++)
        {
            // add opens the editor on the new category, so the q, p and save lines that follow
            // apply to it, and back returns to the list.
            game.Do("add C" + c);
            for (int i = 1; i <= Manager.QuestionCount; i++) { game.Do("q " + i + " C" + c + " question " + i); game.Do("p " + i + " " + i); }
            game.Do("save");
            game.Do("back");
        }
        return game;
    }

    string Line(int i) => string.Join(" ", game.Screen().Split('\n')[i].Split(' ', System.StringSplitOptions.RemoveEmptyEntries));

    [Fact]
    public void StartShowsPreGameWithEverySingletonSet()
    {
        Assert.StartsWith("== Pre-game", game.Screen());
        Assert.Same(game.manager, Manager.instance);
        Assert.Same(game.categories, CategoryManager.instance);
        Assert.Same(game.setter, QuestionSetter.instance);
        Assert.Same(game.looker, QuestionLooker.instance);
    }

    [Fact]
    public void AddPutsTheCategoryFirstAndOpensTheEditor()
    {
        game.Do("add Films");
        Assert.Equal("== Editing: Films\n1. [200] \n2. [400] \n3. [600] \n4. [800] \n5. [1000] \n", game.Screen());
        game.Do("back");
        game.Do("add Music");
        game.Do("back");
        Assert.EndsWith("1. Music\n2. Films\n", game.Screen());
    }

    [Fact]
    public void AddWarnsOfAnEmptyOrKnownNameAndAddsNothing()
    {
        // A bare add gives an empty name, which warns instead of adding a category.
        With(1).Do("add");
        Assert.EndsWith("1. C1\nnotice: Input field is empty\n", game.Screen());
        game.Do("add C1");
        Assert.EndsWith("1. C1\nnotice: Category already exists\n", game.Screen());
        Assert.Single(game.manager.Categories);
    }

    [Fact]
    public void EditedQuestionsAreKeptAndPointsThatAreNoNumberAreZero()
    {
        With(1).Do("add Films");
        game.Do("q 1 Who directed Jaws?");
        game.Do("p 1 lots");
        game.Do("save");
        game.Do("back");
        // Films was added last and sits first in the list, so C1 is entry 2.
        game.Do("edit 2");
        Assert.StartsWith("== Editing: C1\n1. [1] C1 question 1\n", game.Screen());
        game.Do("back");
        game.Do("edit 1");
        Assert.StartsWith("== Editing: Films\n1. [0] Who directed Jaws?\n2. [400] \n", game.Screen());
    }

    [Fact]
    public void RemoveAndClearTakeCategoriesOffTheListAndTheGame()
    {
        // The list shows C3, C2, C1, newest first, so remove 2 takes C2.
        With(3).Do("remove 2");
        Assert.EndsWith("1. C3\n2. C1\n", game.Screen());
        Assert.Equal("C1 C3", string.Join(" ", game.manager.Categories.Select(c => c.categorieName)));
        game.Do("clear");
        Assert.Empty(game.manager.Categories);
        // Only the heading, which ends with the list's y, is left on the screen.
        Assert.EndsWith(")\n", game.Screen());
    }

    [Fact]
    public void NewBoardDrawsSixCategories()
    {
        With(7).Do("board");
        // The header row holds six different names, the same ones now in UsedCategories, and one
        // of the seven remains.
        Assert.Equal(6, Line(1).Split(' ').Distinct().Count());
        Assert.Equal(Line(1).Split(' ').OrderBy(h => h), game.manager.UsedCategories.Select(c => c.categorieName).OrderBy(h => h));
        Assert.Single(game.manager.Categories);
    }

    [Fact]
    public void FewerThanSixLeaveXColumnsGreyedThenTheDoneScreenUntilReset()
    {
        // Only C1 is saved; as the assertions expect, the board then has two clickable columns and
        // four greyed X columns.
        With(1).Do("add Never saved");
        game.Do("back");
        game.Do("ctrl+r");
        Assert.EndsWith(" X X X X", Line(1));
        Assert.Equal("400 400 [400] [400] [400] [400]", Line(3));
        // The second board finds no categories left and shows only the Done screen until reset.
        game.Do("ctrl+r");
        Assert.Equal("== Done: no categories left\n", game.Screen());
        game.Do("reset");
        game.Do("ctrl+r");
        Assert.StartsWith("== Board", game.Screen());
    }

    [Fact]
    public void PickShowsTheQuestionThenGreysItsButton()
    {
        With(1).Do("board");
        game.Do("pick 1 2");
        Assert.Equal("== Question: C1\nC1 question 2\npoints: 2\n", game.Screen());
        game.Do("back");
        // Picking again hits a greyed button, so the screen stays on the board.
        game.Do("pick 1 2");
        Assert.StartsWith("[400] ", Line(3));
    }

    [Fact]
    public void AGoldenTicketDoublesThePoints()
    {
        With(6).Do("board");
        // Label length 1 singles out a golden button, since ordinary labels run from 200 to 1000.
        PanelButton golden = game.manager.QuestionButtons.Select(q => q.GetComponent<PanelButton>()).First(b => b.label.Length == 1);
        int points = int.Parse(golden.label);
        golden.Click();
        // Expects the question of that row and twice its points.
        Assert.Matches(@"\(GOLDEN TICKET\)\nC\d question " + points + "\npoints: " + 2 * points + "\n$", game.Screen());
    }

    [Fact]
    public void GoldenTicketsReachTheFirstAndLastRowAndTheLastColumn()
    {
        With(3);
        for (int b = 0; b < 100; b++) { game.Do("reset"); game.Do("board"); }
        // a golden label stays on later boards, so this one shows every button that was ever golden
        Assert.Contains("1", Line(2).Split(' '));
        Assert.Contains("5", Line(6).Split(' '));
        Assert.Contains(Enumerable.Range(2, Manager.QuestionCount), l => Line(l).Split(' ')[2].Length == 1);
    }

    [Fact]
    public void ResetGoesBackToPreGameWithTheUsedCategoriesToDrawAgain()
    {
        With(2).Do("board");
        game.Do("reset");
        Assert.StartsWith("== Pre-game", game.Screen());
        Assert.Equal(2, game.manager.Categories.Count);
        // Reset returns the used categories to Categories, so both can be drawn again.
        Assert.Empty(game.manager.UsedCategories);
    }

    [Fact]
    public void ScrollDebugAndExit()
    {
        var output = new StringWriter();
        // Captures console output so DebugMessage's line can be checked; Screen returns its text
        // without printing, so nothing else gets written.
        System.Console.SetOut(output);
        game.Do("scroll 0.5");
        Assert.StartsWith("== Pre-game: categories (list at y -500)", game.Screen());
        game.Do("debug");
        Assert.Equal("CALLED\n", output.ToString());
        game.Do("exit");
        // running turns false only through the quitting handler the Game added, so this checks
        // that exit reaches Application.Quit.
        Assert.False(game.running);
    }
}
