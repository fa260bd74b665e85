// Stand-in for the Unity engine (immediate mode GUI): a plain replacement that lets the scripts run.
// Controls are listed, not drawn; rects have their origin top-left, as in Unity.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background { get; set; }
	}

	public class GUIStyle
	{
		public string name { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public GUIStyleState focused { get; set; } = new GUIStyleState();
		public GUIStyleState onNormal { get; set; } = new GUIStyleState();

		public static implicit operator GUIStyle(string str)
		{
			return new GUIStyle { name = str };
		}
	}

	public class GUISkin
	{
		public GUIStyle[] customStyles { get; set; }
	}

	/// <summary>
	/// One pass a frame. A click (press and release inside) is taken by the first control that
	/// contains it; inside a window that was open in the last frame, only that window's controls
	/// take it.
	/// </summary>
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin { get; set; }

		static Vector2 sOffset;
		static readonly Stack<Vector2> sOffsets = new Stack<Vector2>();
		static bool sInWindow;
		static List<Rect> sWindows = new List<Rect>();
		static List<Rect> sLastWindows = new List<Rect>();
		static bool sClickTaken;
		static int sFieldCount;
		internal static int Focus = -1;
		static bool sFocusClaimed;
		static string sTyped;
		internal static string Owner;

		internal static void BeginFrame(string typed)
		{
			EngineHost.Controls.Clear();
			sLastWindows = sWindows;
			sWindows = new List<Rect>();
			sClickTaken = sFocusClaimed = false;
			sFieldCount = 0;
			sTyped = typed;
		}

		internal static void EndFrame()
		{
			if (Input.GetMouseButtonUp(0) && !sFocusClaimed)
			{
				Focus = -1;
			}
		}

		static Vector2 ToGui(Vector3 p)
		{
			return new Vector2(p.x, Screen.height - p.y);
		}

		static Rect Shift(Rect r)
		{
			return new Rect(r.x + sOffset.x, r.y + sOffset.y, r.width, r.height);
		}

		static Rect Place(Rect r, string kind, string label)
		{
			Rect s = Shift(r);
			EngineHost.Controls.Add(new GuiRecord(Owner, kind, label,
				new Rect(s.x, Screen.height - s.y - s.height, s.width, s.height)));
			return s;
		}

		static bool Open(Vector2 point)
		{
			return sInWindow || !sLastWindows.Exists(w => w.Contains(point));
		}

		static bool Clicked(Rect s)
		{
			Vector2 m = ToGui(Input.mousePosition);
			if (sClickTaken || !Input.GetMouseButtonUp(0) || !EngineHost.PressValid
				|| !s.Contains(m) || !s.Contains(ToGui(EngineHost.PressPosition)) || !Open(m))
			{
				return false;
			}
			sClickTaken = true;
			return true;
		}

		static string Name(Texture t)
		{
			return t != null ? t.name : "blank";
		}

		static string Styled(string label, GUIStyle style)
		{
			return style != null && style.normal.background != null ? label + "\" style \"" + style.normal.background.name : label;
		}

		public static bool Button(Rect position, string text)
		{
			return Button(position, text, null);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Clicked(Place(position, "button", Styled(text, style)));
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			return Clicked(Place(position, "button", Name(image)));
		}

		/// <summary>
		/// True while the left button is held inside it, and on the release of a click.
		/// </summary>
		public static bool RepeatButton(Rect position, string text, GUIStyle style)
		{
			Rect s = Place(position, "repeatbutton", text);
			Vector2 m = ToGui(Input.mousePosition);
			return Clicked(s) || (Input.GetMouseButton(0) && s.Contains(m) && Open(m));
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Rect s = Place(clientRect, "window", text);
			sWindows.Add(s);
			bool outer = sInWindow;
			Push(new Vector2(s.x, s.y));
			sInWindow = true;
			try
			{
				func(id);
			}
			finally
			{
				sInWindow = outer;
				Pop();
			}
			return clientRect;
		}

		/// <summary>
		/// Clicking it gives it focus; the focused field takes the host's typed text ('\b' deletes),
		/// cut to maxLength.
		/// </summary>
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
		{
			int id = sFieldCount++;
			text = text ?? "";
			if (Clicked(Shift(position)))
			{
				Focus = id;
				sFocusClaimed = true;
			}
			if (Focus == id)
			{
				foreach (char c in sTyped)
				{
					text = c == '\b' ? text.Substring(0, System.Math.Max(0, text.Length - 1)) : text + c;
				}
				sTyped = "";
			}
			if (text.Length > maxLength)
			{
				text = text.Substring(0, maxLength);
			}
			Place(position, Focus == id ? "field(focused)" : "field", text);
			return text;
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			return TextField(position, text, maxLength, null);
		}

		public static void Label(Rect position, string text)
		{
			Place(position, "label", text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Place(position, "label", text);
		}

		public static void Box(Rect position, string text)
		{
			Place(position, "box", text);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Place(position, "texture", Name(image));
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			Place(position, "texture", Name(image));
		}

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend)
		{
			Place(position, "texture", Name(image) + "\" uv \"" + EngineHost.Format(texCoords, "0.####"));
		}

		/// <summary>
		/// The controls up to EndScrollView are placed at position less scrollPosition, with viewRect's
		/// corner at position's corner.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect,
			GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar)
		{
			Rect s = Place(position, "scrollview", "");
			Push(new Vector2(s.x - sOffset.x - scrollPosition.x - viewRect.x, s.y - sOffset.y - scrollPosition.y - viewRect.y));
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			Pop();
		}

		static void Push(Vector2 by)
		{
			sOffsets.Push(sOffset);
			sOffset = new Vector2(sOffset.x + by.x, sOffset.y + by.y);
		}

		static void Pop()
		{
			sOffset = sOffsets.Pop();
		}
	}
}
