// Plays the engine's part: builds the scene the editor would hold, sends the engine's messages
// and turns input lines into mouse and drag events.
using System.Reflection;
using Cinemachine;
using RPG_Fight_Test.Assets.Scripts.Creatures;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Keeps the scene's handles in static fields that load fills and run reads, so load must be called
/// once before any call to run.
/// </summary>
public class Example
{
    public static GridManager gridManager;
    public static Skeleton creature;
    static Button button;
    /// <summary>
    /// Objects that have already had Start, so that each object gets Start only once, however many
    /// frames pass.
    /// </summary>
    static HashSet<GameObject> started = new();

    public static void Main(string[] args)
    {
        // The first two arguments are the grid's width and height. After the tile listing, each
        // input line gets one report line.
        Console.WriteLine(load(int.Parse(args[0]), int.Parse(args[1])));
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(run(line));
    }

    // Fills a private [SerializeField] field, as the engine does when it loads a scene.
    static void set(object o, string field, object value)
    {
        // An unknown field name makes GetField return null, and the call then throws a
        // NullReferenceException.
        o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
    }

    public static string load(int width, int height)
    {
        new GameObject("Main Camera", typeof(Camera), typeof(CinemachineBrain)).transform.position = new Vector3(0, 0, -10);
        new GameObject("Virtual Camera", typeof(CinemachineVirtualCamera));
        var container = new GameObject("Grid", typeof(CinemachineTargetGroup));
        var assets = new GameObject("Assets");
        // Inactive, so the tile and skeleton templates under it get no Awake, Start or Update and
        // are not found by FindObjectsOfType, yet they can still be copied.
        assets.SetActive(false);
        var tile = new GameObject("Tile", typeof(RectTransform), typeof(SpriteRenderer), typeof(Collider2D), typeof(Tile));
        tile.tag = "Tile";
        tile.transform.SetParent(assets.transform);
        tile.GetComponent<RectTransform>().sizeDelta = new Vector2(1, 1);
        var hilight = new GameObject("Hilight");
        hilight.transform.SetParent(tile.transform);
        // The highlight starts hidden; run reports a tile as lit while this child is active.
        hilight.SetActive(false);
        var script = tile.GetComponent<Tile>();
        set(script, "baseColor", new Color(.9f, .9f, .9f));
        set(script, "offsetColor", new Color(.3f, .3f, .3f));
        set(script, "hilight", hilight);
        var skeleton = new GameObject("Skeleton", typeof(SpriteRenderer), typeof(NewSkeletonSpriteScript));
        skeleton.transform.SetParent(assets.transform);

        var manager = new GameObject("Game Manager", typeof(GridManager), typeof(GameManagerScript));
        gridManager = manager.GetComponent<GridManager>();
        set(gridManager, "witdth", width);
        set(gridManager, "height", height);
        set(gridManager, "tilePrefab", script);
        set(gridManager, "gridContainer", container);
        set(manager.GetComponent<GameManagerScript>(), "gridManager", gridManager);
        var spawner = new GameObject("Spawner", typeof(Button), typeof(GenerateSkeletonScript));
        button = spawner.GetComponent<Button>();
        set(spawner.GetComponent<GenerateSkeletonScript>(), "skeletonPrefab", skeleton);
        // The draggable creature lies outside Assets and starts at 2 by 2, so a size change during
        // a drag shows in the report.
        var c = new GameObject("Creature", typeof(RectTransform), typeof(CanvasGroup), typeof(Skeleton));
        c.GetComponent<RectTransform>().sizeDelta = new Vector2(2, 2);
        creature = c.GetComponent<Skeleton>();

        // ToList takes a snapshot, so objects added while Awake runs don't change this loop; they
        // still get Start in startFrame.
        foreach (var g in GameObject.scene.Where(g => g.activeInHierarchy).ToList())
            g.SendMessage("Awake");
        startFrame();
        // One line per active tile, giving its name, position, colour and parent. A 4 by 3 grid
        // gives 12 lines.
        return string.Join("\n", Object.FindObjectsOfType<Tile>().Select(t => $"{t.name} at {t.transform.position} {t.GetComponent<SpriteRenderer>().color} in {t.transform.parent.name}"));
    }

    // Starts a frame: Start once to each object new to the scene; gives the objects to update.
    static List<GameObject> startFrame()
    {
        // Objects made after this point in the frame get Start and Update only from the next frame
        // on.
        var active = GameObject.scene.Where(g => g.activeInHierarchy).ToList();
        foreach (var g in active)
            if (started.Add(g))
                g.SendMessage("Start");
        return active;
    }

    /// <summary>
    /// Expects a command word first and x and y as the last two words. For "up 0 3 0" the button is
    /// 0 and the point is 3, 0.
    /// </summary>
    public static string run(string line)
    {
        var active = startFrame();
        var words = line.Split(' ');
        float x = float.Parse(words[^2]), y = float.Parse(words[^1]);
        // Rounds to the nearest whole grid position, so 2.4, 0.6 finds tile 2, 1; MathF.Round
        // sends halves to the even neighbour.
        var tile = gridManager.getTileAtPosition(new Vector2(MathF.Round(x), MathF.Round(y)));
        var data = new PointerEventData { pointerDrag = creature.gameObject };
        // The missing-tile note is given only for commands that act on a tile.
        var said = tile == null && words[0] is "enter" or "exit" or "up" or "drop" ? $"no tile at {x} {y}; " : "";
        // For these commands x and y also act as screen coordinates. "move" has no case below and
        // works only through the Updates that read this position.
        if (words[0] is "click" or "move" or "drag" or "drop")
            Input.mousePosition = new Vector3(x, y);
        switch (words[0])
        {
            case "enter": tile?.gameObject.SendMessage("OnMouseEnter"); break;
            case "exit": tile?.gameObject.SendMessage("OnMouseExit"); break;
            case "up":
                // GetMouseButtonUp answers true for this button until the reset that follows the
                // Update pass.
                Input.releasedButton = int.Parse(words[1]);
                tile?.gameObject.SendMessage("OnMouseOver");
                break;
            case "click": button.onClick.Invoke(); break;
            case "drag":
                creature.OnBeginDrag(data);
                creature.OnDrag(data);
                break;
            // The drop reaches the tile before the drag ends, which is the same order Unity's
            // event system uses.
            case "drop":
                tile?.OnDrop(data);
                creature.OnEndDrag(data);
                break;
        }
        active.ForEach(g => g.SendMessage("Update"));
        Input.releasedButton = -1;

        // FindObjectsOfType finds only active Hilight objects, so this names the tiles that are
        // currently highlighted.
        var lit = Object.FindObjectsOfType<Transform>().Where(t => t.name == "Hilight").Select(t => t.parent.name);
        var skeletons = Object.FindObjectsOfType<NewSkeletonSpriteScript>().Select(s => s.transform.position);
        var rect = creature.GetComponent<RectTransform>();
        var group = creature.GetComponent<CanvasGroup>();
        return $"{said}follows {GameManagerScript.getInstance().getActiveCamera().Follow?.name}; lit [{string.Join("; ", lit)}]; skeletons [{string.Join("; ", skeletons)}]; "
            + $"creature at {rect.position} size {rect.sizeDelta} alpha {group.alpha} blocksRaycasts {group.blocksRaycasts}";
    }
}
