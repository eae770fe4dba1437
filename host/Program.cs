// The start: plays the part of Unity's player and of the phone, and no more. It makes the object
// that carries GameEntry, steps frames at 1/60 s and turns typed commands into a frame's input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using FenvaNix;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// One simulated frame; every EngineLoop.Step here advances the game by 1/60 s.
    /// </summary>
    const float Frame = 1f / 60f;

    /// <summary>
    /// Runs the game headless: it sets the data path, makes GameEntry, steps frames until the first
    /// panel opens, prints the screen, then runs one typed command per line until quit or end of
    /// input.
    /// </summary>
    public static int Main(string[] args)
    {
        string data = "playerdata";
        // The bound i + 1 < args.Length ignores a trailing --data that has no value, and when
        // --data appears twice the later one wins.
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--data")
                data = args[i + 1];
        }
        Directory.CreateDirectory(data);
        // Resolved once against the current directory, so the data path is absolute from here on.
        EngineLoop.DataPath = Path.GetFullPath(data);

        new GameObject("GameEntry").AddComponent<GameEntry>();
        // Waits at most 3600 frames, one minute of game time, for a panel to open; if none opens,
        // the screen prints with no panels.
        for (int i = 0; i < 60 * 60 && Panels().Count == 0; i++)
            EngineLoop.Step(Frame);
        Screen();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Splitting with RemoveEmptyEntries lets extra spaces pass, and blank lines are
            // skipped without being echoed.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            Console.WriteLine("> " + line.Trim());
            switch (words[0])
            {
                case "wait":
                    // Invariant culture makes "0.5" parse the same under any locale.
                    Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case "tap":
                    // The optional number picks the n-th match and defaults to the first.
                    Tap(words[1], words.Length > 2 ? int.Parse(words[2]) : 1);
                    break;
                case "swipe":
                    Swipe(words[1].ToUpper());
                    break;
                case "key":
                    // Key names match case-insensitively, and one frame is stepped so the game
                    // sees the key.
                    EngineLoop.KeyDown((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                    EngineLoop.Step(Frame);
                    break;
                case "screen":
                    Screen();
                    break;
                case "quit":
                    EngineLoop.Quit();
                    return 0;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        EngineLoop.Quit();
        return 0;
    }

    static void Run(float seconds)
    {
        // The half-frame slack rounds to the nearest whole frame: 0.5 s gives 30 steps, 0.01 s
        // gives 1 and 0.005 s gives none.
        for (float t = 0; t < seconds - Frame / 2; t += Frame)
            EngineLoop.Step(Frame);
    }

    static List<WPanel> Panels()
    {
        // Returns an empty list until WEntry.instance and its WUIManager exist, so the startup
        // loop can poll before GameEntry has started.
        if (WEntry.instance == null || WEntry.instance.GetManager<WUIManager>() == null)
            return new List<WPanel>();
        return WEntry.instance.GetManager<WUIManager>().openedPanels;
    }

    static IEnumerable<Transform> Tree(Transform t)
    {
        // Depth-first, each node before its children, with children in index order.
        yield return t;
        for (int i = 0; i < t.childCount; i++)
            foreach (Transform c in Tree(t.GetChild(i)))
                yield return c;
    }

    static void Tap(string name, int n)
    {
        List<WPanel> panels = Panels();
        // Panels are searched from last to first, each in tree order, and Skip(n - 1) counts
        // matches across all of them; an n of 1 or less takes the first.
        GameObject hit = Enumerable.Reverse(panels).SelectMany(p => Tree(p.transform))
            .Where(t => t.name == name && t.gameObject.activeInHierarchy)
            .Select(t => t.gameObject).Skip(n - 1).FirstOrDefault();
        if (hit == null)
        {
            Console.WriteLine("no active node " + name);
            return;
        }
        // A touch: pressed in one frame (at a corner, off the wheel), released with the click in the next.
        EngineLoop.SetMouse(Vector3.zero);
        EngineLoop.MouseDown();
        EngineLoop.Step(Frame);
        EngineLoop.MouseUp();
        EngineLoop.Click(hit);
        EngineLoop.Step(Frame);
    }

    static PlayScene Scene()
    {
        return WEntry.instance.GetManager<WSceneManager>().currentScene as PlayScene;
    }

    /// <summary>
    /// Wheel tiles are active scene nodes whose names start with "Pan" and that carry a Collider2D;
    /// the last character of the name is the tile's letter.
    /// </summary>
    static List<GameObject> Tiles()
    {
        return EngineLoop.SceneRoots.SelectMany(r => Tree(r.transform))
            .Where(t => t.gameObject.activeInHierarchy && t.name.StartsWith("Pan") && t.GetComponent<Collider2D>() != null)
            .Select(t => t.gameObject).ToList();
    }

    static void Swipe(string letters)
    {
        PlayScene scene = Scene();
        List<GameObject> tiles = Tiles();
        List<Vector3> points = new List<Vector3>();
        foreach (char c in letters)
        {
            // A used tile is removed from the list, so a repeated letter needs a second tile: EEL
            // needs two E tiles.
            GameObject tile = tiles.FirstOrDefault(t => t.name.EndsWith(c.ToString()));
            // The swipe stops before sending any input if there is no play scene or a letter has
            // no free tile.
            if (scene == null || tile == null)
            {
                Console.WriteLine("no wheel tile " + c);
                return;
            }
            tiles.Remove(tile);
            points.Add(scene.gamingCamera.camera.WorldToScreenPoint(tile.transform.position));
        }
        // The finger presses on the first tile, moves through every point one frame each (starting
        // again on the first), then lifts.
        EngineLoop.SetMouse(points[0]);
        EngineLoop.MouseDown();
        EngineLoop.Step(Frame);
        foreach (Vector3 p in points)
        {
            EngineLoop.SetMouse(p);
            EngineLoop.Step(Frame);
        }
        EngineLoop.MouseUp();
        EngineLoop.Step(Frame);
    }

    static void Screen()
    {
        // Each active node prints once per part it has: [name] for a button, [x] or [ ] for a
        // toggle, and name: text for non-empty text with newlines flattened.
        foreach (WPanel panel in Panels())
        {
            Console.WriteLine("== " + panel.transform.name);
            foreach (Transform t in Tree(panel.transform).Where(t => t.gameObject.activeInHierarchy))
            {
                Text text = t.GetComponent<Text>();
                Toggle toggle = t.GetComponent<Toggle>();
                if (t.GetComponent<Button>() != null)
                    Console.WriteLine("  [" + t.name + "]");
                if (toggle != null)
                    Console.WriteLine("  [" + (toggle.isOn ? "x" : " ") + "] " + t.name);
                if (text != null && !string.IsNullOrEmpty(text.text))
                    Console.WriteLine("  " + t.name + ": " + text.text.Replace("\n", " "));
            }
        }
        PlayScene scene = Scene();
        // The grid and the wheel print only while a PlayScene is current and a MainPanel is open.
        if (scene == null || !Panels().Any(p => p is MainPanel))
            return;
        List<Transform> cells = EngineLoop.SceneRoots.SelectMany(r => Tree(r.transform))
            .Where(t => t.gameObject.activeInHierarchy && t.Find("LetterSprite") != null).ToList();
        if (cells.Count > 0)
        {
            // Columns are the distinct x positions rounded to 2 decimals, in ascending order, and
            // rows group cells by rounded y, top first; each row fills a space-padded array, so a
            // gap stays blank and a hidden letter shows as an underscore.
            List<float> xs = cells.Select(c => (float)Math.Round(c.position.x, 2)).Distinct().OrderBy(x => x).ToList();
            Console.WriteLine("grid:");
            foreach (var row in cells.GroupBy(c => Math.Round(c.position.y, 2)).OrderByDescending(g => g.Key))
            {
                char[] line = new string(' ', xs.Count).ToCharArray();
                foreach (Transform c in row)
                {
                    Transform letter = c.Find("LetterSprite");
                    SpriteRenderer sr = letter.GetComponent<SpriteRenderer>();
                    line[xs.IndexOf((float)Math.Round(c.position.x, 2))] = letter.gameObject.activeSelf && sr.sprite != null
                        ? sr.sprite.name[sr.sprite.name.Length - 1] : '_';
                }
                Console.WriteLine("  " + string.Join(" ", line));
            }
        }
        List<GameObject> tiles = Tiles();
        if (tiles.Count > 0)
        {
            StringBuilder wheel = new StringBuilder("wheel:");
            // Tiles are listed top to bottom, then left to right within a row.
            foreach (GameObject tile in tiles.OrderByDescending(t => Math.Round(t.transform.position.y, 2)).ThenBy(t => t.transform.position.x))
                wheel.Append(' ').Append(tile.name[tile.name.Length - 1]);
            Console.WriteLine(wheel.ToString());
        }
    }
}
