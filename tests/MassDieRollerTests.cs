/*
 * Checks the mass die roller: listed rolls and their total, which die button shows selected, the
 * calculator that sets the dice count and the number added to each roll, and the order of the
 * listed rolls. Rolls parses the numbers back out of the printed text, so totals are checked
 * against the printed rolls.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class MassDieRollerTests
{
    static int[] Rolls(string Shown)
    {
        // RightToLeft makes Match take the last "Rolls:" line, so the newest roll is read when
        // output holds several; "Rolls: 3, 17, 9" gives {3, 17, 9}.
        return Regex.Match(Shown, "Rolls: (.*)\n", RegexOptions.RightToLeft).Groups[1].Value.Split(", ").Select(int.Parse).ToArray();
    }

    [Fact]
    public void RollListsTheRollsAndTheirTotalButNoTotalForOneDie()
    {
        string Shown = Play.Start("GameController OpenTool 0", "MassDieRoller SetDice 20", "MassDieRoller SetNumberToRoll 3", "MassDieRoller RollDice");

        Assert.Equal(3, Rolls(Shown).Length);
        Assert.All(Rolls(Shown), Roll => Assert.InRange(Roll, 1, 20));
        // The label is printed twice, so rolls 3, 17, 9 must show "Total: Total: 29".
        Assert.Contains("Total: Total: " + Rolls(Shown).Sum() + "\n", Shown);

        // One die leaves the label with two spaces and no sum.
        Assert.Contains("Total:  \n", Play.Run("MassDieRoller SetNumberToRoll 1", "MassDieRoller RollDice"));
    }

    [Fact]
    public void OnlyTheChosenDiesButtonShowsSelectedAndASizeWithoutButtonSelectsNone()
    {
        // Choosing D20 sets its button to Selected and D6's to Normal.
        Assert.Contains("D6 button: Normal\nD20 button: Selected\n", Play.Start("GameController OpenTool 0", "MassDieRoller SetDice 20"));

        // Size 100 has no button, so after SetDice 100 none shows Selected.
        string Shown = Play.Run("MassDieRoller SetDice 100", "MassDieRoller SetNumberToRoll 50", "MassDieRoller RollDice");
        Assert.Contains("D20 button: Normal\n", Shown);
        Assert.DoesNotContain("Selected", Shown);
        Assert.All(Rolls(Shown), Roll => Assert.InRange(Roll, 1, 100));
        // Fifty d100 rolls must include one above 20, showing the size really moved past 20.
        Assert.Contains(Rolls(Shown), Roll => Roll > 20);
    }

    [Fact]
    public void TheCalculatorSetsTheNumberOfDiceAndTheNumberAddedToEachRoll()
    {
        // OpenCalculator true makes presses set the number of dice.
        Play.Start("GameController OpenTool 0", "MassDieRoller OpenCalculator true", "MassDieRoller CalculatorButtonPress 1");

        // Presses append digits: 1 then 2 gives 12, then 3 gives 123.
        Assert.Contains("12 Dice to roll", Play.Run("MassDieRoller CalculatorButtonPress 2"));
        Assert.Contains("123 Dice to roll", Play.Run("MassDieRoller CalculatorButtonPress 3"));
        // A 0 after 123 brings the display to one die, and the next digit starts a new entry.
        Assert.Contains("1 Die roll", Play.Run("MassDieRoller CalculatorButtonPress 0"));
        Assert.Contains("4 Dice to roll", Play.Run("MassDieRoller CalculatorButtonPress 4"));
        Assert.Contains("1 Die roll", Play.Run("MassDieRoller CalculatorClearButtonPress"));
        // Press 3 sets three dice, then OpenCalculator false makes presses set the number added to
        // each roll.
        Assert.Contains("2 Added to each roll", Play.Run("MassDieRoller CalculatorButtonPress 3", "MassDieRoller OpenCalculator false", "MassDieRoller CalculatorButtonPress 2"));

        string Shown = Play.Run("MassDieRoller RollDice");
        int Sum = Rolls(Shown).Sum();
        // Three dice with 2 added each add 6: rolls summing to 10 must print "Total: 16 (10 + 6)".
        Assert.Contains("Total: " + (Sum + 6) + " (" + Sum + " + 6)\n", Shown);
        Assert.Contains("Calculator hidden", Shown);
    }

    [Fact]
    public void TheOrderGoesRandomAscendingDescendingAndTheRollsFollowIt()
    {
        // Twenty dice make the order check meaningful; the order starts random.
        Play.Start("GameController OpenTool 0", "MassDieRoller SetNumberToRoll 20");

        Assert.Contains("Ascending order", Play.Run("MassDieRoller ChangeOrder"));
        int[] Ascending = Rolls(Play.Run("MassDieRoller RollDice"));
        // Sequences are compared item by item against a sorted copy.
        Assert.Equal(Ascending.OrderBy(Roll => Roll), Ascending);

        Assert.Contains("Descending order", Play.Run("MassDieRoller ChangeOrder"));
        int[] Descending = Rolls(Play.Run("MassDieRoller RollDice"));
        Assert.Equal(Descending.OrderByDescending(Roll => Roll), Descending);

        Assert.Contains("Random order", Play.Run("MassDieRoller ChangeOrder"));
    }
}
