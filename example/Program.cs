// The host's part of the engine: it builds the Menu and GamePlay scenes in code, as the scene files
// would hold them, starts at Menu and runs the frames between the player's commands, one a line on
// standard input, until input ends or the game quits.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Every command that acts on the game (press, enter, exit, move) becomes an Action run inside
/// exactly one engine frame; wait runs frames with no input, and show and prefs only print.
/// </summary>
public static class Program
{
    /// <summary>
    /// Reads commands until a script quits the game or standard input ends; in the second case it
    /// calls Application.Quit itself, so the scripts still get OnApplicationQuit and PlayerPrefs
    /// are written to their file.
    /// </summary>
    public static void Main()
    {
        Launch();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
        if (!Engine.quit)
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// The tuples give the build order, so Menu is index 0 and GamePlay index 1 for LoadLevelAsync;
    /// Engine.Launch loads Menu, and this first Frame runs the scripts' Start before the first
    /// command is read.
    /// </summary>
    public static void Launch()
    {
        Engine.Launch(Tuple.Create<string, Action>("Menu", Menu), Tuple.Create<string, Action>("GamePlay", GamePlay));
        Engine.Frame();
    }

    public static void Run(string line)
    {
        // RemoveEmptyEntries lets extra spaces pass: "  move Player 1  2 3" gives five words.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            Action input;
            switch (words.Length == 0 ? "" : words[0])
            {
                // A blank line runs no frame.
                case "": return;
                // "press Kick" passes no arguments; any further words become the handler's
                // arguments.
                case "press": input = Press(words[1], words.Skip(2).ToArray()); break;
                // Enter and exit deliver the message in both directions, so each object's scripts
                // see the other's Collider.
                case "enter": input = Touch(Find(words[1]), Find(words[2]), "OnTriggerEnter"); break;
                case "exit": input = Touch(Find(words[1]), Find(words[2]), "OnTriggerExit"); break;
                case "move": input = Move(Find(words[1]).transform, new Vector3(Number(words[2]), Number(words[3]), Number(words[4]))); break;
                // wait adds no input frame: "wait 1" runs Math.Round(1 / (1/64)) = 64 frames,
                // stopping early if the game quits.
                case "wait": Engine.Run(Number(words[1])); return;
                case "show": Show(Find(words[1])); return;
                case "prefs": Console.WriteLine(string.Join(Environment.NewLine, Engine.Prefs.OrderBy(p => p.Key).Select(p => p.Key + " = " + Value(p.Value)))); return;
                default: Console.WriteLine("unknown command: " + words[0]); return;
            }
            // Only press, enter, exit and move reach this line. The input runs once in this frame,
            // after Start and before Update, and a scene load it asks for happens at the end of
            // the same frame.
            Engine.Frame(input);
        }
        catch (ArgumentException e)
        {
            // Prints the messages thrown by Find, Press and Touch as they stand.
            Console.WriteLine(e.Message);
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            // A missing word (words[1] past the end, or too few handler arguments) or text that is
            // not a number lands here.
            Console.WriteLine("bad command: " + line);
        }
    }

    /// <summary>
    /// Matches names ignoring case and takes the first object in scene order. Engine.Objects holds
    /// inactive objects too, so the builders can find panels to deactivate, but not objects taken
    /// out by Engine.Prefab.
    /// </summary>
    public static GameObject Find(string name, bool required = true)
    {
        GameObject found = Engine.Objects.FirstOrDefault(g => string.Equals(g.name, name, StringComparison.OrdinalIgnoreCase));
        // With required false, a missing name gives null instead of throwing; Fill relies on this.
        return found || !required ? found : throw new ArgumentException("no object named " + name);
    }

    /// <summary>
    /// Invariant culture, so "1.5" parses the same under any locale; other text throws
    /// FormatException.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    // A button: the first enabled script of an active object that has a public handler of that name.
    static Action Press(string handler, string[] args)
    {
        // Only enabled scripts on active objects are searched, and DeclaredOnly limits the search
        // to methods of the script's own class, so inherited ones such as Invoke never match; the
        // first match in scene order wins.
        MonoBehaviour script = Engine.Scripts()
            .FirstOrDefault(s => s.GetType().GetMethod(handler, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null)
            ?? throw new ArgumentException("no handler named " + handler);
        // Arguments are converted now, so a bad value fails before any frame runs; words beyond
        // the parameter count are ignored.
        object[] values = script.GetType().GetMethod(handler).GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        // Sent later, inside the frame's input step; Engine.Send prints an exception from the
        // handler rather than throwing it.
        return () => Engine.Send(script, handler, values);
    }

    static Action Touch(GameObject a, GameObject b, string message)
    {
        // Activity is checked when the command is read, not when the frame runs.
        if (!a.activeInHierarchy || !b.activeInHierarchy)
        {
            throw new ArgumentException("both objects must be active");
        }
        return () =>
        {
            // Each object's scripts get the other object's first Collider, or null if it has none.
            a.SendMessage(message, b.GetComponent<Collider>());
            b.SendMessage(message, a.GetComponent<Collider>());
        };
    }

    /// <summary>
    /// Sets the world position in the input step; a NavMeshAgent on the object carries on from
    /// there in the same frame.
    /// </summary>
    static Action Move(Transform moved, Vector3 position) { return () => moved.position = position; }

    static void Show(GameObject g)
    {
        Console.WriteLine(g.name + ": active " + g.activeInHierarchy + ", position " + g.transform.position + ", rotation " + g.transform.rotation);
        // Transform is skipped because the line above already prints its position and rotation.
        foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            // Only public fields declared on the component's own class, static ones included, so a
            // static flag such as FlyBehaviour.SpiderFly is shown too.
            FieldInfo[] fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
            Console.WriteLine("  " + c.GetType().Name + (c is Behaviour b && !b.enabled ? " (disabled)" : "") + ": "
                + string.Join(", ", fields.Select(f => f.Name + " = " + Value(f.GetValue(c)))));
        }
    }

