// The start: does the host's part. It builds the scenes in build order as their scene files would
// hold them, feeds input read from standard input, runs frames and prints what the scene holds.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Main and the tests share Build and Run, so a line of input acts the same whether it comes from
/// standard input or from a test.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Build();
        // LoadScene only queues index 0, the boot scene; nothing is built until the first frames
        // command runs a frame, whose LoadPending builds it.
        SceneManager.LoadScene(0);
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null) Run(line);
        // The loop stops reading as soon as a frame or a click asks to quit, so any later input
        // lines are left unread.
        if (Application.quitRequested) Console.WriteLine("quit");
    }

    public static void Build()
    {
        // Positions in this list are the build indexes, boot 0, Menu 1, lvl1 2 and lvl2 3, which
        // LoadScene(int) relies on.
        SceneManager.build = new List<(string, Action)>
        {
            Scene("boot", () => Add("starter", 0, 0).AddComponent<starter>()),
            Scene("Menu", Menu),
            Scene("lvl1", Lvl1),
            Scene("lvl2", Lvl2),
        };
    }

    // Plays one line of input.
    public static void Run(string line)
    {
        string[] w = line.Split(' ');
        // arg keeps the rest of the line with its inner spaces, so a key or button name may hold
        // spaces, while mouse and frames read single words from w.
        string arg = line.Substring(w[0].Length).Trim();
        switch (w[0])
        {
            case "mouse": Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0); break;
            // press, release and key only set input for the next frame; Engine.Frame clears it at
            // its end, so each is seen by one frame and stays pending until frames runs.
            case "press": Input.mouseDown = true; break;
            case "release": Input.mouseUp = true; break;
            case "key": Input.keysDown.Add(arg); break;
            case "click":
                // The button's handler runs at once, outside any frame; Find skips inactive
                // objects, so a button under a hidden menu gives the error instead.
                if (GameObject.Find(arg)?.GetComponent(typeof(Button)) is Button b) b.onClick();
                else Console.WriteLine("error: no active button " + arg);
                break;
            case "frames":
                // Frames stop early once quit is asked; frames 0 runs none and only prints.
                for (int i = int.Parse(w[1]); i > 0 && !Application.quitRequested; i--) Engine.Frame();
                Print();
                break;
            default: Console.WriteLine("error: unknown command " + line); break;
        }
    }

    static void Print()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject o in Engine.objects)
        {
            // Objects that are inactive, or under an inactive parent, are left out; the rest print
            // in creation order.
            if (!o.activeInHierarchy) continue;
            Vector3 p = o.transform.position;
            // Each number keeps at most two decimals, so 0.333 prints as 0.33 and 2 as 2; the
            // angle is eulerAngles z, wrapped into 0 to 360.
            string line = $"  {o.name} ({p.x:0.##}, {p.y:0.##}, {p.z:0.##}) z {o.transform.rotation.eulerAngles.z:0.##}";
            if (o.GetComponent(typeof(SpriteRenderer)) is SpriteRenderer s) line += $" colour ({s.color.r}, {s.color.g}, {s.color.b})";
            Console.WriteLine(line);
        }
    }

    /// <summary>
    /// Loading prints load and the scene name before any object is made, which the tests match in
    /// the output.
    /// </summary>
    static (string, Action) Scene(string name, Action build) => (name, () => { Console.WriteLine("load " + name); build(); });

    static GameObject Add(string name, float x, float y, float z = 0)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static GameObject Add(string name, GameObject parent)
    {
        // The child sits at 0, 0 and is only linked to its parent, which makes its activeness
        // follow the parent's for Find, click and the frame.
        GameObject o = Add(name, 0, 0);
        o.transform.parent = parent.transform;
        return o;
    }

    static void Menu()
    {
        GameObject menu = Add("Menu", 0, 0);
        // Clicking Start runs startgame on the Menu object's mainmenu script.
        Add("Start", menu).AddComponent<Button>().onClick += menu.AddComponent<mainmenu>().startgame;
    }

    static void Player()
    {
        GameObject magnet = Add("magnet", 0, 0);
        magnet.tag = "Player";
        magnet.AddComponent<Rigidbody2D>();
        // The magnet is the only object with both a body and a collider, so only it can set off a
        // trigger; radius 0.5 plus a trigger's 1 fires when centres come under 1.5 apart.
        magnet.AddComponent<Collider2D>().radius = 0.5f;
        magnet.AddComponent<rotation>().playobj = magnet;
        // Camera.main finds this camera as the first active object with one, and
        // ScreenToWorldPoint maps the mouse around its x, y.
        GameObject cam = Add("Main Camera", 0, 0, -10);
        cam.AddComponent<Camera>();
        cam.AddComponent<camfollow>().player = magnet.transform;
    }

    static GameObject Attractor(string name, float x, float y, float z, float strength)
    {
        GameObject o = Add(name, x, y);
        // z is a turn about the z axis in degrees, read back through eulerAngles.
        o.transform.rotation = Quaternion.Euler(0, 0, z);
        o.AddComponent<attract>().strength = strength;
        return o;
    }

    static GameObject Trigger(string name, float x, float y)
    {
        GameObject o = Add(name, x, y);
        Collider2D c = o.AddComponent<Collider2D>();
        c.radius = 1;
        // As a trigger, the frame sends OnTriggerEnter2D to this object's scripts once per
        // overlap, when a body first comes within reach.
        c.isTrigger = true;
        return o;
    }

    static void PauseMenu()
    {
        escmenu menu = Add("pause", 0, 0).AddComponent<escmenu>();
        // The buttons sit under darkC, itself under pause, so Find and click reach them only while
        // both are active; resume calls its own resumebut, quit and restart the escmenu on pause.
        GameObject dark = Add("darkC", menu.gameObject);
        dark.AddComponent<Canvas>();
        GameObject resume = Add("resume", dark);
        resume.AddComponent<Button>().onClick += resume.AddComponent<resumebut>().resgame;
        Add("quit", dark).AddComponent<Button>().onClick += menu.quit;
        Add("restart", dark).AddComponent<Button>().onClick += menu.restartlvl;
    }

    // Aiming up pulls the magnet toward the attractor and on to the exit; aiming down pushes it onto the hazard.
    static void Lvl1()
    {
        Player();
        Attractor("attractor", 0, 4, 0, 100);
        GameObject pulser = Attractor("pulser", -6, 0, 90, 50);
        // The SpriteRenderer's colour, with the strength and z, shows whether disabler has the
        // pulser on.
        pulser.AddComponent<SpriteRenderer>();
        disabler d = pulser.AddComponent<disabler>();
        d.interval = 2;
        d.duty = 0.25f;
        d.offset = 1;
        rotationaaa r = Attractor("turner", 6, 0, 0, 50).AddComponent<rotationaaa>();
        r.interval = 4;
        // clockwise is true only on the turner; a rotationaaa left at its default turns the other
        // way.
        r.clockwise = true;
        GameObject moving = Add("mover", -3, -6);
        // The mover has a body but no collider, so it never fires triggers; its first point is its
        // own start.
        moving.AddComponent<Rigidbody2D>();
        mover m = moving.AddComponent<mover>();
        m.interval = 4;
        m.offset = 1;
        m.points = new[] { new Vector2(-3, -6), new Vector2(0, -6), new Vector2(0, -7) };
        // The hazard at (0, -4) and the exit at (0, 9) each fire once the magnet's centre is
        // within 1.5.
        Trigger("hazard", 0, -4).AddComponent<lose>();
        Trigger("exit", 0, 9).AddComponent<exit>();
        // Built last, the pause menu's objects follow the level's in Engine.objects and in the
        // printed listing.
        PauseMenu();
    }

    // Aiming right pulls the magnet toward the attractor and on to the door.
    static void Lvl2()
    {
        Player();
        Attractor("attractor", 4, 0, 270, 100);
        // The run ends in the frame in which the magnet reaches the door.
        Trigger("door", 8, 0).AddComponent<quit>();
        PauseMenu();
    }
}
