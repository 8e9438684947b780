// Stand-in for the engine's immediate-mode GUI (GUI, GUISkin, GUIStyle, GUIStyleState): each call
// records what it draws for the host, and a button returns true when the frame's click lies
// inside it. One click is used by one button.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static readonly GUISkin s_DefaultSkin = new GUISkin();
		static GUISkin s_Skin;
		static Vector2 s_Origin;
		static Rect s_Clip;
		static readonly Stack<KeyValuePair<Vector2, Rect>> s_Groups = new Stack<KeyValuePair<Vector2, Rect>>();
		internal static Vector2? click;
		internal static readonly List<EngineHost.Drawing> drawn = new List<EngineHost.Drawing>();

		public static GUISkin skin { get { return s_Skin ?? s_DefaultSkin; } set { s_Skin = value; } }
		/// <summary>
		/// depth is stored but unused here; Unity uses it to order the GUI of different scripts,
		/// with lower depth drawn on top.
		/// </summary>
		public static int depth { get; set; }
		public static Color color { get; set; } = new Color(1, 1, 1, 1);

		internal static void BeginFrame() { drawn.Clear(); }

		/// <summary>Each OnGUI call starts with the default skin and colour at the screen's origin.</summary>
		internal static void BeginCall()
		{
			s_Skin = null;
			color = new Color(1, 1, 1, 1);
			s_Origin = new Vector2(0, 0);
			s_Clip = new Rect(0, 0, Screen.width, Screen.height);
			s_Groups.Clear();
		}

		static Rect Record(string kind, Rect r, string text, GUIStyle style)
		{
			Rect a = new Rect(r.x + s_Origin.x, r.y + s_Origin.y, r.width, r.height);
			drawn.Add(new EngineHost.Drawing { kind = kind, text = text ?? "", rect = a, style = style, color = color });
			return a;
		}

		public static bool Button(Rect position, string text) { return Button(position, text, skin.button); }
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect a = Record("Button", position, text, style);
			// This stub fires on the frame of the mouse press, while Unity's button returns true
			// when the mouse is released over it.
			if (click == null || !a.Contains(click.Value) || !s_Clip.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		public static void Label(Rect position, string text) { Label(position, text, skin.label); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text, style); }
		public static void Box(Rect position, string text) { Box(position, text, skin.box); }
		public static void Box(Rect position, string text, GUIStyle style) { Record("Box", position, text, style); }

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("Texture", position, image == null ? "" : image.name, null);
		}

		/// <summary>Draws the window's frame and calls its function with the window's rect as origin.</summary>
		public static void Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Record("Window", clientRect, text, skin.box);
			Push(clientRect, new Vector2(0, 0));
			func(id);
			Pop();
		}

		/// <summary>The view's content is offset by the scroll position and clipped to the view.</summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			// viewRect and both show flags are ignored, no scrollbars are drawn and the position
			// comes back unchanged, unlike Unity, where dragging the scrollbars changes it.
			Push(position, scrollPosition);
			return scrollPosition;
		}

		public static void EndScrollView() { Pop(); }

		static void Push(Rect r, Vector2 scroll)
		{
			s_Groups.Push(new KeyValuePair<Vector2, Rect>(s_Origin, s_Clip));
			float x = r.x + s_Origin.x, y = r.y + s_Origin.y;
			float left = Math.Max(x, s_Clip.x), top = Math.Max(y, s_Clip.y);
			float right = Math.Min(x + r.width, s_Clip.x + s_Clip.width), bottom = Math.Min(y + r.height, s_Clip.y + s_Clip.height);
			s_Clip = new Rect(left, top, Math.Max(0, right - left), Math.Max(0, bottom - top));
			s_Origin = new Vector2(x - scroll.x, y - scroll.y);
		}

		static void Pop()
		{
			KeyValuePair<Vector2, Rect> group = s_Groups.Pop();
			s_Origin = group.Key;
			s_Clip = group.Value;
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle box { get; set; } = new GUIStyle();
		public GUIStyle button { get; set; } = new GUIStyle();
		public GUIStyle label { get; set; } = new GUIStyle();
		public GUIStyle verticalScrollbar { get; set; } = new GUIStyle();
		public GUIStyle verticalScrollbarThumb { get; set; } = new GUIStyle();
	}

	[Serializable]
	public class GUIStyle
	{
		public int fontSize { get; set; }
		public float fixedWidth { get; set; }
		public TextAnchor alignment { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();
	}

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background { get; set; }
		public Color textColor { get; set; }
	}
}
