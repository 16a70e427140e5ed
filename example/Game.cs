// The start: it does what Unity and the scene files do for the game's scripts, and no more. It
// builds the scene that LoadScene names, starts on "LevelScene", plays frames, and reads the
// player's actions from standard input, one a line:
//   click NAME   a UI button calling that public method of the scene's manager
//   drag N M     press piece N, drag it onto slot M, release, and report the contact as physics would
//   wait F       play F frames
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// The current scene's manager, and its pieces and slots: piece N and slot N at index N-1.
    /// </summary>
    public static MonoBehaviour Manager;
    public static GameObject[] Pieces = new GameObject[0];
    public static GameObject[] Slots = new GameObject[0];

    /// <summary>
    /// Distance between neighbouring pieces; a piece within half of it of a slot touches the slot.
    /// </summary>
    static float Spacing;

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
            Act(line);
    }

    public static void Start()
    {
        Host.BuildScene = Build;
        SceneManager.LoadScene("LevelScene");
        Host.PlayFrame();
    }

    public static void Act(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "click")
            Click(words[1]);
        else if (words.Length == 3 && words[0] == "drag" && int.TryParse(words[1], out int piece) && int.TryParse(words[2], out int slot))
            Drag(piece, slot);
        else if (words.Length == 2 && words[0] == "wait" && int.TryParse(words[1], out int frames))
            Wait(frames);
        else if (words.Length > 0)
            Console.WriteLine("unknown action: " + line + " (click NAME, drag N M, wait F)");
    }

    static void Click(string name)
    {
        var method = Manager.GetType().GetMethod(name, Type.EmptyTypes);
        if (method == null)
        {
            Console.WriteLine("no button " + name + " in this scene");
            return;
        }
        method.Invoke(Manager, null);
        Wait(1);
    }

    static void Drag(int piece, int slot)
    {
        if (piece < 1 || piece > Pieces.Length || slot < 1 || slot > Slots.Length)
        {
            Console.WriteLine("no piece " + piece + " or slot " + slot + " in this scene");
            return;
        }
        GameObject moved = Pieces[piece - 1], target = Slots[slot - 1];
        if (!moved.activeSelf)
        {
            Console.WriteLine(moved.name + " is not shown");
            return;
        }
        Vector3 from = moved.transform.position, to = target.transform.position;
        for (int step = 1; step <= 5; step++)
        {
            Input.mousePosition = new Vector3(from.x + (to.x - from.x) * step / 5, from.y + (to.y - from.y) * step / 5, 0);
            Send(moved, "OnMouseDrag");
            Host.PlayFrame();
        }
        Send(moved, "OnMouseUp");
        Vector3 at = moved.transform.position;
        if (target.activeSelf && Math.Abs(at.x - to.x) < Spacing / 2 && Math.Abs(at.y - to.y) < Spacing / 2)
            Send(moved, "OnTriggerStay2D", target.GetComponent<Collider2D>());
        Wait(5);
    }

    static void Wait(int frames)
    {
        for (int frame = 0; frame < frames; frame++)
            Host.PlayFrame();
    }

    /// <summary>
    /// Sends a message to the piece's drag script, as Unity does to a shown object.
    /// </summary>
    static void Send(GameObject piece, string message, params object[] arguments)
    {
        var script = piece.GetComponent<MonoBehaviour>();
        if (piece.activeSelf)
            script.GetType().GetMethod(message).Invoke(script, arguments);
    }

    static void Build(string scene)
    {
        Pieces = new GameObject[0];
        Slots = new GameObject[0];
        if (scene == "LevelScene")
        {
            var menu = Make<LevelScene>();
            for (int star = 0; star < 5; star++)
            {
                menu.Stars[star] = new GameObject("Star" + (star + 1));
                menu.Stars[star].SetActive(false);
            }
            return;
        }
        Spacing = scene == "Colors" || scene == "Level2" ? 100 : 2;
        if (scene == "Colors")
        {
            var colors = Level<ColorLevelManager>();
            colors.HouseDoor = Slots = Row("Door", 7, false, true);
            foreach (var door in Slots)
                door.AddComponent<Image>().fillAmount = 0;
            colors.Fish = Pieces = Row("Fish", 7, true);
            foreach (var fish in Pieces)
                fish.SetActive(false);
            Wire<ColorLevelObjMove>(colors);
        }
        if (scene == "Level2")
        {
            var box = Level<Level2Manager>();
            Slots = Row("Lock", 8, true, true);
            for (int n = 0; n < 8; n++)
                Set(box, "BoxLock" + (n + 1), Slots[n]);
            box.MoveKey = Pieces = Row("Key", 8, true);
            foreach (var key in Pieces.Skip(1))
                key.SetActive(false);
            box.Chain = Animated("Chain");
            box.CompleteBoxAnim = Animated("CompleteBoxAnim");
            Wire<Level2ObjMove>(box);
        }
        if (scene == "Level3")
        {
            var towels = Level<Level3Manager>();
            towels.Animals = Shown(Slots = Row("Animal", 8, true, true));
            towels.BackBtn = new GameObject("BackBtn");
            Pieces = Row("Towel", 8, false);
            var moving = Enumerable.Range(1, 8).Select(n => new Sprite { name = "MoveTowel" + n }).ToArray();
            var resting = Enumerable.Range(1, 8).Select(n => new Sprite { name = "PanelTowel" + n }).ToArray();
            Wire<Level3ObjMove>(towels);
            for (int n = 0; n < 8; n++)
            {
                Pieces[n].AddComponent<SpriteRenderer>().sprite = resting[n];
                var script = Pieces[n].GetComponent<Level3ObjMove>();
                script.MoveTowel = moving;
                script.PanelTowel = resting;
            }
        }
        if (scene == "Level4")
        {
            var animals = Level<Level4Manager>();
            animals.Animals = Shown(Slots = Row("Animal", 7, true, true));
            animals.DownAnimalsObj = Animated("DownAnimalsObj");
            Pieces = Row("Piece", 7, true);
            Wire<Level4ObjMove>(animals);
        }
        if (scene == "Level5")
        {
            var flags = Level<Level5Manager>();
            flags.Flags = Shown(Slots = Row("Flag", 6, true, true));
            flags.RocketAnimObj = Animated("RocketAnimObj");
            Pieces = Row("Piece", 6, true);
            Wire<Level5ObjMove>(flags);
        }
    }

    static T Make<T>() where T : MonoBehaviour, new()
    {
        var manager = new GameObject(typeof(T).Name).AddComponent<T>();
        Manager = manager;
        return manager;
    }

    /// <summary>
    /// A level's manager with the fields every level has: the hidden well-done panel and its sounds.
    /// </summary>
    static T Level<T>() where T : MonoBehaviour, new()
    {
        var manager = Make<T>();
        var panel = new GameObject("WelDonePanel");
        panel.SetActive(false);
        Set(manager, "WelDonePanel", panel);
        Set(manager, "PutSound", Sound("PutSound"));
        Set(manager, "ClappingSound", Sound("ClappingSound"));
        return manager;
    }

    /// <summary>
    /// Pieces or slots NAME1..NAMEcount tagged Part1..PartN, side by side: pieces on one line and
    /// slots on another, Spacing * 2 above it.
    /// </summary>
    static GameObject[] Row(string name, int count, bool animated, bool slots = false)
    {
        float line = slots ? Spacing * 2 : 0;
        return Enumerable.Range(1, count).Select(n =>
        {
            var part = animated ? Animated(name + n) : new GameObject(name + n);
            part.tag = "Part" + n;
            part.transform.position = new Vector3(n * Spacing, line, 0);
            part.AddComponent<Collider2D>();
            return part;
        }).ToArray();
    }

    /// <summary>
    /// Each piece carries the level's drag script with MoveImg1..N, the level's Call field,
    /// ClickSound and NoSound.
    /// </summary>
    static void Wire<T>(MonoBehaviour manager) where T : MonoBehaviour, new()
    {
        AudioSource click = Sound("ClickSound"), no = Sound("NoSound");
        foreach (var piece in Pieces)
        {
            piece.transform.localScale = (Vector3)manager.GetType().GetField("PanelScale").GetValue(null);
            var script = piece.AddComponent<T>();
            for (int n = 0; n < Pieces.Length; n++)
                Set(script, "MoveImg" + (n + 1), Pieces[n]);
            Set(script, manager.GetType().Name.Replace("Manager", "Call"), manager);
            Set(script, "ClickSound", click);
            Set(script, "NoSound", no);
        }
    }

    /// <summary>
    /// Only the first is shown at the start.
    /// </summary>
    static GameObject[] Shown(GameObject[] parts)
    {
        foreach (var part in parts.Skip(1))
            part.SetActive(false);
        return parts;
    }

    static GameObject Animated(string name)
    {
        var animated = new GameObject(name);
        animated.AddComponent<Animator>();
        return animated;
    }

    static AudioSource Sound(string name) => new GameObject(name).AddComponent<AudioSource>();

    static void Set(object target, string field, object value) => target.GetType().GetField(field).SetValue(target, value);
}
