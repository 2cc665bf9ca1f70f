// Stands in for Unity's immediate-mode GUI (UnityEngine.GUI and its skin): a button answers a
// pending click of the player inside its rect (groups and scroll views offset it; the first
// control drawn takes the click); every call of a frame is recorded for the player's `screen`.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight }
	public enum ScaleMode { StretchToFill, ScaleAndCrop }

	public class RectOffset
	{
		public int left;
		public int right;
		public int top;
		public int bottom;
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public GUIStyleState focused = new GUIStyleState();
		public GUIStyleState onFocused = new GUIStyleState();
		public RectOffset margin = new RectOffset();
		public RectOffset padding = new RectOffset();
		public int fontSize;
		public TextAnchor alignment;

		/// <summary>
		/// Any name other than button or textfield gives the label style here. Unity looks the name
		/// up among the skin's styles.
		/// </summary>
		public static implicit operator GUIStyle(string name)
		{
			switch (name.ToLowerInvariant())
			{
				case "button": return GUI.skin.button;
				case "textfield": return GUI.skin.textField;
				default: return GUI.skin.label;
			}
		}

		// an estimate: half the font size a character, 1.2 font sizes a line
		public float CalcHeight(GUIContent content, float width)
		{
			float gr = fontSize > 0 ? fontSize : 12;
			int proZeile = Math.Max(1, (int)(width / (gr * 0.5f)));
			int zeilen = 0;
			foreach (string z in (content.text ?? "").Split('\n')) zeilen += Math.Max(1, (z.Length + proZeile - 1) / proZeile);
			return zeilen * gr * 1.2f;
		}
	}

	public class GUISkin
	{
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
		public GUIStyle textField = new GUIStyle();
		public GUIStyle verticalScrollbar = new GUIStyle();
		public GUIStyle verticalScrollbarThumb = new GUIStyle();
		public GUIStyle verticalSlider = new GUIStyle();
		public GUIStyle verticalSliderThumb = new GUIStyle();
	}

	public class TextEditor
	{
		public GUIContent content = new GUIContent("");
		/// <summary>
		/// The empty body selects nothing, unlike Unity's. Copy therefore always copies the whole
		/// content text, and it goes to Host.Clipboard.
		/// </summary>
		public void SelectAll() { }
		public void Copy() { Host.Clipboard = content.text; }
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();

		internal static Vector2? m_Klick;
		internal static string m_Getippt;
		static List<GuiCall> m_Aufrufe = new List<GuiCall>();
		static Stack<Rect> m_Bereiche = new Stack<Rect>();	// each open group: x/y its origin on the screen

		internal static void Anfang() { m_Aufrufe = new List<GuiCall>(); m_Bereiche.Clear(); }
		internal static List<GuiCall> Ende() { m_Klick = null; return m_Aufrufe; }

		static Rect Absolut(Rect r)
		{
			if (m_Bereiche.Count == 0) return r;
			Rect b = m_Bereiche.Peek();
			return new Rect(r.x + b.x, r.y + b.y, r.width, r.height);
		}

		static Rect Merken(string art, Rect r, string text, Texture bild)
		{
			Rect a = Absolut(r);
			m_Aufrufe.Add(new GuiCall { Kind = art, Rect = a, Text = text, Texture = bild });
			return a;
		}

		static bool Getroffen(Rect a)
		{
			if (!m_Klick.HasValue || !a.Contains(m_Klick.Value)) return false;
			m_Klick = null;
			return true;
		}

		/// <summary>
		/// The button answers in the frame of the mouse press: Host.Click sets the click together
		/// with the mouse-down. Unity's Button returns true on the mouse release.
		/// </summary>
		public static bool Button(Rect r, string text) { return Getroffen(Merken("Button", r, text, null)); }
		public static bool Button(Rect r, Texture bild) { return Getroffen(Merken("Button", r, null, bild)); }
		/// <summary>
		/// This is true only in the frame the click arrives, like Button. Unity's RepeatButton
		/// stays true every frame while the mouse is held on it.
		/// </summary>
		public static bool RepeatButton(Rect r, string text) { return Getroffen(Merken("RepeatButton", r, text, null)); }
		public static bool RepeatButton(Rect r, Texture bild) { return Getroffen(Merken("RepeatButton", r, null, bild)); }
		public static void Label(Rect r, string text) { Merken("Label", r, text, null); }
		public static void DrawTexture(Rect r, Texture bild) { Merken("DrawTexture", r, null, bild); }
		public static void DrawTexture(Rect r, Texture bild, ScaleMode art) { DrawTexture(r, bild); }

		public static string TextField(Rect r, string text) { return Feld("TextField", r, text); }
		/// <summary>
		/// The mask character is ignored, so the text is shown unmasked and is recorded in full.
		/// </summary>
		public static string PasswordField(Rect r, string text, char maske) { return Feld("PasswordField", r, text); }

		static string Feld(string art, Rect r, string text)
		{
			Merken(art, r, text, null);
			// Typed text replaces the whole value of the first field drawn, with no focus or caret
			// as Unity's fields have.
			if (m_Getippt == null) return text;
			string neu = m_Getippt;
			m_Getippt = null;
			return neu;
		}

		public static void BeginGroup(Rect r)
		{
			Rect a = Absolut(r);
			m_Bereiche.Push(a);
		}
		public static void EndGroup() { if (m_Bereiche.Count > 0) m_Bereiche.Pop(); }

		// as Unity's: the position stays inside the content, 0 … max(0, content − view) in each axis
		public static Vector2 BeginScrollView(Rect r, Vector2 position, Rect inhalt)
		{
			position = new Vector2(Math.Clamp(position.x, 0, Math.Max(0, inhalt.width - r.width)), Math.Clamp(position.y, 0, Math.Max(0, inhalt.height - r.height)));
			Rect a = Absolut(r);
			m_Bereiche.Push(new Rect(a.x - position.x, a.y - position.y, a.width, a.height));
			return position;
		}
		public static void EndScrollView() { EndGroup(); }
	}
}
