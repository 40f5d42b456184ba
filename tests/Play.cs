using System.IO;
using Xunit;

// The scene and the engine's state are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scene as the example does, and returns what it printed.
public static class Play
{
    public static string Start(params string[] Commands)
    {
        StringWriter Output = new StringWriter();
        // Each call swaps in a fresh writer, so each call returns only its own output.
        System.Console.SetOut(Output);
        Scene.Build();
        // Start returns what building the scene printed, followed by what the commands printed.
        return Output + Run(Commands);
    }

    public static string Run(params string[] Commands)
    {
        StringWriter Output = new StringWriter();
        System.Console.SetOut(Output);

        foreach (string Command in Commands)
        {
            Scene.Command(Command);
        }

        return Output.ToString();
    }
}
