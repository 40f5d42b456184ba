/*
 * Checks the menu controller from printed scene output: the start state and screen orientation,
 * opening and leaving each of the four tools, muting, and the remove-ads button. Each test starts
 * a fresh scene with Play.Start and reads objects through Scene.Find.
 */
using UnityEngine;
using Xunit;

public class GameControllerTests
{
    [Fact]
    public void StartShowsTheMainMenuWithTheBackgroundCameraOnAWoodFloorInPortrait()
    {
        // Autorotation is set first so the test can see Start force portrait and turn portrait
        // autorotation off.
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToPortrait = true;

        string Shown = Play.Start();

        Assert.Contains("Main menu\n", Shown);
        Assert.Contains("Remove ads button\n", Shown);
        Assert.DoesNotContain("Mass die roller", Shown);
        Assert.DoesNotContain("3D dice roller", Shown);
        Assert.Contains("Background camera: on\n", Shown);
        Assert.Contains("Dice camera: off\n", Shown);
        // The floor may be any of three woods, so the pattern takes each.
        Assert.Matches("Floor: (Oak|Pine|Walnut) at", Shown);
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        Assert.False(Screen.autorotateToPortrait);
    }

    [Fact]
    public void EachToolOpensFromTheMenuAndReturnsAndTheDiceRollerSwitchesCameras()
    {
        // Index order matches OpenTool's argument, 0 to 3.
        string[] Tools = { "Mass die roller", "Name generator", "3D dice roller", "Rock paper scissors" };
        Play.Start();

        for (int Tool = 0; Tool < 4; Tool++)
        {
            string Opened = Play.Run("GameController OpenTool " + Tool);
            Assert.Contains(Tools[Tool] + "\n", Opened);
            Assert.Contains("Main menu hidden", Opened);
            // For tools other than 2, the two camera lines must not both appear.
            Assert.Equal(Tool == 2, Opened.Contains("Dice camera: on\n") && Opened.Contains("Background camera: off\n"));

            string Returned = Play.Run("GameController ReturnToMainMenu");
            Assert.Contains(Tools[Tool] + " hidden", Returned);
            Assert.Contains("Main menu\n", Returned);
            // Returning swaps the cameras back only for the dice roller.
            Assert.Equal(Tool == 2, Returned.Contains("Dice camera: off\n") && Returned.Contains("Background camera: on\n"));
        }
    }

    [Fact]
    public void MuteSwapsEveryMuteIconAndMutesTheAudioPlayerThenUnmutes()
    {
        Play.Start();
        GameController Game = (GameController)Scene.Find("GameController");

        Assert.Contains("Mute icon: Sound off\n", Play.Run("GameController ToggleMute"));
        // Every icon in MuteIcons changes, not just the printed one, and the muted AudioPlayer
        // makes PlayOneShot print nothing.
        Assert.All(Game.MuteIcons, Icon => Assert.Equal("Sound off", Icon.sprite.name));
        Assert.True(Game.AudioPlayer.mute);

        Assert.Contains("Mute icon: Sound on\n", Play.Run("GameController ToggleMute"));
        Assert.All(Game.MuteIcons, Icon => Assert.Equal("Sound on", Icon.sprite.name));
        Assert.False(Game.AudioPlayer.mute);
    }

    [Fact]
    public void TheRemoveAdsButtonHidesAndShows()
    {
        Play.Start();

        // Assert.Equal on the whole output: each call prints exactly that one line.
        Assert.Equal("Remove ads button hidden\n", Play.Run("GameController HideRemoveAdsButton"));
        Assert.Equal("Remove ads button\n", Play.Run("GameController ShowRemoveAdsButton"));
    }
}
