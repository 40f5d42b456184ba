// Plays Unity's part for the scripts: builds in code the scene that Unity's scene file would hold,
// with the inspector's values and blank placeholder art, runs the frames, takes the button presses
// and prints the lines of the screen that changed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Holds the scripts that have already been sent Start. Frame relies on HashSet.Add returning
    /// true only the first time, so Start runs once for each script, even if its object is hidden
    /// and shown again.
    /// </summary>
    static HashSet<MonoBehaviour> Started;
    /// <summary>
    /// Holds the line each visible object printed in the last frame. ShowScreen compares against it
    /// to print only changed lines, and to report objects that are gone as hidden.
    /// </summary>
    static Dictionary<GameObject, string> Shown;

    public static void Build()
    {
        // Clearing the list means a second Build doesn't keep the earlier scene's objects alive in
        // Frame, ShowScreen or Raycast.
        GameObject.All.Clear();
        Started = new HashSet<MonoBehaviour>();
        Shown = new Dictionary<GameObject, string>();
        // A fixed step of 0.1 s makes ten frames one second, which is the rate the wait command
        // counts on.
        Time.deltaTime = 0.1f;

        // The controller is made first, so its script comes first in GameObject.All and gets Start
        // and Update before the tools' scripts in every frame.
        GameController Game = new GameObject("GameController").AddComponent<GameController>();
        Game.BackgroundCamera = Add<Camera>("Background camera", null);
        Game.DiceRollerCamera = Add<Camera>("Dice camera", null);
        // Camera rays point straight down from the camera's height, so a die resting at height 0
        // lies 20 units along a ray from this camera.
        Game.DiceRollerCamera.transform.position = new Vector3(0, 20, 0);
        Game.Floor = Add<Renderer>("Floor", null);
        Game.WoodTextures = new List<Texture> { Art<Texture>("Oak"), Art<Texture>("Pine"), Art<Texture>("Walnut") };
        Game.AudioPlayer = Add<AudioSource>("Audio player", null);
        Game.MuteImages = new List<Sprite> { Art<Sprite>("Sound on"), Art<Sprite>("Sound off") };
        Game.MainMenu = Make("Main menu", null);
        Game.HideAdsButton = Make("Remove ads button", Game.MainMenu);
        // Index 0 is the main menu's icon, then one icon for each tool in tool order; all of them
        // start on MuteImages[0].
        Game.MuteIcons = new List<Image> { Picture("Mute icon", Game.MainMenu, Game.MuteImages[0]) };
        Game.Tools = new GameObject[4];
        string[] ToolNames = { "Mass die roller", "Name generator", "3D dice roller", "Rock paper scissors" };

        // Tool indices 0 to 3 follow ToolNames and must match the Build calls below.
        for (int Tool = 0; Tool < 4; Tool++)
        {
            Game.Tools[Tool] = Make(ToolNames[Tool], null);
            Game.MuteIcons.Add(Picture("Mute icon", Game.Tools[Tool], Game.MuteImages[0]));
        }

        BuildMassDieRoller(Game.Tools[0]);
        BuildNameGenerator(Game.Tools[1]);
        BuildDiceRoller(Game.Tools[2], Game.DiceRollerCamera);
        BuildRockPaperScissors(Game.Tools[3], Game.AudioPlayer);
        // Shown is still empty, so this first frame runs every Start and prints a line for each
        // active object.
        Frame();
    }

    static void BuildMassDieRoller(GameObject Tool)
    {
        MassDieRoller Roller = Tool.AddComponent<MassDieRoller>();
        Roller.SelectedDieBackground = Art<Sprite>("Selected");
        Roller.NormalDieBackground = Art<Sprite>("Normal");
        Roller.DieButtonBackgrounds = new List<Image>();

        foreach (int Sides in new int[] { 4, 6, 8, 10, 12, 20 })
        {
            // There are six buttons in the order D4 to D20, and only the D6 button starts with the
            // selected background.
            Roller.DieButtonBackgrounds.Add(Picture("D" + Sides + " button", Tool, Sides == 6 ? Roller.SelectedDieBackground : Roller.NormalDieBackground));
        }

        Roller.RollPanel = Make("Roll panel", Tool);
        Roller.RollPanelText = Add<Text>("Rolls", Roller.RollPanel);
        Roller.TotalText = Add<Text>("Total", Roller.RollPanel);
        Roller.CalculatorBase = Make("Calculator", Tool);
        Roller.CalculatorTypeText = Add<Text>("Calculator for", Roller.CalculatorBase);
        Roller.NumberOfDiceToRollText = Add<Text>("Number of dice", Tool);
        Roller.AddedToEachRollText = Add<Text>("Number added", Tool);
        Roller.RollOrderButtonText = Add<Text>("Order button", Tool);
    }

    static void BuildNameGenerator(GameObject Tool)
    {
        NameGenerator Namer = Tool.AddComponent<NameGenerator>();
        Namer.MaleFirstNames = new List<string> { "John", "Mark" };
        Namer.FemaleFirstNames = new List<string> { "Mary", "Anne" };
        Namer.LastNames = new List<string> { "Smith", "Jones" };
        Namer.ElfMaleFirstNames = new List<string> { "Elrond", "Legolas" };
        Namer.ElfFemaleFirstNames = new List<string> { "Arwen", "Galadriel" };
        Namer.ElfLastNames = new List<string> { "Moonwhisper", "Starbreeze" };
        Namer.DwarfMaleFirstNames = new List<string> { "Gimli", "Thorin" };
        Namer.DwarfFemaleFirstNames = new List<string> { "Dis", "Hilda" };
        Namer.DwarfLastNames = new List<string> { "Ironfist", "Stonebeard" };
        Namer.OrdMaleFirstNames = new List<string> { "Grok", "Thrall" };
        Namer.OrdFemaleFirstNames = new List<string> { "Garona", "Shagra" };
        Namer.OrdLastNames = new List<string> { "Skullsplitter", "Bloodfang" };
        Namer.OutputNameText = Add<Text>("Name", Tool);
        // Each toggle gets the matching Namer method as its handler; only male and modern start
        // on.
        Namer.MaleToggle = Switch("MaleToggle", Tool, true, Namer.SetMale);
        Namer.FemaleToggle = Switch("FemaleToggle", Tool, false, Namer.SetFeMale);
        Namer.ModernToggle = Switch("ModernToggle", Tool, true, Namer.SetModern);
        Namer.ElvishToggle = Switch("ElvishToggle", Tool, false, Namer.SetElvish);
        Namer.DwarvishToggle = Switch("DwarvishToggle", Tool, false, Namer.SetDwarvish);
        Namer.OrcishToggle = Switch("OrcishToggle", Tool, false, Namer.SetOrcish);
    }

    // The die prefabs are assets, not objects of the scene: only their clones are.
    static void BuildDiceRoller(GameObject Tool, Camera DieCam)
    {
        DiceRoller Roller = Tool.AddComponent<DiceRoller>();
        Roller.DieCam = DieCam;
        Roller.DiePrefabs = new GameObject[6];
        Texture[][] Textures = new Texture[6][];
        AudioClip DieSound = Art<AudioClip>("Die roll");
        string[] Kinds = { "D4", "D6", "D8", "D10", "D12", "D20" };

        for (int Kind = 0; Kind < 6; Kind++)
        {
            // The GameObject constructor adds every object to All. Removing the prefab keeps it
            // out of Frame, ShowScreen and Raycast, so only its clones, which Instantiate builds
            // through that constructor, take part.
            GameObject Prefab = new GameObject(Kinds[Kind]);
            GameObject.All.Remove(Prefab);
            // Instantiate copies the tag, so every clone is tagged Dice too.
            Prefab.tag = "Dice";
            Prefab.AddComponent<Rigidbody>();
            Prefab.AddComponent<Renderer>();
            Prefab.AddComponent<AudioSource>();
            Prefab.AddComponent<BounceAway>().DieSound = DieSound;
            Roller.DiePrefabs[Kind] = Prefab;
            // For each kind, index 0 is the red texture and index 1 the blue.
            Textures[Kind] = new Texture[] { Art<Texture>(Kinds[Kind] + " red"), Art<Texture>(Kinds[Kind] + " blue") };
        }

        Roller.DFourTextures = Textures[0];
        Roller.DSixTextures = Textures[1];
        Roller.DEightTextures = Textures[2];
        Roller.DTenTextures = Textures[3];
        Roller.DTwelveTextures = Textures[4];
        Roller.DTwentyTextures = Textures[5];
        Roller.PooledFourSided = new List<Dice>();
        Roller.PooledSixSided = new List<Dice>();
        Roller.PooledEightSided = new List<Dice>();
        Roller.PooledTenSided = new List<Dice>();
        Roller.PooledTwelveSided = new List<Dice>();
        Roller.PooledTwentySided = new List<Dice>();
        Roller.ActiveDice = new List<Dice>();
    }

    static void BuildRockPaperScissors(GameObject Tool, AudioSource AudioPlayer)
    {
        RPSController Thrower = Tool.AddComponent<RPSController>();
        Thrower.SoundPlayer = AudioPlayer;
        Thrower.ChopSound = Art<AudioClip>("Chop");
        // The order of Symbols must match Handlers and ChopSymbols. Symbol < 3 below turns on
        // rock, scissors and paper at the start.
        string[] Symbols = { "Rock", "Scissors", "Paper", "Bomb", "Spock", "Lizard" };
        Action<bool>[] Handlers = { Thrower.ToggleRock, Thrower.ToggleScissors, Thrower.TogglePaper, Thrower.ToggleBomb, Thrower.ToggleSpock, Thrower.ToggleLizard };
        Thrower.ChopSymbols = Symbols.Select(Symbol => Art<Sprite>(Symbol)).ToList();
        Thrower.NullChopSymbol = Art<Sprite>("Blank");
        Thrower.OptionsPanel = Make("Options", Tool);
        Thrower.OptionToggles = new List<Toggle>();

        for (int Symbol = 0; Symbol < 6; Symbol++)
        {
            Thrower.OptionToggles.Add(Switch(Symbols[Symbol] + "Toggle", Thrower.OptionsPanel, Symbol < 3, Handlers[Symbol]));
        }

        // These two toggles are not kept on Thrower; they can be reached only by name through the
        // toggle command.
        Switch("MultipleChopsToggle", Thrower.OptionsPanel, false, Thrower.ToggleMultipleChops);
        Switch("CountdownToggle", Thrower.OptionsPanel, true, Thrower.ToggleCountdownTimer);
        Thrower.NumberOfChopsButton = Make("Number of hands button", Tool);
        Thrower.NumberOfChopsPanel = Make("Number of hands panel", Tool);
        Thrower.NumberOfChopsTextBackground = Make("Number of hands background", Tool);
        Thrower.NumberOfChopsText = Add<Text>("Number of hands", Tool);
        Thrower.CountdowntimerText = Add<Text>("Countdown", Tool);
        Thrower.ChopScreens = new List<ChopScreeen>();

        // ChopScreens[Hands - 1] holds the screen for that many hands, with one blank image for
        // each hand.
        for (int Hands = 1; Hands <= 4; Hands++)
        {
            ChopScreeen Screen = new ChopScreeen();
            Screen.TheChopScreen = Make(Hands + " hands", Tool);
            Screen.ChopSymbols = new List<Image>();

            for (int Hand = 1; Hand <= Hands; Hand++)
            {
                Screen.ChopSymbols.Add(Picture("Hand " + Hand, Screen.TheChopScreen, Thrower.NullChopSymbol));
            }

            Thrower.ChopScreens.Add(Screen);
        }
    }

    /// <summary>
    /// With a null parent the object is a root. Otherwise it counts as active in the hierarchy only
    /// while its parent is.
    /// </summary>
    static GameObject Make(string Name, GameObject Parent)
    {
        GameObject Made = new GameObject(Name);

        if (Parent != null)
        {
            Made.transform.parent = Parent.transform;
        }

        return Made;
    }

    static T Add<T>(string Name, GameObject Parent) where T : Component, new()
    {
        return Make(Name, Parent).AddComponent<T>();
    }

    /// <summary>
    /// Placeholder art is not a GameObject, so it never enters All; only its name appears in the
    /// printed lines.
    /// </summary>
    static T Art<T>(string Name) where T : UnityEngine.Object, new()
    {
        T Made = new T();
        Made.name = Name;
        return Made;
    }

    static Image Picture(string Name, GameObject Parent, Sprite Shows)
    {
        Image Made = Add<Image>(Name, Parent);
        Made.sprite = Shows;
        return Made;
    }

    static Toggle Switch(string Name, GameObject Parent, bool On, Action<bool> Handler)
    {
        Toggle Made = Add<Toggle>(Name, Parent);
        Made.isOn = On;
        Made.OnValueChanged = Handler;
        return Made;
    }

    // The first component of that type in the scene.
    public static Component Find(string TypeName)
    {
        // Searches objects in creation order, inactive ones included, matching the short type
        // name. For example, "MassDieRoller" gives the component on the first tool.
        return GameObject.All.SelectMany(Thing => Thing.Components).FirstOrDefault(Part => Part.GetType().Name == TypeName);
    }

    // A button press (Component Method [argument]), "toggle <name>", "click <x> <y>" or "wait <seconds>"; then a frame.
    public static void Command(string Line)
    {
        // The appended "" means a missing argument reads as "". For example, "wait" alone makes
        // float.Parse fail, and an empty line reaches Find(""), which finds nothing; the catch
        // reports both.
        string[] Words = Line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").ToArray();

        try
        {
            if (Words[0] == "toggle")
            {
                // Takes the first object with that name, even an inactive one; its handler is not
                // called here, only its isOn flips.
                Toggle Switch = GameObject.All.FirstOrDefault(Thing => Thing.name == Words[1])?.GetComponent<Toggle>() ?? throw new ArgumentException("no toggle " + Words[1]);
                Switch.isOn = !Switch.isOn;
            }
            else if (Words[0] == "click")
            {
                // The release flag lasts for this command's one frame and is cleared after it.
                Input.mousePosition = new Vector3(float.Parse(Words[1]), float.Parse(Words[2]), 0);
                Input.LeftButtonReleased = true;
            }
            else if (Words[0] == "wait")
            {
                // Counts from 1 because the frame after the command adds one more. "wait 1" runs 9
                // frames here plus that one, making 10, which is one second at 0.1 s each; "wait
                // 0.25" runs 2 + 1.
                for (int Count = 1; Count < float.Parse(Words[1]) * 10; Count++)
                {
                    Frame();
                }
            }
            else
            {
                Component Target = Find(Words[0]) ?? throw new ArgumentException("no command or component " + Words[0]);
                // GetMethod by name alone throws AmbiguousMatchException for an overloaded name;
                // the catch reports it like any other failure.
                MethodInfo Method = Target.GetType().GetMethod(Words[1]) ?? throw new ArgumentException("no method " + Words[1]);
                // Every parameter receives Words[2] converted to its type, so "X M 6" passes 6 to
                // an int parameter, and a method with no parameters ignores the argument.
                Method.Invoke(Target, Method.GetParameters().Select(Parameter => Convert.ChangeType(Words[2], Parameter.ParameterType)).ToArray());
            }
        }
        catch (Exception Error)
        {
            // Invoke wraps a script's exception in TargetInvocationException, so InnerException
            // gives the script's own message.
            Console.WriteLine("Can't do \"" + Line + "\": " + (Error.InnerException ?? Error).Message);
        }

        // A frame runs even after a failed command, so time always advances by one step.
        Frame();
        Input.LeftButtonReleased = false;
    }

    // Start once before a script's first Update, then Update, for the scripts on active objects.
    public static void Frame()
    {
        // Every active script gets Start before any script gets Update. A script on an inactive
        // object first gets Start in the frame its object becomes active.
        foreach (MonoBehaviour Script in Scripts())
        {
            if (Started.Add(Script))
            {
                Send(Script, "Start");
            }
        }

        foreach (MonoBehaviour Script in Scripts())
        {
            Send(Script, "Update");
        }

        // Physics runs after Update, so a die pushed during Update has landed before the screen is
        // printed in the same frame.
        LandPushedBodies();
        ShowScreen();
    }

    // The physics step: a body pushed since the last step lands on the table, moved sideways by its
    // velocity / 100, comes to rest, and its scripts hear OnCollisionEnter.
    static void LandPushedBodies()
    {
        // Loops over a copy, so objects made while scripts handle OnCollisionEnter don't disturb
        // the loop.
        foreach (GameObject Thing in GameObject.All.ToArray())
        {
            Rigidbody Body = Thing.GetComponent<Rigidbody>();

            if (Thing.activeInHierarchy && Body != null && Body.Pushed)
            {
                Vector3 Place = Thing.transform.position;
                // Height always becomes 0. For example, x = 1 with velocity.x = 250 lands at x =
                // 3.5.
                Thing.transform.position = new Vector3(Place.x + Body.velocity.x / 100, 0, Place.z + Body.velocity.z / 100);
                Body.velocity = new Vector3();
                Body.angularVelocity = new Vector3();
                Body.Pushed = false;

                foreach (MonoBehaviour Script in Thing.Components.OfType<MonoBehaviour>())
                {
                    Send(Script, "OnCollisionEnter");
                }
            }
        }
    }

    static IEnumerable<MonoBehaviour> Scripts()
    {
        // Both lists are copied so that scripts adding objects or components don't break the loop.
        // The active test is lazy, so an object that an earlier script deactivates in the same
        // pass gets no call.
        return GameObject.All.ToArray().Where(Thing => Thing.activeInHierarchy).SelectMany(Thing => Thing.Components.OfType<MonoBehaviour>().ToArray());
    }

    static void Send(MonoBehaviour Script, string Message)
    {
        // Only an instance method with no parameters, public or not, is called. A script without
        // one is silently skipped.
        Script.GetType().GetMethod(Message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(Script, null);
    }

    // One line for each object active in the hierarchy: its name and what it shows.
    static void ShowScreen()
    {
        Dictionary<GameObject, string> Now = new Dictionary<GameObject, string>();

        // Lines come out in creation order, one for each object that is active in the hierarchy.
        foreach (GameObject Thing in GameObject.All.Where(Thing => Thing.activeInHierarchy))
        {
            string Shows = Thing.name;

            foreach (Component Part in Thing.Components)
            {
                // Each component adds its own part in component order, for example "Mute icon:
                // Sound on".
                if (Part is Text Words) { Shows += ": " + Words.text; }
                if (Part is Image Picture) { Shows += ": " + Picture.sprite?.name; }
                if (Part is Toggle Switch) { Shows += Switch.isOn ? ": on" : ": off"; }
                if (Part is Camera View) { Shows += View.enabled ? ": on" : ": off"; }
                // The position prints with at most two decimals, through Vector3.ToString.
                if (Part is Renderer Look) { Shows += ": " + Look.material.mainTexture?.name + " at " + Thing.transform.position; }
            }

            // Prints a line only when the object is newly shown or its line changed since the last
            // frame.
            if (!Shown.TryGetValue(Thing, out string Was) || Was != Shows)
            {
                Console.WriteLine(Shows);
            }

            Now[Thing] = Shows;
        }

        // Deactivating a parent makes each of its children print as hidden too, since none of them
        // is active in the hierarchy any more.
        foreach (GameObject Thing in Shown.Keys.Where(Thing => !Now.ContainsKey(Thing)))
        {
            Console.WriteLine(Thing.name + " hidden");
        }

        Shown = Now;
    }
}
