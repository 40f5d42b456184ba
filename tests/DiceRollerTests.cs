using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class DiceRollerTests
{
    [Fact]
    public void ADieSoundsOnceARollHoweverOftenItBounces()
    {
        StringWriter Output = new StringWriter();
        System.Console.SetOut(Output);
        GameObject Die = new GameObject("D6");
        Die.AddComponent<AudioSource>();
        BounceAway Bounce = Die.AddComponent<BounceAway>();
        Bounce.DieSound = new AudioClip { name = "Die roll" };
        MethodInfo Land = typeof(BounceAway).GetMethod("OnCollisionEnter", BindingFlags.Instance | BindingFlags.NonPublic);

        Bounce.PlaySoundTrigger = true;
        Land.Invoke(Bounce, null);
        Land.Invoke(Bounce, null);

        Assert.Equal("Sound: Die roll\n", Output.ToString());
    }
}
