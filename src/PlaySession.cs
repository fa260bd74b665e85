using System;

using UnityEngine;

/// <summary>
/// UserProfile is stored with BinaryFormatter, which requires every type it reaches to be
/// serializable, including this one.
/// </summary>
[System.Serializable]
/// <summary>
/// Sim serializable class representation of the last time the user played the game.
/// </summary>
public class PlaySession
{
	public System.DateTime StartTime;
	public System.DateTime EndTime;
	
	public int StateFlags;
	
	public short CorrectCount;
	public short TotalCount;
	
	public char Letter;
	
	private int mMaxAttemptNumber = 6;
		
	public enum SessionFlags
	{
		PUZZLE_COLOR	= 0x00000001,
		PUZZLE_LINE		= 0x00000002,
		PUZZLE_SILHOUETTE = 0x00000004,
		
		FIELDS_1		= 0x00000008,
		FIELDS_2		= 0x00000010,
		FIELDS_3		= 0x00000020,
		
		DID_NOT_COMPLETE = 0x00000040
	}
	
	public PlaySession()
	{
		CorrectCount = 0;
		TotalCount = 0;
		Letter = 'A';
	}
	
	public void TurnOnFlags(int aFlags)
	{
		StateFlags |= aFlags;
	}
	
	public void TurnOffFlags(int aFlags)
	{
		StateFlags &= ~aFlags;
	}

    /// <summary>
    /// This method returns true if 'aFlags' are turned on.
    /// </summary>
	public bool AreFlagsOn(int aFlags)
	{
		// True only when every bit in aFlags is set. Passing 0 always returns true.
		return ((StateFlags & aFlags) == aFlags);
	}
	
	/// <summary>
	/// This method adds Correct count.
	/// </summary>
	public void AddCorrectAnswer()
	{
		// Both counts cap at 6 independently. At 3 of 6, a further correct answer gives 4 of 6.
		if(CorrectCount < mMaxAttemptNumber)
		{
			CorrectCount++;
		}
		
		if(TotalCount < mMaxAttemptNumber)
		{
			TotalCount++;
		}
	}
	
	/// <summary>
	/// Adds a wrong answer to the total count.
	/// </summary>
	public void AddWrongAnswer()
	{
		if(TotalCount < mMaxAttemptNumber)
		{
			TotalCount++;
		}
	}
	
	private char GetLetter()
	{
		string letter = Pref_Keys.Letter;
		char ret = letter[0];
		return ret;
	}
	
	// Data Functions
	private void SetFieldFlags()
	{
		// A FieldsCount outside 1 to 3 sets no field flag, and sorters and rows then treat the
		// session as 1 field.
		int biFlag = 0;
		switch(Pref_Keys.FieldsCount)
		{
		case 1:
			biFlag = (int)SessionFlags.FIELDS_1;
			break;
		case 2:
			biFlag = (int)SessionFlags.FIELDS_2;
			break;
		case 3:
			biFlag = (int)SessionFlags.FIELDS_3;
			break;
		}

		if(biFlag != 0)
		{
			TurnOnFlags(biFlag);
		}
	}
	
	private void SetModeFlags()
	{
		int modeFlag = 0;
		switch(Pref_Keys.Mode)
		{
		case Settings_Data.ModeType.ColoredToColored:
			modeFlag = (int)SessionFlags.PUZZLE_COLOR;
			break;
		case Settings_Data.ModeType.ColoredToSilhouette:
			modeFlag = (int)SessionFlags.PUZZLE_SILHOUETTE;
			break;
		case Settings_Data.ModeType.LineToLine:
			modeFlag = (int)SessionFlags.PUZZLE_LINE;
			break;
		}
		if(modeFlag != 0) 
		{
			TurnOnFlags(modeFlag);
		}
	}

    /// <summary>
    /// This method is used to start a new game session.  It sets its value 
    /// to its defaults, turns on the appropriate session flags, and turns 
    /// on the 'DID_NOT_COMPLETE' flag.  The 'DID_NOT_COMPLETE' flag is turned 
    /// off when FinishSession is called.
    /// </summary>
    public void StartSession()
    {
        // Flags are reset first, so nothing from an earlier session leaks into this one.
        StateFlags = 0;
        CorrectCount = 0;
        Letter = GetLetter();
        TotalCount = 0;

        SetFieldFlags();
        SetModeFlags();

        TurnOnFlags((int)SessionFlags.DID_NOT_COMPLETE);
        StartTime = DateTime.Now;
    }

    /// <summary>
    /// This method finishes the current PlaySession.  It stores the end time 
    /// of the session, and turns off the 'DID_NOT_COMPLETE' flag if 'Completed'
    /// is true.
    /// </summary>
	public void FinishSession(bool aCompleted)
	{
		EndTime = DateTime.Now;

		// When aCompleted is false, DID_NOT_COMPLETE stays set from StartSession, but EndTime is
		// still recorded.
		if(aCompleted)
		{
			TurnOffFlags((int)SessionFlags.DID_NOT_COMPLETE);
		}
	}
}
