// Stands in for Unity's immediate-mode GUI: nothing is drawn; each element of the frame is recorded for the host.
namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft,
		UpperRight,
		MiddleCenter
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public TextAnchor alignment;
		public RectOffset border = new RectOffset();
		public RectOffset padding = new RectOffset();
	}

	// An element drawn in the last frame: its screen rect, its text or texture name, and whether GUI.enabled was off.
	public class GUIDrawn
	{
		public string kind;
		public Rect rect;
		public string text;
		public bool disabled;

		public override string ToString() => $"{kind} {MathF.Round(rect.x) + 0f} {MathF.Round(rect.y) + 0f} {MathF.Round(rect.width)} {MathF.Round(rect.height)} {text?.Replace("\n", "\\n")}{(disabled ? " disabled" : "")}";
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			GUI.matrix = Matrix4x4.TRS(pivotPoint, Quaternion.Euler(0, 0, angle), Vector3.one) * Matrix4x4.TRS(-(Vector3)pivotPoint, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		public static bool enabled = true;
		static Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset;

		public static void BeginGroup(Rect position)
		{
			groups.Push(offset);
			offset += new Vector2(position.x, position.y);
		}

		public static void EndGroup()
		{
			offset = groups.Pop();
		}

		public static void Label(Rect position, string text, GUIStyle style) => Draw("Label", position, text == "" ? style.normal.background?.name : text);
		public static void Box(Rect position, string text, GUIStyle style) => Draw("Box", position, text == "" ? style.normal.background?.name : text);
		public static void DrawTexture(Rect position, Texture image) => Draw("DrawTexture", position, image?.name);
		/// <summary>
		/// Unity's two-argument Button uses the skin's button style. Here the style is null, so an
		/// empty text records a null name.
		/// </summary>
		public static bool Button(Rect position, string text) => Button(position, text, null);

		// True in the frame in which the pointer is released inside the button.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect r = Draw("Button", position, text == "" ? style?.normal.background?.name : text);
			return enabled && Input.GetMouseButtonUp(0) && r.Contains(Input.position);
		}

		static Rect Draw(string kind, Rect position, string text)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector2(position.x, position.y) + offset);
			Vector3 b = matrix.MultiplyPoint3x4(new Vector2(position.x + position.width, position.y + position.height) + offset);
			var r = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
			PlayerLoop.drawn.Add(new GUIDrawn { kind = kind, rect = r, text = text, disabled = !enabled });
			return r;
		}
	}
}
