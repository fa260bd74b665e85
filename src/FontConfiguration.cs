/*
 * A named font setting whose pixel size scales with screen width.
 */
using UnityEngine;

[System.Serializable]
public class FontConfiguration
{
	public string ConfigName;
	public Font Font;
	public float FontScalar; 
	public FontStyle Style;
	public Color FontColor;
	
	public int FontSize
	{
		get
		{
			// For example, FontScalar 0.05 at a width of 800 gives 40. Convert.ToInt32 rounds to
			// the nearest integer, with halves going to the even one.
			return System.Convert.ToInt32(FontScalar*Screen.width);
		}
	}
	
	public bool IsBold
	{
		get
		{
			return ( Style == FontStyle.Bold || Style == FontStyle.BoldAndItalic );
		}
	}
	
	public bool IsItalic
	{
		get 
		{ 
			return ( Style == FontStyle.Italic || Style == FontStyle.BoldAndItalic ); 
		}
	}
}
