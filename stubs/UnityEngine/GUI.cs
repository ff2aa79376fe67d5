// Stand-in for Unity's immediate-mode GUI: records what OnGUI draws and answers buttons from the mouse.
using System.Collections.Generic;

namespace UnityEngine
{
	// One thing drawn in a frame, for the host (see PlayerLoop.Drawn).
	public class GuiItem
	{
		public string Kind;        // "texture" or "button"
		public string Texture;     // texture name or null
		public Rect Rect;          // on screen, after scroll views
		public Rect TexCoords;     // DrawTextureWithTexCoords, else (0,0,1,1)
		public string Component;   // type name of the MonoBehaviour that drew it
		public string Text;
	}

	public class GUIStyleState { public Texture2D background; }

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), focused = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public float fixedWidth;
	}

	public class GUISkin { public GUIStyle button = new GUIStyle(), verticalScrollbar = new GUIStyle(), verticalScrollbarThumb = new GUIStyle(); }

	public static class GUI
	{
		public static int depth;
		public static GUISkin skin = new GUISkin();

		struct Clip { public Vector2 offset; public Rect rect; }   // content -> screen shift, visible part on screen
		static readonly List<Clip> clips = new List<Clip>();
		static MonoBehaviour current;
		static int ordinal;   // Button calls so far in the current component's OnGUI
		// Buttons under this frame's press; at EndFrame the press goes to one of them.
		static readonly List<(MonoBehaviour mb, int n, int depth)> under = new List<(MonoBehaviour, int, int)>();
		static MonoBehaviour pressedMb; static int pressedN = -1;

		public static void DrawTexture(Rect position, Texture image) { Draw(position, image, new Rect(0, 0, 1, 1)); }
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { Draw(position, image, texCoords); }

		static void Draw(Rect position, Texture image, Rect texCoords)
		{
			if (!image) return;
			Rect r = ToScreen(position);
			if (Visible(r)) Add("texture", image.name, r, texCoords, null);
		}

		// True in the frame the mouse is released over the button that took the press.
		public static bool Button(Rect position, string text)
		{
			int n = ordinal++;
			Rect r = ToScreen(position);
			if (Visible(r)) Add("button", null, r, new Rect(0, 0, 1, 1), text);
			Vector2 m = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			bool over = Inside(r, m) && (clips.Count == 0 || Inside(clips[clips.Count - 1].rect, m));
			if (over && Input.GetMouseButtonDown(0)) under.Add((current, n, depth));
			return over && Input.GetMouseButtonUp(0) && pressedN == n && ReferenceEquals(pressedMb, current);
		}

		// The scroll position clamped to the content; until EndScrollView, content is shifted by it and clipped to position.
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			scrollPosition.x = Mathf.Clamp(scrollPosition.x, 0, Mathf.Max(0, viewRect.width - position.width));
			scrollPosition.y = Mathf.Clamp(scrollPosition.y, 0, Mathf.Max(0, viewRect.height - position.height));
			Rect p = ToScreen(position), c = p;
			if (clips.Count > 0)
			{
				Rect o = clips[clips.Count - 1].rect;
				float x = Mathf.Max(p.x, o.x), y = Mathf.Max(p.y, o.y);
				c = new Rect(x, y, Mathf.Max(0, Mathf.Min(p.x + p.width, o.x + o.width) - x), Mathf.Max(0, Mathf.Min(p.y + p.height, o.y + o.height) - y));
			}
			clips.Add(new Clip { offset = new Vector2(p.x - scrollPosition.x, p.y - scrollPosition.y), rect = c });
			return scrollPosition;
		}

		public static void EndScrollView() { if (clips.Count > 0) clips.RemoveAt(clips.Count - 1); }

		static Rect ToScreen(Rect r)
		{
			if (clips.Count == 0) return r;
			Vector2 o = clips[clips.Count - 1].offset;
			return new Rect(r.x + o.x, r.y + o.y, r.width, r.height);
		}

		// Not wholly outside the current scroll view.
		static bool Visible(Rect r)
		{
			if (clips.Count == 0) return true;
			Rect c = clips[clips.Count - 1].rect;
			return r.x < c.x + c.width && r.x + r.width > c.x && r.y < c.y + c.height && r.y + r.height > c.y;
		}

		static bool Inside(Rect r, Vector2 p) { return p.x >= r.x && p.x < r.x + r.width && p.y >= r.y && p.y < r.y + r.height; }

		static void Add(string kind, string texture, Rect r, Rect texCoords, string text)
		{
			PlayerLoop.Drawn.Add(new GuiItem { Kind = kind, Texture = texture, Rect = r, TexCoords = texCoords, Component = current != null ? current.GetType().Name : null, Text = text });
		}

		// Host calls (PlayerLoop): around the frame's OnGUI calls and before each component's OnGUI.
		internal static void BeginFrame() { PlayerLoop.Drawn = new List<GuiItem>(); under.Clear(); clips.Clear(); current = null; depth = 0; }

		internal static void BeginComponent(MonoBehaviour mb) { current = mb; ordinal = 0; depth = 0; clips.Clear(); }

		// A release ends the press; a press goes to the button with the lowest depth, the last called among equals.
		internal static void EndFrame()
		{
			if (Input.GetMouseButtonUp(0)) { pressedMb = null; pressedN = -1; }
			if (Input.GetMouseButtonDown(0))
			{
				pressedMb = null; pressedN = -1;
				int best = int.MaxValue;
				foreach (var b in under) if (b.depth <= best) { best = b.depth; pressedMb = b.mb; pressedN = b.n; }
			}
			under.Clear(); clips.Clear(); current = null;
		}

		internal static void Reset()
		{
			depth = 0; skin = new GUISkin(); current = null; ordinal = 0;
			under.Clear(); clips.Clear(); pressedMb = null; pressedN = -1;
			PlayerLoop.Drawn = new List<GuiItem>();
		}
	}
}
