// The start: plays Unity's part. Builds the scenes, runs frames from typed lines, sends trigger messages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the game scripts outside Unity. Run reads one line per batch of frames, sets the stub input
/// from it, and after each batch writes the scene name and then every Text value. Frame sends Start
/// once to each new object and Update to all of them. It then checks every ordered pair of box
/// colliders to send trigger enter and exit messages, and finally applies a pending scene change.
/// Load clears the scene and the start and contact sets, then builds the named scene.
/// </summary>
public static class Host
{
    static string sceneName;
    static HashSet<GameObject> started = new();
    /// <summary>
    /// Holds the ordered pairs that overlap now; (a, b) and (b, a) are stored apart, so each side
    /// gets its own enter and exit message.
    /// </summary>
    static HashSet<(Collider2D, Collider2D)> touching = new();

    public static void Main() => Run(Console.In, Console.Out);

    // Each line: <frames> <mouse x> <mouse y> [names of keys and buttons held]...
    public static void Run(TextReader input, TextWriter output)
    {
        // Reset so that a Quit from an earlier Run does not end this one at once.
        Application.quitting = false;
        Load("Title");
        string line;
        while (!Application.quitting && (line = input.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A line with fewer than three words runs no frames and writes nothing.
            if (words.Length < 3)
            {
                continue;
            }
            Input.axes["Mouse X"] = float.Parse(words[1]);
            Input.axes["Mouse Y"] = float.Parse(words[2]);
            var keys = words.Skip(3).ToHashSet();
            for (int i = 0; i < int.Parse(words[0]) && !Application.quitting; i++)
            {
                // A key counts as pressed only on the first frame of a batch, and only if the
                // previous frame did not hold it: a line "3 0 0 Space" after a line without Space
                // presses it on frame one only.
                Input.pressed = keys.Except(Input.held).ToHashSet();
                Input.held = keys;
                Frame();
            }
            var texts = GameObject.scene.SelectMany(g => g.components.OfType<Text>()).Select(t => t.text);
            output.WriteLine(string.Join(" ", texts.Prepend(sceneName)).TrimEnd());
        }
    }

    static void Frame()
    {
        // started.Add is true only for objects not seen since the last Load, so each one gets
        // Start once. ToList lets scripts add or remove objects while the messages run.
        foreach (var g in GameObject.scene.ToList().Where(started.Add))
        {
            g.SendMessage("Start");
        }
        foreach (var g in GameObject.scene.ToList())
        {
            g.SendMessage("Update");
        }
        var boxes = GameObject.scene.SelectMany(g => g.components.OfType<BoxCollider2D>()).ToList();
        foreach (var a in boxes)
        {
            foreach (var b in boxes.Where(b => a != b))
            {
                bool overlap = a.gameObject.activeSelf && b.gameObject.activeSelf
                    && Math.Abs(a.transform.position.x - b.transform.position.x) * 2 < a.size.x + b.size.x
                    && Math.Abs(a.transform.position.y - b.transform.position.y) * 2 < a.size.y + b.size.y;
                // Add and Remove report a change, so enter fires only when a pair starts to
                // overlap and exit only when it stops, not on every frame.
                if (overlap ? touching.Add((a, b)) : touching.Remove((a, b)))
                {
                    a.gameObject.SendMessage(overlap ? "OnTriggerEnter2D" : "OnTriggerExit2D", b);
                }
            }
        }
        // The scene change waits until all of this frame's messages are done.
        if (SceneManager.loading != null)
        {
            Load(SceneManager.loading);
        }
    }

    static GameObject Make(string tag, float x, float y)
    {
        var g = new GameObject { tag = tag };
        g.transform.position = new Vector3(x, y, 0);
        g.AddComponent<BoxCollider2D>();
        GameObject.scene.Add(g);
        return g;
    }

    static void Load(string name)
    {
        sceneName = name;
        SceneManager.loading = null;
        GameObject.scene.Clear();
        started.Clear();
        touching.Clear();
        // Every scene gets this object; only Main resizes it and adds DestroyBoundary.
        var screen = Make("Untagged", 100, 370);
        if (name == "Title")
        {
            screen.AddComponent<Title>();
        }
        if (name == "Win screen")
        {
            screen.AddComponent<Win_screen>();
        }
        if (name == "Lose screen")
        {
            screen.AddComponent<Lose_screen>();
        }
        if (name != "Main")
        {
            return;
        }
        screen.GetComponent<BoxCollider2D>().size = new Vector2(200, 660);
        screen.AddComponent<DestroyBoundary>();
        var shot = Make("Shot", 0, 0);
        shot.AddComponent<Shot>().speed = 5;
        var junk = Make("Junk", 0, 0);
        var junkScript = junk.AddComponent<Junk_script>();
        junkScript.junkSprite = junk.AddComponent<SpriteRenderer>();
        junkScript.JunkDamaged1 = new Sprite();
        junkScript.JunkDamaged2 = new Sprite();
        junkScript.JunkDamaged3 = new Sprite();
        // Shot and junk are taken off the scene and kept only as references given to the scripts,
        // so they get no Start, Update or trigger messages.
        GameObject.scene.Remove(shot);
        GameObject.scene.Remove(junk);
        var player = Make("Player", 100, 75);
        var playerScript = player.AddComponent<Player_script>();
        playerScript.ammo = player.transform;
        playerScript.Shot = shot;
        playerScript.score = player.AddComponent<Text>();
        playerScript.livesText = player.AddComponent<Text>();
        for (int i = 0; i < 12; i++)
        {
            // Places twelve segments at y 300, with x running from 60 to 115 in steps of 5.
            Make("Centipede", 60 + 5 * i, 300).AddComponent<Centipede_script>().Junk = junk;
        }
    }
}
