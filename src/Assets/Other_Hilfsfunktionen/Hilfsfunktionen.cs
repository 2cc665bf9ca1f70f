/*
 * Static helpers used by GUI and game code. They cover a 0–255 to 0–1 colour channel conversion,
 * hit tests of a screen point against a GUI Rect, thousands grouping of number strings, fog and
 * quality presets chosen by a 0–5 level, and a reversible digit encoding of strings and integers.
 * They also include a hit test that first scales a Rect from GUIToken's native size to the screen.
 * The methods keep no state; each reads only its arguments and Unity's Screen, Input and settings.
 */
using System;
using UnityEngine;

public static class Hilfsfunktionen
{
	#region RGB zu Unity
	/// <summary>
	/// Maps a 0–255 channel to Unity's 0–1 range, so 128 gives about 0.502.
	/// </summary>
	public static float RGBzuFarbe(int RGBWert)
	{
		float Farbaenderung = RGBWert / 255f;
		return Farbaenderung;
	}
	#endregion
	#region FFinger Klicked
	/// <summary>
	/// Input positions count y from the bottom and GUI Rects count from the top, so y is flipped
	/// against Screen.height. On an 800 px high screen, a touch at y 700 tests as 100. Edges are
	/// excluded because every comparison is strict.
	/// </summary>
	public static bool FingerRectohne(Vector2 FingerRect, Rect r)
	{
		Rect r2 = new Rect();
		float f1 = FingerRect.x;
		float f2 = Mathf.Abs(FingerRect.y - Screen.height);
		r2.x = r.x;
		r2.y = r.y;
		r2.width = r.width;
		r2.height = r.height;
		if (f1 > r2.x && f1 < (r2.x + r2.width) && f2 > r2.y && f2 < (r2.y + r2.height)) { return true; } else { return false; }
	}
	#endregion
	#region Maus Klicked
	/// <summary>
	/// Same test as FingerRectohne, applied to the current mouse position with no scaling.
	/// </summary>
	public static bool MausRectohne(Rect r)
	{
		Rect r2 = new Rect();
		float f1 = Input.mousePosition.x;
		float f2 = Mathf.Abs(Input.mousePosition.y - Screen.height);
		r2.x = r.x;
		r2.y = r.y;
		r2.width = r.width;
		r2.height = r.height;
		if (f1 > r2.x && f1 < (r2.x + r2.width) && f2 > r2.y && f2 < (r2.y + r2.height)) { return true; } else { return false; }
	}
	#endregion
	#region FomratGTZ
	/// <summary>
	/// Converts the number to its decimal string and groups it with the string overload.
	/// </summary>
	public static string FormatGTZ(int Text, int zusatzzeichen = 0, bool Kommazahl = false)
	{
		string TextInt = Text.ToString();
		string txt = FormatGTZ(TextInt, zusatzzeichen, Kommazahl);
		return txt;
	}
	/// <summary>
	/// Puts a "." before every third digit counted from the right, and keeps zusatzzeichen extra
	/// trailing characters in the last group. "1234567" gives "1.234.567", and "123456" with
	/// zusatzzeichen 2 gives "1.23456". Lengths outside the listed cases, such as three digits or
	/// fewer, come back unchanged. An empty Text throws on Substring(0, 1).
	/// </summary>
	public static string FormatGTZ(string Text, int zusatzzeichen = 0, bool Kommazahl = false)
	{
		string GTZText;
		if (Kommazahl == false)
		{

			if (Text.Substring(0, 1) != "-")
			{
					if (Text.Length == 4 + zusatzzeichen) { GTZText = Text.Substring(0, 1) + "." + Right(Text, 3 + zusatzzeichen); }
					else if (Text.Length == 5 + zusatzzeichen) { GTZText = Text.Substring(0, 2) + "." + Right(Text, 3 + zusatzzeichen); }
					else if (Text.Length == 6 + zusatzzeichen) { GTZText = Text.Substring(0, 3) + "." + Right(Text, 3 + zusatzzeichen); }
					else if (Text.Length == 7 + zusatzzeichen) { GTZText = Text.Substring(0, 1) + "." + Text.Substring(1, 3) + "." + Right(Text, 3 + zusatzzeichen); }
					else if (Text.Length == 8 + zusatzzeichen) { GTZText = Text.Substring(0, 2) + "." + Text.Substring(2, 3) + "." + Right(Text, 3 + zusatzzeichen); }
					else if (Text.Length == 9 + zusatzzeichen) { GTZText = Text.Substring(0, 3) + "." + Text.Substring(3, 3) + "." + Right(Text, 3 + zusatzzeichen); }
					else if (Text.Length == 10 + zusatzzeichen) { GTZText = Text.Substring(0, 1) + "." + Text.Substring(1, 3) + "." + Text.Substring(4, 3) + "." + Right(Text, 3 + zusatzzeichen); }
					else if (Text.Length == 11 + zusatzzeichen) { GTZText = Text.Substring(0, 2) + "." + Text.Substring(2, 3) + "." + Text.Substring(5, 3) + "." + Right(Text, 3 + zusatzzeichen); }
					else if (Text.Length == 12 + zusatzzeichen) { GTZText = Text.Substring(0, 3) + "." + Text.Substring(3, 3) + "." + Text.Substring(6, 3) + "." + Right(Text, 3 + zusatzzeichen); }
					else { GTZText = Text; }
			}
			else
			{
					// A leading "-" adds one to each expected length and is written back before
					// the first group.
					if (Text.Length == 5 + zusatzzeichen) { GTZText = "-" + Text.Substring(1, 1) + "." + Right(Text, 3 + zusatzzeichen); }
					else if (Text.Length == 6 + zusatzzeichen) { GTZText = "-" + Text.Substring(1, 2) + "." + Right(Text, 3 + zusatzzeichen); }
					else if (Text.Length == 7 + zusatzzeichen) { GTZText = "-" + Text.Substring(1, 3) + "." + Right(Text, 3 + zusatzzeichen); }
					else if (Text.Length == 8 + zusatzzeichen) { GTZText = "-" + Text.Substring(1, 1) + "." + Text.Substring(2, 3) + "." + Right(Text, 3 + zusatzzeichen); }
					else if (Text.Length == 9 + zusatzzeichen) { GTZText = "-" + Text.Substring(1, 2) + "." + Text.Substring(3, 3) + "." + Right(Text, 3 + zusatzzeichen); }
					else if (Text.Length == 10 + zusatzzeichen) { GTZText = "-" + Text.Substring(1, 3) + "." + Text.Substring(4, 3) + "." + Right(Text, 3 + zusatzzeichen); }
					else if (Text.Length == 11 + zusatzzeichen) { GTZText = "-" + Text.Substring(1, 1) + "." + Text.Substring(2, 3) + "." + Text.Substring(5, 3) + "." + Right(Text, 3 + zusatzzeichen); }
					else if (Text.Length == 12 + zusatzzeichen) { GTZText = "-" + Text.Substring(1, 2) + "." + Text.Substring(3, 3) + "." + Text.Substring(6, 3) + "." + Right(Text, 3 + zusatzzeichen); }
					else if (Text.Length == 13 + zusatzzeichen) { GTZText = "-" + Text.Substring(1, 3) + "." + Text.Substring(4, 3) + "." + Text.Substring(7, 3) + "." + Right(Text, 3 + zusatzzeichen); }
					else { GTZText = Text; }
			}
		}
		else
		{
			// In comma-decimal mode, "." becomes "," and the last group takes three more trailing
			// characters, the comma and two decimals. For example, "1234.50" becomes "1.234,50".
			Text = Text.Replace(".", ",");
			Debug.Log(Text);
			if (Text.Substring(0, 1) != "-")
			{
				if (Text.Length == 7 + zusatzzeichen) { GTZText = Text.Substring(0, 1) + "." + Right(Text, 3 + zusatzzeichen + 3); }
				else if (Text.Length == 8 + zusatzzeichen) { GTZText = Text.Substring(0, 2) + "." + Right(Text, 3 + zusatzzeichen + 3); }
				else if (Text.Length == 9 + zusatzzeichen) { GTZText = Text.Substring(0, 3) + "." + Right(Text, 3 + zusatzzeichen + 3); }
				else if (Text.Length == 10 + zusatzzeichen) { GTZText = Text.Substring(0, 1) + "." + Text.Substring(1, 3) + "." + Right(Text, 3 + zusatzzeichen + 3); }
				else if (Text.Length == 11 + zusatzzeichen) { GTZText = Text.Substring(0, 2) + "." + Text.Substring(2, 3) + "." + Right(Text, 3 + zusatzzeichen + 3); }
				else if (Text.Length == 12 + zusatzzeichen) { GTZText = Text.Substring(0, 3) + "." + Text.Substring(3, 3) + "." + Right(Text, 3 + zusatzzeichen + 3); }
				else if (Text.Length == 13 + zusatzzeichen) { GTZText = Text.Substring(0, 1) + "." + Text.Substring(1, 3) + "." + Text.Substring(4, 3) + "." + Right(Text, 3 + zusatzzeichen + 3); }
				else if (Text.Length == 14 + zusatzzeichen) { GTZText = Text.Substring(0, 2) + "." + Text.Substring(2, 3) + "." + Text.Substring(5, 3) + "." + Right(Text, 3 + zusatzzeichen + 3); }
				else if (Text.Length == 15 + zusatzzeichen) { GTZText = Text.Substring(0, 3) + "." + Text.Substring(3, 3) + "." + Text.Substring(6, 3) + "." + Right(Text, 3 + zusatzzeichen + 3); }
				else { GTZText = Text; }
			}
			else
			{
				if (Text.Length == 8 + zusatzzeichen) { GTZText = "-" + Text.Substring(1, 1) + "." + Right(Text, 3 + zusatzzeichen + 3); }
				else if (Text.Length == 9 + zusatzzeichen) { GTZText = "-" + Text.Substring(1, 2) + "." + Right(Text, 3 + zusatzzeichen + 3); }
				else if (Text.Length == 10 + zusatzzeichen) { GTZText = "-" + Text.Substring(1, 3) + "." + Right(Text, 3 + zusatzzeichen + 3); }
				else if (Text.Length == 11 + zusatzzeichen) { GTZText = "-" + Text.Substring(1, 1) + "." + Text.Substring(2, 3) + "." + Right(Text, 3 + zusatzzeichen + 3); }
				else if (Text.Length == 12 + zusatzzeichen) { GTZText = "-" + Text.Substring(1, 2) + "." + Text.Substring(3, 3) + "." + Right(Text, 3 + zusatzzeichen + 3); }
				else if (Text.Length == 13 + zusatzzeichen) { GTZText = "-" + Text.Substring(1, 3) + "." + Text.Substring(4, 3) + "." + Right(Text, 3 + zusatzzeichen + 3); }
				else if (Text.Length == 14 + zusatzzeichen) { GTZText = "-" + Text.Substring(1, 1) + "." + Text.Substring(2, 3) + "." + Text.Substring(5, 3) + "." + Right(Text, 3 + zusatzzeichen + 3); }
				else if (Text.Length == 15 + zusatzzeichen) { GTZText = "-" + Text.Substring(1, 2) + "." + Text.Substring(3, 3) + "." + Text.Substring(6, 3) + "." + Right(Text, 3 + zusatzzeichen + 3); }
				else if (Text.Length == 16 + zusatzzeichen) { GTZText = "-" + Text.Substring(1, 3) + "." + Text.Substring(4, 3) + "." + Text.Substring(7, 3) + "." + Right(Text, 3 + zusatzzeichen + 3); }
				else { GTZText = Text; }
			}
		}
		return GTZText;
	}
	/// <summary>
	/// Extension method that returns the last length characters; a length above value.Length
	/// throws.
	/// </summary>
	static public string Right(this string value, int length)
	{
		return value.Substring(value.Length - length);
	}
	#endregion
	#region Grafikeinstellungen (Fog/Quality)
	/// <summary>
	/// Levels 0 to 4 turn fog on and 5 turns it off; any other value leaves fog unchanged.
	/// </summary>
	public static void Setze_Nebel(int akt_quali)
	{
		switch (akt_quali)
		{
			case 0: RenderSettings.fog = true; break;
			case 1: RenderSettings.fog = true; break;
			case 2: RenderSettings.fog = true; break;
			case 3: RenderSettings.fog = true; break;
			case 4: RenderSettings.fog = true; break;
			case 5: RenderSettings.fog = false; break;
		}
	}
	/// <summary>
	/// Maps 0 to 5 onto the six QualityLevel presets from Fastest to Fantastic; other values change
	/// nothing.
	/// </summary>
	public static void Setze_Quality(int akt_quali)
	{
		switch (akt_quali)
		{
			case 0: QualitySettings.currentLevel = QualityLevel.Fastest; break;
			case 1: QualitySettings.currentLevel = QualityLevel.Fast; break;
			case 2: QualitySettings.currentLevel = QualityLevel.Simple; break;
			case 3: QualitySettings.currentLevel = QualityLevel.Good; break;
			case 4: QualitySettings.currentLevel = QualityLevel.Beautiful; break;
			case 5: QualitySettings.currentLevel = QualityLevel.Fantastic; break;
		}
	}
	#endregion
	#region Verschlu/Entschlu
	/// <summary>
	/// Adds 12 to each character code, pads it to three digits, and rotates them so the last digit
	/// comes first. '5' (53) becomes 65, then "065", then "506". The output has three digits per
	/// character only while the code plus 12 stays below 1000.
	/// </summary>
	public static string Verschl(string was)
	{
		string normal = string.Empty;
		string verschl = string.Empty;
		string text = string.Empty;
		int einz = 0;
		for (int i = 0; i < was.Length; i++)
		{
			einz = was[i];
			einz = einz + 12;
			verschl = string.Format("{0:D3}", einz);
			text = verschl.Substring(2, 1) + verschl.Substring(0, 1) + verschl.Substring(1, 1);
			normal += text;
		}
		return normal;
	}
	/// <summary>
	/// Encodes the integer's decimal text the same way as Verschl, so a '-' sign is encoded as a
	/// character too.
	/// </summary>
	public static string VerschlInt(int wasint)
	{
		string v = string.Empty;
		string verschl = string.Empty;
		string text = string.Empty;
		int einz = 0;

		string was = wasint.ToString();
		for (int i = 0; i < was.Length; i++)
		{
			einz = was[i];
			einz = einz + 12;
			verschl = string.Format("{0:D3}", einz);
			text = verschl.Substring(2, 1) + verschl.Substring(0, 1) + verschl.Substring(1, 1);
			v += text;
		}
		return v;
	}
	/// <summary>
	/// Undoes Verschl for each three-digit block by moving the first digit back to the end. "506"
	/// reads as "065", and 65 minus 12 gives 53, which is '5'. Integer division drops a trailing
	/// block shorter than three characters, and a non-digit block makes int.Parse throw.
	/// </summary>
	public static string Entschl(string was)
	{
		string normal = string.Empty;
		string verschl = string.Empty;

		int wie = (int)Mathf.Round((was.Length / 3));
		int gibt = 0;
		for (int i = 0; i < wie; i++)
		{
			verschl = was.Substring(i * 3 + 1, 1) + was.Substring(i * 3 + 2, 1) + was.Substring(i * 3, 1);
			gibt = int.Parse(verschl);
			gibt = gibt - 12;

			normal += Convert.ToChar(gibt);
		}
		return normal;
	}
	/// <summary>
	/// Decodes like Entschl, then parses the text as an int; text that is not a number throws.
	/// </summary>
	public static int EntschlInt(string was)
	{
		string entsch = string.Empty;
		string verschl = string.Empty;
		
		
		int wie = (int)Mathf.Round((was.Length / 3));
		int gibt = 0;
		for (int i = 0; i < wie; i++)
		{
			verschl = was.Substring(i * 3 + 1, 1) + was.Substring(i * 3 + 2, 1) + was.Substring(i * 3, 1);
			gibt = int.Parse(verschl);
			gibt = gibt - 12;

			entsch += Convert.ToChar(gibt);
		}
		int TAN = int.Parse(entsch);
		return TAN;
	}
	#endregion
	#region Anpassung der Rect auf die Auflösung
	/// <summary>
	/// Like MausRectohne, but the Rect is given in GUIToken's native layout size and is stretched
	/// per axis by the ratio of screen size to native size. For example, a native width of 800 on a
	/// 1600 px screen doubles x and width.
	/// </summary>
	public static bool MausRect(Rect r)
	{
		Rect r2 = new Rect();
		float y_verh = Screen.height / GUIToken.native_height;
		float x_verh = Screen.width / GUIToken.native_width;
		float f1 = Input.mousePosition.x;
		float f2 = Mathf.Abs(Input.mousePosition.y - Screen.height);
		r2.x = r.x * x_verh;
		r2.y = r.y * y_verh;
		r2.width = r.width * x_verh;
		r2.height = r.height * y_verh;
		if (f1 > r2.x && f1 < (r2.x + r2.width) && f2 > r2.y && f2 < (r2.y + r2.height)) { return true; } else { return false; }
	}
	#endregion
}
