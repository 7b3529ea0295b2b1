// Plays the engine's part for a player: runs the frames and turns typed commands into that frame's
// input, button clicks and field values (the commands are listed in the README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using App.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public class GameHost
{
    /// <summary>
    /// Parsing and formatting use the invariant culture so that "0.5" means one half and prints
    /// with a dot, whatever the machine's locale, in Number, Convert and Show alike.
    /// </summary>
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
    // What show and map print, after the folded log lines.
    readonly StringBuilder report = new StringBuilder();

    // What the first frame, at the main menu, logged.
    public string Output { get; }

    /// <summary>
    /// Resets the static state a host shares with anything created before it: the data path, the
    /// quit flag, a save left in SaveDataHolder and the engine's recorded exceptions. SceneBuilder
    /// has to be installed before LoadScene, because the load builds the scene through it.
    /// Scenes.Build turns the StringTable.bkd() name into the main menu.
    /// </summary>
    public GameHost(string dataDir)
    {
        // SaveManager builds every save path from persistentDataPath, so all files a session
        // writes or lists stay under dataDir.
        Application.persistentDataPath = dataDir;
        Application.quitRequested = false;
        SaveDataHolder.loadedGameData = null;
        Engine.Exceptions.Clear();
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadScene(StringTable.bkd());
        // Output is only what that single Engine.Frame call logged, already folded by Capture.
        Output = Capture(Engine.Frame);
    }

    /// <summary>
    /// Words are split on spaces with empties dropped, so runs of spaces collapse: "press  New
    /// Game" gives the label "New Game". A blank line returns "" and runs no frame.
    /// </summary>
    public string Run(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        // Cleared first so show or map text from the previous command is not printed again.
        report.Clear();
        try
        {
            // Logged lines come first and report text after them, because report is read only once
            // Capture has returned.
            return Capture(() => Do(words[0], words.Skip(1).ToArray())) + report;
        }
        catch (Exception e)
        {
            // Any exception aborts the whole command, including a missing argument, a failed parse
            // or an unknown name. The lines it had logged are dropped with it, since Capture never
            // reaches its folding step.
            return "? " + e.Message + "\n";
        }
    }

    // The scene's component of that type, active or not.
    public T Get<T>()
    {
        // Searches every scene object, inactive ones included, and returns the first match in
        // SceneObjects order, or null when there is none.
        return Engine.SceneObjects.SelectMany(g => g.GetComponents<T>()).FirstOrDefault();
    }

    /// <summary>
    /// Each command that injects input runs exactly one Engine.Frame afterwards. click and drag run
    /// their frames inside MouseFrame and DragAcross, frames runs as many as asked, and show and
    /// map run none, so they read the state the last frame left.
    /// </summary>
    void Do(string command, string[] args)
    {
        switch (command)
        {
            case "call":
                // The first argument names the target as "TypeName.MethodName"; the rest are that
                // method's arguments.
                Call(args[0], args.Skip(1).ToArray());
                Engine.Frame();
                break;
            case "press":
                string label = string.Join(" ", args);
                // Looks at active objects only, and compares the first child Text of each Button
                // with the label exactly, case included; the first match in scene order wins.
                Button button = Active().Select(g => g.GetComponent<Button>())
                    .FirstOrDefault(b => b != null && b.GetComponentInChildren<Text>()?.text == label)
                    ?? throw new ArgumentException("no button shows " + label);
                // Set before the click so that a script reading pointerOverUI during this click
                // sees the pointer on the UI.
                EventSystem.current.pointerOverUI = true;
                Handler(button.onClick.Invoke);
                Engine.Frame();
                break;
            case "set":
                SetValue(Named(args[0]), string.Join(" ", args.Skip(1)));
                Engine.Frame();
                break;
            case "key":
                // The key name is matched case-insensitively, so "escape" and "Escape" give the
                // same KeyCode.
                Input.PressKey(Enum.Parse<KeyCode>(args[0], true));
                Engine.Frame();
                break;
            case "axis":
                // The last word is the value and the words before it form the axis name: "axis
                // Mouse ScrollWheel 0.5" sets "Mouse ScrollWheel" to 0.5.
                Input.SetAxis(string.Join(" ", args.Take(args.Length - 1)), Number(args[^1]));
                Engine.Frame();
                break;
            case "click":
                // Arguments are the mouse button, then the cell's x and y; the button is held at
                // that cell's screen point for one frame.
                MouseFrame(int.Parse(args[0]), CellPoint(int.Parse(args[1]), int.Parse(args[2])), true);
                break;
            case "drag":
                // A numeric first argument means a mouse drag over map cells. Anything else is
                // taken as an object name, and the four numbers become coordinates inside its
                // rect.
                if (int.TryParse(args[0], out int mouseButton)) Drag(mouseButton, int.Parse(args[1]), int.Parse(args[2]), int.Parse(args[3]), int.Parse(args[4]));
                else DragAcross(Named(args[0]), Number(args[1]), Number(args[2]), Number(args[3]), Number(args[4]));
                break;
            case "point":
                Point(Named(args[0]), Number(args[1]), Number(args[2]));
                Engine.Frame();
                break;
            case "frames":
                // A count of zero or less runs no frame.
                for (int i = int.Parse(args[0]); i > 0; i--) Engine.Frame();
                break;
            case "show":
                Show();
                break;
            case "map":
                Map();
                break;
            default:
                throw new ArgumentException("unknown command " + command);
        }
    }

    /// <summary>
    /// Picks the first component, active or not, whose type's short name matches. It then takes the
    /// first public method with that name and exactly as many parameters as arguments given. A
    /// target without a dot fails on parts[1] and comes back as a "? " line.
    /// </summary>
    void Call(string target, string[] args)
    {
        string[] parts = target.Split('.');
        object component = Engine.SceneObjects.SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == parts[0])
            ?? throw new ArgumentException("no " + parts[0] + " in this scene");
        MethodInfo method = component.GetType().GetMethods().FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == args.Length)
            ?? throw new ArgumentException("no " + target + " taking " + args.Length + " arguments");
        // A conversion failure throws here, before the method runs, so the game state is
        // untouched.
        object[] values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
        Handler(() =>
        {
            object result = method.Invoke(component, values);
            // Only int, float, bool and string results are echoed; a void method returns null and
            // prints nothing.
            if (result is int || result is float || result is bool || result is string) Console.WriteLine("= " + result);
        });
    }

    /// <summary>
    /// Converts by parameter type: "#ff8000" to a Color, "3,4" to Vector3Int(3, 4, 0), and anything
    /// else through ChangeType, so "1.5" becomes a float.
    /// </summary>
    static object Convert(string text, Type type)
    {
        if (type == typeof(Color)) return Colour(text);
        if (type == typeof(Vector3Int))
        {
            int[] xy = text.Split(',').Select(int.Parse).ToArray();
            return new Vector3Int(xy[0], xy[1], 0);
        }
        return System.Convert.ChangeType(text, type, Invariant);
    }

    static Color Colour(string hex)
    {
        // ">>" binds tighter than "&". For "#FF8000", rgb is 0xFF8000: red is 255 → 1, green is
        // 128 → about 0.502, blue is 0. The three-argument Color leaves alpha at 1.
        int rgb = int.Parse(hex.TrimStart('#'), NumberStyles.HexNumber);
        return new Color((rgb >> 16 & 255) / 255f, (rgb >> 8 & 255) / 255f, (rgb & 255) / 255f);
    }

    static float Number(string text)
    {
        return float.Parse(text, Invariant);
    }

    static IEnumerable<GameObject> Active()
    {
        // ToList snapshots the set, so handlers that switch objects on or off during a command do
        // not disturb a search in progress.
        return Engine.SceneObjects.Where(g => g.activeInHierarchy).ToList();
    }

    static GameObject Named(string name)
    {
        // Matches the exact name among active objects only; children of an inactive parent are
        // skipped because activeInHierarchy is false for them.
        return Active().FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no active object " + name);
    }

    static void SetValue(GameObject target, string value)
    {
        // Checked in this order, so an object carrying more than one of these components only gets
        // its input field or first slider set.
        if (target.GetComponent<TMP_InputField>() is TMP_InputField input) input.text = value;
        else if (target.GetComponent<Slider>() is Slider slider) slider.value = Number(value);
        else if (target.GetComponent<Scrollbar>() is Scrollbar scroll) scroll.value = Number(value);
        else throw new ArgumentException(target.name + " takes no value");
    }

    // The screen point of map cell (x, y) under the camera as it stands.
    Vector3 CellPoint(int x, int y)
    {
        // Uses the camera as it is at the moment of the call, so the same cell maps to a different
        // point after the view pans or zooms.
        Tilemap tilemap = Get<Tilemap>() ?? throw new InvalidOperationException("no map in this scene");
        return Camera.main.WorldToScreenPoint(tilemap.GetCellCenterWorld(new Vector3Int(x, y, 0)));
    }

    // Holds the mouse button at a screen point for one frame.
    static void MouseFrame(int button, Vector3 point, bool pressed)
    {
        Input.mousePosition = point;
        // Drag passes true only on the first frame of a drag and false on every later one.
        Input.HoldMouseButton(button, pressed);
        Engine.Frame();
    }

    // Moves the pointer along the cells' screen points, all taken as the drag starts, as a mouse moves whatever the camera does.
    void Drag(int button, int x1, int y1, int x2, int y2)
    {
        List<Vector3> points = new List<Vector3>();
        // Example: "drag 1 0 0 3 1" gives dx 3 and dy 1, so Along makes 3 steps with t at 0, 1/3,
        // 2/3 and 1. That visits cells (0,0), (1,0), (2,1) and (3,1), one frame each. Math.Round
        // sends a half to the even neighbour.
        Along(x2 - x1, y2 - y1, t => points.Add(CellPoint((int)Math.Round(x1 + (x2 - x1) * t), (int)Math.Round(y1 + (y2 - y1) * t))));
        for (int i = 0; i < points.Count; i++) MouseFrame(button, points[i], i == 0);
    }

    // Drags the pointer across a UI object's rect from (x1, y1) to (x2, y2), one drag event and frame a unit.
    static void DragAcross(GameObject target, float x1, float y1, float x2, float y2)
    {
        Along(x2 - x1, y2 - y1, t =>
        {
            PointerEventData data = PointerAt(target, x1 + (x2 - x1) * t, y1 + (y2 - y1) * t);
            // A missing IDragHandler throws inside Handler, so it is reported and the drag carries
            // on frame by frame.
            Handler(() => target.GetComponent<IDragHandler>().OnDrag(data));
            Engine.Frame();
        });
    }

    // Calls step with t from 0 to 1, one step a unit along the longer side.
    static void Along(float dx, float dy, Action<float> step)
    {
        // Example: dx 2.5 and dy -1 give 3 steps and 4 calls with t at 0, 1/3, 2/3 and 1. A
        // zero-length move makes one call with t at 0.
        int steps = (int)Math.Ceiling(Math.Max(Math.Abs(dx), Math.Abs(dy)));
        for (int i = 0; i <= steps; i++) step(steps == 0 ? 0 : (float)i / steps);
    }

    // A pointer click at (x, y) from the bottom left corner of a UI object's rect.
    static void Point(GameObject target, float x, float y)
    {
        PointerEventData data = PointerAt(target, x, y);
        // As with a drag, a target without an IPointerClickHandler is reported through Handler
        // instead of ending the command.
        Handler(() => target.GetComponent<IPointerClickHandler>().OnPointerClick(data));
    }

    // The pointer over the UI at (x, y) from the bottom left corner of the object's rect.
    static PointerEventData PointerAt(GameObject target, float x, float y)
    {
        // The cast throws outside Handler when the object has no RectTransform, so the command
        // fails. The object's position is treated as the rect's centre: on the 100×100 SV image,
        // (25, 75) lands 25 left and 25 up of centre.
        Vector2 size = ((RectTransform)target.transform).sizeDelta;
        EventSystem.current.pointerOverUI = true;
        return new PointerEventData(EventSystem.current) { position = target.transform.position + new Vector3(x - size.x / 2, y - size.y / 2, 0) };
    }

    // Runs a script's handler; what it throws is logged, as the engine does, and the game goes on.
    static void Handler(Action handler)
    {
        try
        {
            handler();
        }
        catch (Exception e)
        {
            // Reflection wraps exceptions thrown by an invoked method, so the wrapper is unwrapped
            // to report the handler's own exception.
            Engine.Report(e is TargetInvocationException t ? t.InnerException : e);
        }
    }

    /// <summary>
    /// Each active object gets one line for every listed component it has, in scene order. Pixels
    /// differing from the grid's default colour follow, row by row from y = 0.
    /// </summary>
    void Show()
    {
        report.AppendLine("scene: " + SceneManager.GetActiveScene().name);
        if (Camera.main is Camera cam)
        {
            // "0.##" keeps at most two decimals and drops trailing zeros, so 50 prints as "50" and
            // 2.5 as "2.5".
            report.AppendLine(string.Format(Invariant, "camera: position ({0:0.##}, {1:0.##}) size {2:0.##}", cam.transform.position.x, cam.transform.position.y, cam.orthographicSize));
        }
        foreach (GameObject g in Active())
        {
            if (g.GetComponent<Text>() is Text text) report.AppendLine(g.name + ": " + text.text);
            if (g.GetComponent<TMP_Text>() is TMP_Text tmp) report.AppendLine(g.name + ": " + tmp.text);
            if (g.GetComponent<TMP_InputField>() is TMP_InputField input) report.AppendLine(g.name + " [input]: " + input.text);
            if (g.GetComponent<Slider>() is Slider slider) report.AppendLine(g.name + " [slider]: " + slider.value.ToString(Invariant));
            if (g.GetComponent<Image>() is Image image) report.AppendLine(g.name + " [image]: " + image.color + " fill " + image.fillAmount.ToString("0.##", Invariant));
        }
        // Runs only when a PixelGrid exists and its SpriteRenderer holds a sprite.
        if (Get<PixelGrid>() is PixelGrid grid && grid.GetComponent<SpriteRenderer>()?.sprite is Sprite sprite)
        {
            for (int y = 0; y < grid.height; y++)
            {
                for (int x = 0; x < grid.width; x++)
                {
                    Color pixel = sprite.texture.GetPixel(x, y);
                    if (pixel != grid.defaultColor) report.AppendLine($"PixelGrid ({x}, {y}): {pixel}");
                }
            }
        }
    }

    /// <summary>
    /// Prints one character per cell from the top row (max.y - 1) down to min.y, so north is up. A
    /// cell's colour is matched exactly against the legend and the first match wins. A colour with
    /// no entry prints as '?'.
    /// </summary>
    void Map()
    {
        Tilemap tilemap = Get<Tilemap>() ?? throw new InvalidOperationException("no map in this scene");
        MapController tiles = Get<MapController>();
        var legend = new List<(char symbol, Color color, string name)>
        {
            ('.', Color.white, "white land"), (':', Color.gray, "gray land"), ('#', Color.black, "black land"),
            ('^', tiles.mountColor.GetComponent<SpriteRenderer>().color, "mountains"), ('+', Color.cyan, "protected")
        };
        // Index 0 is skipped; in the built scene that entry is white "Unclaimed", the same colour
        // as white land.
        for (int i = 1; i < tiles.kingdomColors.Count; i++)
        {
            // Inserting at i - 1 keeps kingdoms in order ahead of the five fixed entries, so a
            // kingdom sharing a land colour wins the match. Kingdom 1 is 'A', kingdom 26 is 'Z',
            // and kingdom 27 wraps back to 'A'.
            legend.Insert(i - 1, ((char)('A' + (i - 1) % 26), tiles.kingdomColors[i], tiles.kingdomNames[i]));
        }
        var seen = new HashSet<char>();
        BoundsInt bounds = tilemap.cellBounds;
        for (int y = bounds.max.y - 1; y >= bounds.min.y; y--)
        {
            var row = new StringBuilder();
            for (int x = bounds.min.x; x < bounds.max.x; x++)
            {
                Color c = tilemap.GetColor(new Vector3Int(x, y, 0));
                char symbol = legend.FirstOrDefault(l => l.color == c).symbol;
                // An unmatched cell yields the default tuple, whose symbol is '\0'.
                row.Append(symbol == default ? '?' : symbol);
                seen.Add(symbol);
            }
            report.AppendLine(row.ToString());
        }
        // The legend lists only symbols that actually appear, in legend order, so kingdoms come
        // first.
        foreach (var l in legend.Where(l => seen.Contains(l.symbol))) report.AppendLine(l.symbol + " " + l.name);
    }

    // Runs the action and returns what it logged, consecutive repeats folded into one line.
    static string Capture(Action action)
    {
        // The finally block puts Console.Out back even when the action throws; the exception then
        // propagates and the captured text is discarded.
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        var folded = new StringBuilder();
        // Blank lines are dropped. Repeats are compared before '\r' is trimmed, which is
        // consistent because every line of a run ends the same way.
        string[] lines = log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < lines.Length;)
        {
            int n = 1;
            while (i + n < lines.Length && lines[i + n] == lines[i]) n++;
            // Example: the lines "a", "a", "b" become "a (x2)" then "b".
            folded.Append(lines[i].TrimEnd('\r')).Append(n > 1 ? " (x" + n + ")" : "").Append('\n');
            i += n;
        }
        return folded.ToString();
    }
}
