/*
 * Shows one play session as a row of text in the statistics table. FillData turns the session's
 * letter, mode flags, field flags, score counts and start date into strings and applies each one
 * to its text element. A null session fills every column with dash placeholders, which blanks the
 * rows past the end of the list.
 */
using UnityEngine;
using System;
using System.Text;

public class ProfileDataRow : MonoBehaviour 
{
	public int RowNumber;

	public GUIText PuzzleText;
	public GUIText ModeText;
	public GUIText StacksText;
	public GUIText ScoreText;
	public GUIText DateText;

	void Start()
	{ }
	
	void Update ()
	{ }
	
	private string GetModeText(PlaySession data)
	{
		if(data == null) { return "    --    "; }
		
		string toRet = string.Empty;
		
		// Flags are checked in the order color, line, silhouette, so a session with several mode
		// flags shows the first match, and one with none shows an empty column.
		if(data.AreFlagsOn((int)PlaySession.SessionFlags.PUZZLE_COLOR))
		{
			toRet = "  Color   ";
		}
		else if(data.AreFlagsOn((int)PlaySession.SessionFlags.PUZZLE_LINE))
		{
			toRet = "   Line   ";
		}
		else if(data.AreFlagsOn((int)PlaySession.SessionFlags.PUZZLE_SILHOUETTE))
		{
			toRet = "Silhouette";
		}
		
		return toRet;
	}
	
	private static string EmptyStr = "--";
	
	private string GetFieldText(PlaySession data)
	{
		if(data == null) { return EmptyStr; }
		
		// If neither the two-field nor the three-field flag is set, the column shows 1, even when
		// no field flag is set at all.
		string toRet = "1";
		
		if(data.AreFlagsOn((int)PlaySession.SessionFlags.FIELDS_2))
		{
			toRet = "2";
		}
		else if(data.AreFlagsOn((int)PlaySession.SessionFlags.FIELDS_3))
		{
			toRet = "3";
		}
		
		return toRet;
	}
	
	private string GetScoreText(PlaySession data)
	{
		if(data == null) { return "   --   "; }
		
		StringBuilder sb = new StringBuilder();
		
		sb.Append(data.CorrectCount.ToString());
		sb.Append("/");
		sb.Append(data.TotalCount.ToString());
		
		return sb.ToString();
	}
	
	private string GetDateText(PlaySession data)
	{
		if(data == null) { return "   --    "; }
		
		char separator = '.';
		return CommonUtils.GetDateString(data.StartTime, separator);
	}
	
	private string GetLetterString(PlaySession data)
	{
		if(data == null) { return EmptyStr; }
		
		return ((char.ToUpper(data.Letter)).ToString());
	}

    public void FillData(PlaySession data)
    {
        GUIScaledText.ApplyText(PuzzleText, GetLetterString(data));
        GUIScaledText.ApplyText(ModeText, GetModeText(data));
        GUIScaledText.ApplyText(StacksText, GetFieldText(data));
        GUIScaledText.ApplyText(ScoreText, GetScoreText(data));
        GUIScaledText.ApplyText(DateText, GetDateText(data));
    }

}
