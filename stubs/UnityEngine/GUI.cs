// UnityEngine stand-in: Unity's immediate-mode GUI. Nothing is drawn: each control is kept with its rectangle
// in screen pixels (0,0 bottom left, as touches are) for the host to show; an enabled button is pressed when
// a touch begins inside it in this frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUISkin : Object
	{
	}

	public class GUIStyle
	{
	}

	public enum ScaleMode { StretchToFill }

	public static class GUI
	{
		public class Control
		{
			public string kind, text;
			public Rect rect;
			public float alpha;
		}

		public delegate void WindowFunction(int id);

		public static GUISkin skin;
		public static Matrix4x4 matrix;
		public static Color color;
		public static bool enabled;
		public static readonly List<Control> drawn = new List<Control>();
		static readonly Stack<Vector3> groups = new Stack<Vector3>();
		static Vector3 origin;	// of the group or window that holds the control

		static Rect Draw(string kind, Rect r, string text)
		{
			Vector3 a = matrix.MultiplyPoint(origin + new Vector3(r.x, r.y)), b = matrix.MultiplyPoint(origin + new Vector3(r.xMax, r.yMax));
			var screen = new Rect(a.x, Screen.height - b.y, b.x - a.x, b.y - a.y);
			drawn.Add(new Control { kind = kind, text = text, rect = screen, alpha = color.a });
			return screen;
		}

		public static void DrawTexture(Rect position, Texture image) { Draw("Texture", position, image.name); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { Draw("Texture", position, image.name); }
		public static void Label(Rect position, string text) { Draw("Label", position, text); }
		public static void Box(Rect position, string text) { Draw("Box", position, text); }
		public static bool Button(Rect position, string text) { return Button(position, text, null); }

		/// <summary>
		/// The style is ignored. A press counts in the frame a touch lands inside, where Unity
		/// reports it on release.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect screen = Draw("Button", position, text);
			return enabled && Input.touches.Exists(t => screen.Contains(t.position));
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(origin);
			origin = origin + new Vector3(position.x, position.y);
		}

		public static void EndGroup()
		{
			origin = groups.Pop();
		}

		// a window is drawn at once, with its controls inside it
		public static Rect ModalWindow(int id, Rect clientRect, WindowFunction func, string text)
		{
			Draw("Window", clientRect, text);
			BeginGroup(clientRect);
			func(id);
			EndGroup();
			return clientRect;
		}
	}
}
