/*
 * Checks rock paper scissors: the countdown before a throw, which symbols can come up, throwing
 * several hands on their own screen, and the options panel stopping a running countdown. The
 * toggle and wait commands change options and let time pass between chops.
 */
using Xunit;

public class RPSControllerTests
{
    [Fact]
    public void TheCountdownShowsThreeTwoOneThenThrowsWithOneChopAndIgnoresAnotherChop()
    {
        Play.Start("GameController OpenTool 3", "RPSController PerformChop");

        // One and a half seconds after the chop, the countdown has shown 3 and 2.
        Assert.Equal("Countdown: 3\nCountdown: 2\n", Play.Run("wait 1.5"));
        // The second chop during the countdown adds nothing; after 1 comes a single chop sound, a
        // blank countdown and one hand from the three enabled symbols.
        Assert.Matches("^Countdown: 1\nSound: Chop\nCountdown: \nHand 1: (Rock|Scissors|Paper)\n$", Play.Run("RPSController PerformChop", "wait 2"));
    }

    [Fact]
    public void WithoutTheCountdownOnlyEnabledSymbolsComeUpAtOnceAndNoneGivesTheBlankSymbol()
    {
        string[] Symbols = { "Rock", "Scissors", "Paper", "Bomb", "Spock", "Lizard" };
        // With the countdown off a chop throws at once, and with Scissors and Paper off only Rock
        // is left.
        Play.Start("GameController OpenTool 3", "toggle CountdownToggle", "toggle ScissorsToggle", "toggle PaperToggle");

        for (int Symbol = 0; Symbol < 6; Symbol++)
        {
            if (Symbol > 0)
            {
                // Turning the previous symbol off and the next on keeps exactly one enabled; step
                // 3 turns Paper off and Bomb on.
                Play.Run("toggle " + Symbols[Symbol - 1] + "Toggle", "toggle " + Symbols[Symbol] + "Toggle");
            }

            Assert.Equal("Sound: Chop\nHand 1: " + Symbols[Symbol] + "\n", Play.Run("RPSController PerformChop"));
        }

        // Turning Lizard, the last one left, off leaves none enabled, and the hand shows Blank.
        Assert.Contains("Hand 1: Blank\n", Play.Run("toggle LizardToggle", "RPSController PerformChop"));
    }

    [Fact]
    public void SeveralHandsAreThrownOnTheirOwnScreenUntilMultipleChopsIsOff()
    {
        Assert.Contains("Number of hands button\n", Play.Start("GameController OpenTool 3", "toggle CountdownToggle", "toggle MultipleChopsToggle"));

        string Shown = Play.Run("RPSController OpenNumberOfChopsPanel", "RPSController SelectNumberOfChops 3", "RPSController PerformChop");
        // Choosing 3 shows the three-hand screen and hides the one-hand screen, then each hand is
        // thrown.
        Assert.Contains("Number of hands: 3\n3 hands\n", Shown);
        Assert.Contains("1 hands hidden", Shown);
        Assert.Matches("Hand 1: (Rock|Scissors|Paper)\nHand 2: (Rock|Scissors|Paper)\nHand 3: (Rock|Scissors|Paper)\n", Shown);

        // Turning multiple chops off brings back one hand and hides the button.
        Shown = Play.Run("toggle MultipleChopsToggle");
        Assert.Contains("1 hands\n", Shown);
        Assert.Contains("3 hands hidden", Shown);
        Assert.Contains("Number of hands button hidden", Shown);
    }

    [Fact]
    public void OpeningTheOptionsStopsTheCountdownAndClosingHidesBothPanels()
    {
        Play.Start("GameController OpenTool 3", "RPSController PerformChop", "wait 1", "RPSController OpenNumberOfChopsPanel");

        Assert.Contains("Options\n", Play.Run("RPSController OpenOptionsPanel"));
        // Options opened one second into the countdown; four more seconds pass with no chop sound.
        Assert.DoesNotContain("Sound: Chop", Play.Run("wait 4"));
        // The pattern needs the options panel hidden before the number of hands panel opened
        // earlier.
        Assert.Matches("Options hidden(.|\n)*Number of hands panel hidden", Play.Run("RPSController CloseOptions"));
    }
}
