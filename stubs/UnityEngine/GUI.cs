// Stands in for the Unity engine's immediate-mode GUI: not the engine, only the members that the
// game's scripts call. Nothing is painted: each drawn control is recorded so that the host can show
// the frame as text. Rects are in GUI coordinates (origin top-left).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GUIContent
    {
        public string text = string.Empty;
        public Texture image;
        public string tooltip = string.Empty;

        public static GUIContent none => new GUIContent();

        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
        public GUIContent(Texture image) { this.image = image; }
        public GUIContent(Texture image, string tooltip) { this.image = image; this.tooltip = tooltip; }
        public GUIContent(string text, Texture image, string tooltip) { this.text = text; this.image = image; this.tooltip = tooltip; }
    }

    /// <summary>One control as it was drawn: kind, rect, content, style, toggle or grid value, grid
    /// cells and, for a texture, the GUI colour's alpha.</summary>
    public class DrawnControl
    {
        public string kind, style, text, image, tooltip;
        public Rect rect;
        public string[] cells;
        public int selected = -1;
        public bool? on;
        public float alpha = 1f;
    }

    /// <summary>
    /// As in the engine, OnGUI is called once for a click's event, when the frame has one (there the
    /// click goes to the first Button, Toggle or SelectionGrid whose rect holds it), and once more to
    /// paint, which is what is recorded; RepeatButton is true in that pass while the button is held
    /// inside it.
    /// </summary>
    public static class GUI
    {
        public static GUISkin skin;
        public static Color color = Color.white;
        public static string tooltip = string.Empty;

        /// <summary>What OnGUI drew in the last frame.</summary>
        public static List<DrawnControl> Drawn { get; private set; } = new List<DrawnControl>();

        static bool painting, clickPending;

        static float MouseX => Input.mousePosition.x;
        static float MouseY => Screen.height - Input.mousePosition.y;

        internal static void Frame(List<MonoBehaviour> painters)
        {
            if (Input.GetMouseButtonUp(0))
            {
                painting = false;
                clickPending = true;
                Pass(painters);
            }
            painting = true;
            clickPending = false;
            Drawn = new List<DrawnControl>();
            Pass(painters);
        }

        static void Pass(List<MonoBehaviour> painters)
        {
            color = Color.white;
            foreach (MonoBehaviour b in painters)
                if (Engine.Runs(b))
                {
                    tooltip = string.Empty;
                    Engine.Call(b, "OnGUI");
                }
        }

        static DrawnControl Draw(string kind, Rect rect, GUIContent content, string style = null)
        {
            if (rect.Contains(MouseX, MouseY) && !string.IsNullOrEmpty(content?.tooltip))
                tooltip = content.tooltip;
            var c = new DrawnControl { kind = kind, rect = rect, style = style, text = content?.text, image = content?.image?.name, tooltip = content?.tooltip };
            if (painting)
                Drawn.Add(c);
            return c;
        }

        /// <summary>True once, for the first control whose rect holds this frame's click.</summary>
        static bool Clicked(Rect rect)
        {
            if (!clickPending || !rect.Contains(MouseX, MouseY))
                return false;
            clickPending = false;
            return true;
        }

        public static void DrawTexture(Rect position, Texture image) =>
            Draw("DrawTexture", position, new GUIContent(image)).alpha = color.a;

        public static void Label(Rect position, string text) => Draw("Label", position, new GUIContent(text));
        public static void Label(Rect position, string text, string style) => Draw("Label", position, new GUIContent(text), style);
        public static void Label(Rect position, GUIContent content) => Draw("Label", position, content);
        public static void Label(Rect position, GUIContent content, string style) => Draw("Label", position, content, style);

        public static void Box(Rect position, string text) => Draw("Box", position, new GUIContent(text));
        public static void Box(Rect position, string text, string style) => Draw("Box", position, new GUIContent(text), style);
        public static void Box(Rect position, Texture image, string style) => Draw("Box", position, new GUIContent(image), style);
        public static void Box(Rect position, GUIContent content) => Draw("Box", position, content);
        public static void Box(Rect position, GUIContent content, string style) => Draw("Box", position, content, style);

        public static bool Button(Rect position, string text) => Button(position, new GUIContent(text), null);
        public static bool Button(Rect position, Texture image) => Button(position, new GUIContent(image), null);
        public static bool Button(Rect position, GUIContent content, string style)
        {
            Draw("Button", position, content, style);
            return Clicked(position);
        }

        public static bool RepeatButton(Rect position, GUIContent content)
        {
            Draw("RepeatButton", position, content);
            return painting && Input.GetMouseButton(0) && position.Contains(MouseX, MouseY);
        }

        public static bool Toggle(Rect position, bool value, string text)
        {
            Draw("Toggle", position, new GUIContent(text)).on = value;
            return Clicked(position) ? !value : value;
        }

        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) =>
            SelectionGrid(position, selected, texts.Select(t => new GUIContent(t)).ToArray(), xCount);

        /// <summary>Cells are laid out xCount to a row; a click gives the cell hit.</summary>
        public static int SelectionGrid(Rect position, int selected, GUIContent[] contents, int xCount)
        {
            int rows = (contents.Length + xCount - 1) / xCount;
            float w = position.width / xCount, h = position.height / rows;
            Rect Cell(int i) => new Rect(position.x + i % xCount * w, position.y + i / xCount * h, w, h);
            DrawnControl grid = Draw("SelectionGrid", position, null);
            grid.selected = selected;
            grid.cells = contents.Select(c => !string.IsNullOrEmpty(c.text) ? c.text : !string.IsNullOrEmpty(c.tooltip) ? c.tooltip : c.image?.name).ToArray();
            for (int i = 0; i < contents.Length; i++)
                if (Cell(i).Contains(MouseX, MouseY) && !string.IsNullOrEmpty(contents[i].tooltip))
                    tooltip = contents[i].tooltip;
            if (Clicked(position))
                for (int i = 0; i < contents.Length; i++)
                    if (Cell(i).Contains(MouseX, MouseY))
                        return i;
            return selected;
        }
    }
}
