/*
 * Keeps the raw text for a GUIText and rebuilds the displayed string through ScaledTextUtil, using
 * size, colour and style from a named FontConfiguration. Start and SetText only mark the text
 * dirty, and the next Update rebuilds it once, so several SetText calls in one frame cause one
 * rebuild.
 */
using UnityEngine;



[RequireComponent (typeof (GUIText))]
public class GUIScaledText : MonoBehaviour
{
	public Color TextColor;
	public string FontConfigurationName;
	public bool UseLocalColor;
		
	/// <summary>
	/// Raw source text; each rebuild starts from this value, not from guiText.text, which holds the
	/// generated string.
	/// </summary>
	private string mOrigText;
	
	private bool mDirty = false;

	// Use this for initialization
	void Start ()
	{
		mOrigText = guiText.text;
		mDirty = true;
	}
	
	public void SetText( string amsg )
	{
		mOrigText = amsg;
		mDirty = true;
	}
	
	public bool IsBold
	{
		get
		{
			return ( guiText.fontStyle == FontStyle.Bold || guiText.fontStyle == FontStyle.BoldAndItalic );
		}
	}
	
	public bool IsItalic
	{
		get 
		{ 
			return ( guiText.fontStyle == FontStyle.Italic || guiText.fontStyle == FontStyle.BoldAndItalic ); 
		}
	}
	
	public void UpdateText()
	{
		FontConfiguration fc = ScaledTextUtil.GetFontConfig(this.FontConfigurationName);
		
		// Without a matching config, the GUIText keeps its own font size and style and uses
		// TextColor.
		if(fc == null )
		{
			guiText.text = ScaledTextUtil.GenString( mOrigText, guiText.fontSize, ScaledTextUtil.GenColorStr(TextColor), IsBold, IsItalic );
		}
		else
		{
			Color fontColor = UseLocalColor ? TextColor : fc.FontColor;
			
			guiText.font = fc.Font;
			guiText.text = ScaledTextUtil.GenString( mOrigText, fc.FontSize, ScaledTextUtil.GenColorStr(fontColor), fc.IsBold, fc.IsItalic );
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if( mDirty )
		{
			UpdateText();
			mDirty = false;
		}
	}
	
	/// <summary>
	/// Goes through SetText when a GUIScaledText is attached so the message gets formatted;
	/// otherwise it sets the plain text directly.
	/// </summary>
	public static void ApplyText( GUIText gt, string message )
	{			   
		GUIScaledText gs = gt.gameObject.GetComponent<GUIScaledText>();
		
		if(gs != null)
		{
			gs.SetText(message);
		}
		else
		{
			gt.text = message;
		}
	}
}
