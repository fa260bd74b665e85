/*
 * Builds rich-text markup strings for GUIText from named font configurations. Start copies the
 * inspector array into a static array, which lets the static helpers reach the configurations.
 * GetFontConfig looks one up by name, GenColorStr turns a Color into a hex string, and GenString
 * wraps text in size, color, bold and italic tags.
 */
using UnityEngine;
using System;

public class ScaledTextUtil : MonoBehaviour {

	public FontConfiguration[] mFontConfigurations;

	private static FontConfiguration[] sFontConfigurations;

	public static FontConfiguration[] FontConfigurations {

		get { return sFontConfigurations;}
	}

	public static FontConfiguration GetFontConfig(string aStr) {
		FontConfiguration result = null;

		// Returns null when Start has not run yet or when no configuration has the given name.
		if (sFontConfigurations != null) {
			foreach (FontConfiguration fc in sFontConfigurations) {
				if (fc.ConfigName == aStr) {
					result = fc;
					break;
				}
			}
		}

		return result;
	}

	public static string GenColorStr(Color c) {
		// Each channel is scaled from 0..1 to 0..255 and rounded by Convert.ToByte, e.g. green 0.5
		// gives 127.5, which rounds to 128, or 80.
		byte r = Convert.ToByte(c.r * 255.0f);
		byte g = Convert.ToByte(c.g * 255.0f);
		byte b = Convert.ToByte(c.b * 255.0f);
		byte a = Convert.ToByte(c.a * 255.0f);

		// The result has the form #RRGGBBAA, e.g. opaque white gives #FFFFFFFF.
		System.Text.StringBuilder str = new System.Text.StringBuilder("#");
		str.Append(r.ToString("X2"));
		str.Append(g.ToString("X2"));
		str.Append(b.ToString("X2"));
		str.Append(a.ToString("X2"));
		return str.ToString ();
	}

	/// <summary>
	/// Tags close in the reverse order they open so they nest, e.g. size 20 with bold gives
	/// &lt;size=20&gt;&lt;b&gt;Hi&lt;/b&gt;&lt;/size&gt;.
	/// </summary>
	public static string GenString(string text, int size, string color, bool bold, bool italic) {
		string result = "<size=" + size + ">";
		// A null color leaves out both the opening and closing color tags.
		if (color != null) {
			result += "<color=" + color + ">";
		}
		if (bold) {
			result += "<b>";
		}
		if (italic) {
			result += "<i>";
		}

		result += text;

		if (italic) {
			result += "</i>";
		}
		if (bold) {
			result += "</b>";
		}
		if (color != null) {
			result += "</color>";
		}
		result += "</size>";
		return result;
	}

	public static void ApplyFontConfig(string baseText, FontConfiguration fc, GUIText aTex) {
		aTex.text = GenString(baseText, fc.FontSize, ScaledTextUtil.GenColorStr(fc.FontColor), fc.IsBold, fc.IsItalic);
		Debug.Log ("aTex.text: " + aTex.text);
	}

	void Start () {
		sFontConfigurations = new FontConfiguration[mFontConfigurations.Length];

		for (int i = 0; i < sFontConfigurations.Length; i++) {
			// Field-by-field copies go into new objects, so the static entries are separate
			// instances from the inspector ones.
			sFontConfigurations[i] = new FontConfiguration();
			sFontConfigurations[i].ConfigName = mFontConfigurations[i].ConfigName;
			sFontConfigurations[i].Font = mFontConfigurations[i].Font;
			sFontConfigurations[i].FontColor = mFontConfigurations[i].FontColor;
			sFontConfigurations[i].FontScalar = mFontConfigurations[i].FontScalar;
			sFontConfigurations[i].Style = mFontConfigurations[i].Style;
		}
	}
	
	void Update () {
	
	}
}