    static string Value(object value)
    {
        // Engine objects print by name, or "none" when null or destroyed, through their bool
        // conversion.
        if (value is UnityEngine.Object o) return o ? o.name : "none";
        // Arrays and lists print their items recursively in brackets; a string is an IEnumerable
        // of chars, so it is excluded.
        if (value is IEnumerable list && !(value is string)) return "[" + string.Join(", ", list.Cast<object>().Select(Value)) + "]";
        return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "none";
    }

    static GameObject Make(string name, float x, float y, float z, Transform parent, params Type[] components)
    {
        GameObject g = new GameObject(name);
        // The parent is set first, so the given coordinates are world coordinates even for a
        // child.
        g.transform.parent = parent;
        g.transform.position = new Vector3(x, y, z);
        foreach (Type type in components)
        {
            // Components are added in the given order, which is the order GetComponent and the
            // frame loop see them in; while a scene is being built, Awake waits until the builder
            // returns.
            g.AddComponent(type);
        }
        return g;
    }

    static Transform[] Points(string name, params Vector3[] positions)
    {
        // Names are numbered from 1: Points("CarPoint", a, b, c) makes the root objects CarPoint1
        // to CarPoint3.
        return positions.Select((p, i) => Make(name + (i + 1), p.x, p.y, p.z, null).transform).ToArray();
    }

