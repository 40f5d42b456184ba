/*
 * Drives the 3D dice roller through Play's command lines and by reading scene objects back with
 * Scene.Find. It checks that each of the six die sizes rolls one clone that lands with a sound,
 * that other sizes roll nothing, that an empty pool adds no die, that tapping a die rerolls it,
 * that clearing hides dice and pooled dice come back, and that BounceAway sounds once per roll.
 * Each scene test opens tool 2 first.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class DiceRollerTests
{
    [Fact]
    public void EachKindRollsItsOwnDieWithATextureOfItsKindThatLandsWithASound()
    {
        Play.Start("GameController OpenTool 2");

        foreach (int Sides in new int[] { 4, 6, 8, 10, 12, 20 })
        {
            // Whole output must be two lines, the sound and then the clone's line with red or blue
            // and a y of 0; RollDice 8 gives "Sound: Die roll" then "D8(Clone): D8 red at (x, 0,
            // z)" or the same with blue.
            Assert.Matches("^Sound: Die roll\nD" + Sides + @"\(Clone\): D" + Sides + @" (red|blue) at \([-.0-9]+, 0, [-.0-9]+\)\n$", Play.Run("DiceRoller RollDice " + Sides));
        }
    }

    [Fact]
    public void OtherSidesOrAnEmptyPoolRollNothing()
    {
        Play.Start("GameController OpenTool 2");
        DiceRoller Roller = (DiceRoller)Scene.Find("DiceRoller");

        // Seven is not one of the six sizes, so not even a sound is printed.
        Assert.Equal("", Play.Run("DiceRoller RollDice 7"));

        Roller.RollDice(20);
        Roller.RollDice(20);
        Roller.RollDice(20);
        // Three rolls of 20 must leave two active dice: once the pool runs out, a roll adds
        // nothing.
        Assert.Equal(2, Roller.ActiveDice.Count);
    }

    [Fact]
    public void TappingARolledDieRerollsItButNotTheTableOrWithTheDiceCameraOff()
    {
        Play.Start("GameController OpenTool 2", "DiceRoller RollDice 20");
        GameObject Die = ((DiceRoller)Scene.Find("DiceRoller")).ActiveDice[0].Die;
        // ScreenPointToRay adds the click's two numbers to the camera's x and z and casts straight
        // down, and the die's own x and z are given as the click point.
        string Tap = "click " + Die.transform.position.x + " " + Die.transform.position.z;

        // A click away from the die prints nothing, not even a hit message.
        Assert.Equal("", Play.Run("click 50 50"));
        // A hit prints its message first, then the reroll's sound and a new line for the same D20
        // clone.
        Assert.Matches(@"^Hit detected Dice\nSound: Die roll\nD20\(Clone\): D20 \w+ at \(", Play.Run(Tap));
        Assert.Equal(0, Die.transform.position.y);

        ((GameController)Scene.Find("GameController")).DiceRollerCamera.enabled = false;
        // The position is read again because the reroll moved the die; with the dice camera
        // disabled no hit may register.
        Assert.DoesNotContain("Hit detected", Play.Run("click " + Die.transform.position.x + " " + Die.transform.position.z));
    }

    [Fact]
    public void ClearHidesTheRolledDiceAndTheNextRollReusesOne()
    {
        Play.Start("GameController OpenTool 2", "DiceRoller RollDice 6", "DiceRoller RollDice 6");
        DiceRoller Roller = (DiceRoller)Scene.Find("DiceRoller");

        // One hidden line per rolled die, here two D6 clones.
        Assert.Equal("D6(Clone) hidden\nD6(Clone) hidden\n", Play.Run("DiceRoller ClearRolledDice"));
        Assert.Empty(Roller.ActiveDice);

        Play.Run("DiceRoller RollDice 6");
        // Assert.Same checks identity: the roll takes the first pooled six-sided die instead of
        // making another.
        Assert.Same(Roller.PooledSixSided[0], Roller.ActiveDice[0]);
    }

    [Fact]
    public void ADieSoundsOnceARollHoweverOftenItBounces()
    {
        StringWriter Output = new StringWriter();
        // PlayOneShot prints to the console, so output is captured here; no scene is built, only
        // this hand-made die.
        System.Console.SetOut(Output);
        GameObject Die = new GameObject("D6");
        Die.AddComponent<AudioSource>();
        BounceAway Bounce = Die.AddComponent<BounceAway>();
        Bounce.DieSound = new AudioClip { name = "Die roll" };
        // OnCollisionEnter is private, so it is found with Instance and NonPublic and called twice
        // as two landings.
        MethodInfo Land = typeof(BounceAway).GetMethod("OnCollisionEnter", BindingFlags.Instance | BindingFlags.NonPublic);

        Bounce.PlaySoundTrigger = true;
        Land.Invoke(Bounce, null);
        Land.Invoke(Bounce, null);

        // The first call plays and clears PlaySoundTrigger, so the second prints nothing.
        Assert.Equal("Sound: Die roll\n", Output.ToString());
    }
}
