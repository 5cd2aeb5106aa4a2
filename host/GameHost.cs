// The host: plays the engine's part and nothing more. It builds the three scenes as the engine's
// scene files would (objects, the names the scripts look up, inspector values; the art is blank),
// runs frames of 1/60 s only when told, and takes typed commands, in GUI coordinates.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class GameHost
{
    readonly TextWriter output;

    /// <summary>
    /// The order matters: Reset empties the scene and clock first, and BuildScene must be hooked
    /// before LoadLevel, which builds the Splash scene at once. Setting PlayerPrefs.path reads the
    /// saved values before any script of that scene gets to run.
    /// </summary>
    public GameHost(TextWriter output, string prefsPath)
    {
        this.output = output;
        Engine.Reset();
        Engine.Output = output;
        Engine.BuildScene = Build;
        PlayerPrefs.path = prefsPath;
        Engine.LoadLevel("Splash");
    }

    /// <summary>Runs every command of the input, then saves PlayerPrefs as the engine does on quitting.</summary>
    public void Run(TextReader input)
    {
        string line;
        // The loop stops at the end of input or at quit. Either way, Save runs afterwards.
        while ((line = input.ReadLine()) != null && Execute(line))
        {
        }
        PlayerPrefs.Save();
    }

    /// <summary>Runs one command; false for quit.</summary>
    public bool Execute(string line)
    {
        // An empty or all-space line gives no words, so FirstOrDefault is null and the command
        // does nothing.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Numbers are read with the invariant culture, so "0.5" means a half in any locale. A
        // missing word gives the default instead.
        float Arg(int i, float otherwise = 0) => w.Length > i ? float.Parse(w[i], System.Globalization.CultureInfo.InvariantCulture) : otherwise;
        switch (w.FirstOrDefault())
        {
            case null:
                break;
            case "quit":
                return false;
            case "wait":
                // "wait" alone runs one frame. "wait 60" runs sixty frames with no input, one
                // second of game time.
                Frames((int)Arg(1, 1), _ => { });
                break;
            case "mouse":
                // The pointer is not cleared after a frame, so it stays where this puts it.
                Pointer(Arg(1), Arg(2));
                Engine.Frame();
                break;
            case "point":
                // This uses the first active object with a camera, and the world point (x, 0.5,
                // z).
                Camera camera = Engine.Objects.Select(g => g.GetComponent<Camera>()).First(c => c != null);
                Vector3 p = camera.WorldToScreenPoint(new Vector3(Arg(1), 0.5f, Arg(2)));
                // The screen y is flipped into GUI coordinates for printing: a screen y of 600
                // prints as 120 on the 720-pixel screen.
                output.WriteLine($"pointer at {Math.Round(p.x)},{Math.Round(Screen.height - p.y)}");
                Input.mousePosition = new Vector3(p.x, p.y, 0);
                Engine.Frame();
                break;
            case "click":
            case "press":
                // The pointer moves only when both x and y are given. "click" and "press" behave
                // alike.
                if (w.Length > 2)
                    Pointer(Arg(1), Arg(2));
                int n = (int)Arg(3, 1);
                // The button is held every frame, down only on the first and up only on the last.
                // For n = 3, frame 0 is down and frame 2 is up, and the GUI click event comes with
                // that up frame. For n = 1, down and up share one frame.
                Frames(n, i => Input.SetMouseButton(0, true, i == 0, i == n - 1));
                break;
            case "key":
                KeyCode key = Enum.Parse<KeyCode>(w[1], true);
                // The key is set again before each frame because input is cleared after every
                // frame.
                Frames((int)Arg(2, 1), _ => Input.SetKey(key));
                break;
            case "scroll":
                Input.SetAxis("Mouse ScrollWheel", Arg(1));
                Engine.Frame();
                break;
            case "turn":
                // The right button is held, with no down or up, while the horizontal axis is set
                // for one frame.
                Input.SetMouseButton(1, true, false, false);
                Input.SetAxis("Mouse X", Arg(1));
                Engine.Frame();
                break;
            case "screen":
                // These are the controls from the last frame's paint pass.
                foreach (DrawnControl c in GUI.Drawn)
                    output.WriteLine(Describe(c));
                break;
            case "objects":
                // Objects tagged Chao, the tag given to the Floor model, are left out of the
                // listing.
                foreach (GameObject g in Engine.Objects.Where(g => g.tag != "Chao"))
                    output.WriteLine(Describe(g));
                break;
            default:
                output.WriteLine("unknown command: " + line);
                break;
        }
        return true;
    }

    /// <summary>
    /// Input is set before each frame because the frame clears it at its end.
    /// </summary>
    void Frames(int count, Action<int> input)
    {
        for (int i = 0; i < count; i++)
        {
            input(i);
            Engine.Frame();
        }
    }

    /// <summary>
    /// GUI y grows downward, and screen y grows upward: GUI y 100 becomes screen y 620.
    /// </summary>
    static void Pointer(float x, float y) => Input.mousePosition = new Vector3(x, Screen.height - y, 0);

    static string Describe(DrawnControl c)
    {
        string s = $"{c.kind} {c.rect}";
        if (!string.IsNullOrEmpty(c.text)) s += $" \"{c.text.Replace("\n", "\\n")}\"";
        if (c.image != null) s += " image=" + c.image;
        if (!string.IsNullOrEmpty(c.tooltip)) s += $" tip=\"{c.tooltip}\"";
        if (c.style != null) s += " style=" + c.style;
        if (c.on.HasValue) s += c.on.Value ? " on" : " off";
        // The selected cell is starred. Cells A, B, C with 1 selected print as [A|B*|C].
        if (c.cells != null) s += " [" + string.Join("|", c.cells.Select((t, i) => i == c.selected ? t + "*" : t)) + "]";
        if (c.kind == "DrawTexture") s += $" alpha={c.alpha:0.00}";
        return s;
    }

    static string Describe(GameObject g)
    {
        string s = $"{g.name} at {g.transform.position} heading {g.transform.eulerAngles.y:0.#}";
        // This reads sharedMaterial because reading material would give the renderer its own copy.
        if (g.renderer?.sharedMaterial != null) s += " material=" + g.renderer.sharedMaterial.name;
        if (g.GetComponent<Camera>() is Camera c) s += $" size={c.orthographicSize:0.##}";
        if (g.GetComponent<Light>() is Light l) s += $" shadows={l.shadows} anti-aliasing={QualitySettings.antiAliasing}";
        return s;
    }

    /// <summary>
    /// A scene name other than these three builds nothing.
    /// </summary>
    void Build(string scene)
    {
        if (scene == "Splash")
            Script<Inicio>(new GameObject("Splash"));
        if (scene == "Menu")
        {
            var menu = Script<cameraLixoScript>(Camera(new GameObject("Main Camera")));
            menu._somPref = Script<soltadorSom>(new GameObject("Sonzeira")).transform;
            menu._fileSelec = Script<escolhaFile>(new GameObject("fileSelection")).transform;
        }
        if (scene == "Game")
        {
            var game = Script<mainGame>(new GameObject("mainGameObject"));
            // Models are prefabs outside the scene. Their scripts do not run; mainGame holds them
            // only as sources for copies.
            game.Floor_clone = Model("Floor", "Chao", true).transform;
            game.Moneda_clone = Pickup("Moneda");
            game.Raio_clone = Pickup("Raio");
            game.Comida_clone = Pickup("Comida");
            game.Tijolo_clone = Pickup("Tijolo");
            // The citizen prefab carries the personagem model as its child.
            GameObject citizen = Model("Habitante", "Untagged", false);
            Script<HabitanteScript>(citizen);
            Model("personagem", "Untagged", false).transform.parent = citizen.transform;
            game.Habitante_clone = citizen.transform;
            game.Fumaca_clone = Particles("Fumaca");
            game.Estrela_clone = Particles("Estrela");
            game._luz = new GameObject("Directional Light").AddComponent<Light>();
            game._luz.transform.rotation = Quaternion.Euler(50, 330, 0);
            var pivot = new GameObject("pai");
            // The camera hangs under the "pai" pivot, which cameraScript is given to move.
            GameObject view = Camera(new GameObject("Main Camera"));
            view.transform.parent = pivot.transform;
            var control = Script<cameraScript>(view);
            control.pai = pivot.transform;
            control.selecionador_clone = Model("Selecionador", "Untagged", false).transform;
        }
    }

    static GameObject Camera(GameObject g)
    {
        g.AddComponent<Camera>();
        return g;
    }

    /// <summary>A blank model held as an asset, with a collider where the scripts need one.</summary>
    static GameObject Model(string name, string tag, bool collider)
    {
        // Engine.Prefab keeps the object out of the scene. Only objects with a collider can be hit
        // by Physics.Raycast, so only the floor and pickups get one.
        GameObject g = Engine.Prefab(name);
        g.tag = tag;
        g.AddComponent<Renderer>();
        if (collider)
            g.AddComponent<Collider>();
        return g;
    }

    static Transform Pickup(string name)
    {
        // A pickup is tagged with its own name.
        GameObject g = Model(name, name, true);
        Script<MonedaScript>(g);
        return g.transform;
    }

    static ParticleSystem Particles(string name)
    {
        GameObject g = Model(name, "Untagged", false);
        Script<ParticulaScript>(g);
        return g.AddComponent<ParticleSystem>();
    }

    /// <summary>Adds the script with its inspector values: each texture, clip, skin and material
    /// slot gets a blank named after the slot.</summary>
    static T Script<T>(GameObject g) where T : MonoBehaviour, new()
    {
        T script = g.AddComponent<T>();
        // Only public fields still null are filled. Fields that already hold a value keep it.
        foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.GetValue(script) == null))
        {
            if (f.FieldType == typeof(Material))
                f.SetValue(script, new Material(f.Name));
            else if (f.FieldType == typeof(Texture) || f.FieldType == typeof(AudioClip) || f.FieldType == typeof(GUISkin))
            {
                // The blank has the field's type and is named after the field, so a Texture field
                // named x holds a texture named x.
                var blank = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
                blank.name = f.Name;
                f.SetValue(script, blank);
            }
        }
        return script;
    }
}