    // Fills each script's empty object fields, as the scene file would: with the object of the
    // field's name, else the script's own component, else a new object named after the field.
    static void Fill(params GameObject[] prefabs)
    {
        // Only scripts whose types have no namespace are filled, so Text, Slider and engine types
        // are left alone. Prefabs are added because they are out of Engine.Objects, and ToList
        // takes a snapshot because filling adds new objects to that list.
        foreach (MonoBehaviour script in Engine.Objects.Concat(prefabs).ToList().SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(s => s.GetType().Namespace == null))
        {
            // Only null fields are filled, so references set by the builder before Fill are kept;
            // value fields and fields of other types, such as arrays, stay as they are.
            foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => f.GetValue(script) == null))
            {
                // An object made for one field is found by name for a later field of the same
                // name, so several scripts share it.
                GameObject named = Find(f.Name, false);
                if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip { name = f.Name });
                else if (f.FieldType == typeof(GameObject)) f.SetValue(script, named ?? new GameObject(f.Name));
                else if (typeof(Component).IsAssignableFrom(f.FieldType))
                {
                    // For example, a PlayerAnimator field on the Player's MoveBehaviour: no object
                    // has that name, so the Player's own Animator is used. A Slider field on a
                    // script whose object has none gets a new object, named after the field,
                    // carrying a new Slider.
                    f.SetValue(script, named?.GetComponent(f.FieldType) ?? script.gameObject.GetComponent(f.FieldType) ?? (named ?? new GameObject(f.Name)).AddComponent(f.FieldType));
                }
            }
        }
    }

    static void Menu()
    {
        new GameObject("MenuManager").AddComponent<MenuManager>();
        GameObject volume = Make("VolumeControl", 0, 0, 0, null, typeof(AudioSource), typeof(VolumeControl));
        volume.GetComponent<AudioSource>().clip = new AudioClip { name = "MenuMusic" };
        // Fill runs after every built object exists, so fields can find them by name.
        Fill();
        // The sliders exist only after Fill has made them; a new Slider's value is 0, so both are
        // set to 1 here.
        volume.GetComponent<VolumeControl>().MusicSlider.value = 1;
        volume.GetComponent<VolumeControl>().soundSlider.value = 1;
        // Deactivated last, after Fill has made them; each name must exist by then or Find throws.
        // The builder returns before any Awake, so scripts on these panels do not wake until the
        // panels are activated.
        foreach (string name in new[] { "settingPnl", "LoadingPnl", "EscapePnl", "LevelPnl" }) Find(name).SetActive(false);
    }

    static void GamePlay()
    {
        GamePlay game = new GameObject("GamePlay").AddComponent<GamePlay>();
        // Fifteen points, Point1 to Point15, from (0, 10, 1) to (0, 10, 15).
        game.PlayerPoints = Points("Point", Enumerable.Range(1, 15).Select(i => new Vector3(0, 10, i)).ToArray()).Select(t => t.gameObject).ToArray();
        GameObject player = Make("Player", 0, 10, 1, null, typeof(MoveBehaviour), typeof(FlyBehaviour), typeof(Rescue), typeof(Animator), typeof(AudioSource), typeof(Collider));
        player.tag = "Player";
        // KickBox is a child of Player, half a unit ahead in z, so it moves with the Player.
        PlayerKickP kick = Make("KickBox", 0, 10, 1.5f, player.transform, typeof(PlayerKickP), typeof(Collider)).GetComponent<PlayerKickP>();
        // Taken out of the scene as a prefab, so it appears only through Instantiate copies.
        kick.PunchParticle = Engine.Prefab(Make("PunchParticle", 0, 0, 0, null, typeof(ParticleSystem))).GetComponent<ParticleSystem>();
        GameObject money = Engine.Prefab(Make("Money", 0, 0, 0, null, typeof(Particles), typeof(bl_MiniMapItem), typeof(Collider)));
        for (int i = 1; i <= 2; i++)
        {
            // Enemy1 stands at z 6, five units ahead of the Player, and Enemy2 at z 40.
            GameObject enemy = Make("Enemy" + i, 0, 10, i == 1 ? 6 : 40, null, typeof(Animator), typeof(NavMeshAgent), typeof(Rigidbody), typeof(CapsuleCollider), typeof(AudioSource), typeof(bl_MiniMapItem));
            enemy.tag = "Enemy";
            PoliceMan police = enemy.AddComponent<PoliceMan>();
            police.Health = 6;
            police.Male = i == 1;
            police.Female = i == 2;
            police.Money = money;
            // Two children for each enemy, such as Enemy1Hand and Enemy1Leg; they are deactivated
            // at the end of this method.
            police.AttackCollider = new[] { "Hand", "Leg" }.Select(part => Make(enemy.name + part, 0, 10, 0, enemy.transform, typeof(TriggerEnter), typeof(Collider))).ToArray();
        }
        Make("Coin", 5, 10, 1, null, typeof(Particles), typeof(bl_MiniMapItem), typeof(Collider));
        Make("Ring", 5, 20, 1, null, typeof(Rings), typeof(bl_MiniMapItem), typeof(Collider));
        Make("HealthC", -5, 10, 1, null, typeof(Health), typeof(Collider));
        Make("Citizen", 10, 10, 10, null, typeof(bl_MiniMapItem), typeof(Collider)).tag = "Rescue";
        Make("Hospital", 20, 10, 20, null, typeof(Hospital), typeof(bl_MiniMapItem), typeof(Collider));
        Make("DamageZone", -10, 10, 0, null, typeof(TriggerEnter), typeof(Collider));
        GameObject car = Make("Car", 50, 0, 50, null, typeof(MoveObjects), typeof(NavMeshAgent), typeof(Animation), typeof(Collider));
        // At speed 8 the car covers 8 × 1/64 = 0.125 units a frame.
        car.GetComponent<NavMeshAgent>().speed = 8;
        for (int i = 1; i <= 4; i++) Make("Wheel" + i, 50, 0, 50, car.transform, typeof(wheelRotate));
        car.GetComponent<MoveObjects>().points = Points("CarPoint", new Vector3(50, 0, 60), new Vector3(70, 0, 60), new Vector3(70, 0, 50));
        GameObject walker = Make("Walker", -20, 10, -20, null, typeof(HumanAI), typeof(Animator), typeof(NavMeshAgent));
        walker.GetComponent<NavMeshAgent>().speed = 1.5f;
        walker.GetComponent<HumanAI>().Points = Points("WalkPoint", new Vector3(-20, 10, -15), new Vector3(-25, 10, -15));
        // Money is passed because Engine.Prefab took it out of Engine.Objects, where Fill would
        // not otherwise look.
        Fill(money);
        // sliderH exists only once Fill has run.
        game.sliderH.value = 100;
        foreach (string name in ("LoadingPnl CompletePnl FailPnl PausePnl RatePnl TutorialPnl Fly flyDes ArrowRun ArrowMap ArrowKick ArrowPunch ArrowJump ArrowWalk ArrowFly "
            + "InGameDes GreenPoint Enemy DroDes PickDes Injured Enemy1Hand Enemy1Leg Enemy2Hand Enemy2Leg L1 L2 L3 L4 L5 L6 L7 L8 L9 L10 L11 L12 L13 L14 L15").Split(' '))
        {
            // Find throws if a name is missing, so every listed object must have been built above
            // or made by Fill.
            Find(name).SetActive(false);
        }
    }
}
