using UnityEngine;

/// <summary>
/// This class represents a Datatable object.
/// The DataTable is used to display results of the statistic screen.
/// </summary>
public class DataTable : MonoBehaviour 
{
	/// <summary>
	/// The order of the sort. We pass SortSessionsTypes in SortRowsBy method to sort the session order.
	/// </summary>
	public enum SortSessionsTypes
	{
		SORT_Letter,
		SORT_Mode,
		SORT_Score,
		SORT_Stacks,
		SORT_Date
	};

	// Contains all ProfileDataRows
	public ProfileDataRow[]		Rows;
	
	// Initial index of Row
	private int					mStartIndex;
	private bool				mDirty;

	public GameObject ArrowUpObj;
	public GameObject ArrowDownObj;

	public GUIText TitleText;
	
	// Profile that contains statistic data
	public static UserProfile TargetProfile = null;
	/// <summary>
	/// TargetProfile is static and must be set before this table starts, or the title is not set
	/// and no rows are filled.
	/// </summary>
	void Start()
	{		
		mStartIndex = 0;
		mDirty = true;
		
		if((TargetProfile != null) && (TargetProfile.IsValid))
		{
			GUIScaledText.ApplyText(TitleText, TargetProfile.Name + " Data"); 
		}
		// Rows show placeholders until the first Update with a profile fills them.
		ClearRows();
	}
	#region Arrow Related Login
	/// <summary>
	/// ClearRows this instance.
	/// </summary>
	private void ClearRows()
	{
		Debug.Log("Clear Rows Called");
		for(int index = 0; index < Rows.Length; index++)
		{
			Rows[index].FillData(null);
		}
	}
	
	/// <summary>
	/// FillRows this instance.
	/// </summary>
	private void FillRows()
	{
		// Initial profle that was setted previously
		UserProfile up = TargetProfile;
		
		// If we set the statistics profile proplerly
		if(up != null)
		{
			// Fill up each row with data from the profile shown at appropriate index
			for(int curRow = 0; curRow < Rows.Length; curRow++)
			{
				int pIndex = mStartIndex + curRow;
				
				// Rows past the last session get placeholders. With 12 sessions, 5 rows and start
				// index 10, rows 2 to 4 are blank.
				if(pIndex < up.PlaySessions.Count)
				{
					Rows[curRow].FillData(up.PlaySessions[pIndex]);
				}
				
				// Fill data is not up to the max rows, fill in placeholders
				else
				{
					Rows[curRow].FillData(null);
				}
	    	}
		}
		
	    UpdateArrowStates();	
	}

	/// <summary>
	/// Sets the ArrowUp active.
	/// </summary>
	/// <param name="aFlag">If set to <c>true</c> a flag.</param>
	private void SetArrowUpActive(bool aFlag)
	{
		if(ArrowUpObj != null)
		{
			ArrowUpObj.SetActive(aFlag);
		}
	}
	
	/// <summary>
	/// Sets the ArrowDown actiove.
	/// </summary>
	/// <param name="aFlag">If set to <c>true</c> a flag.</param>
	private void SetArrowDownActive(bool aFlag)
	{
		if(ArrowDownObj != null)
		{
			ArrowDownObj.SetActive(aFlag);
		}		
	}
	
	/// <summary>
	/// UpdateArrow state
	/// </summary>
	private void UpdateArrowStates()
	{
		UserProfile up = TargetProfile;
		
		// If profile set proplerly
		if(up != null)
		{
			// If the records amount less than the display at one time.
			if(up.PlaySessions.Count < Rows.Length)
			{
				// Hide up and dewn arrows
				SetArrowUpActive(false);
	    		SetArrowDownActive(false);
				return;
			}
			
			// Otherwise, show the up arrow unless at the top,
			// and the down arrow unless at the bottom.
			SetArrowUpActive((mStartIndex == 0) ? false : true);
	    	// The last valid start index is Count minus Rows.Length. With 12 sessions and 5 rows
	    	// it is 7, and the down arrow hides there.
	    	SetArrowDownActive(((up.PlaySessions.Count - Rows.Length) == mStartIndex) ? false : true);
		
		}


	}

	/// <summary>
	/// User presses up arrow
	/// </summary>
	public void ArrowUp()
	{
		int t = mStartIndex;
		
		// Decrease by Rows.Length
		if(t != 0)
		{
			// Pages by a full table height and clamps at the top. With 5 rows: 7 becomes 2, then
			// 0.
			t -= Rows.Length;
			
			// Clamp the start index to 0.
			if(t < 0)
			{
				t = 0;
			}
		}
		
		// If index has been changed,
		// Refill rows.
		if(t != mStartIndex)
		{
			mStartIndex = t;
			FillRows();
		}
	}
	
	/// <summary>
	/// User presses down arrow
	/// </summary>
	public void ArrowDown()
	{
		UserProfile up = TargetProfile;
		
		if(up == null) { return; }
		
		int t = mStartIndex;
		// Pages down but caps at the last full page. With 12 sessions and 5 rows: 0 becomes 5,
		// then 7. When there are fewer sessions than rows, x is negative and nothing moves.
		int x = (up.PlaySessions.Count - Rows.Length);
		
		if(t < x)
		{
			t += Rows.Length;
			
			// Cap the index
			if(t > x)
			{
				t = x;
			}
		}
		
		if(t != mStartIndex)
		{
			mStartIndex = t;
			FillRows();
		}
	}

	#endregion //Arrow Login


    /// <summary>
    /// Unitys Update method is called every frame, if the script is enabled.
    /// </summary>
	void Update ()
	{
		// Runs once after Start. Sessions are sorted by letter and then drawn, and later sorts go
		// through SortRowsBy.
		if((mDirty) && (TargetProfile != null))
		{
			DataManager.Sorter_SessionLetter sorter = new DataManager.Sorter_SessionLetter();
			
			TargetProfile.PlaySessions.Sort(sorter);
			
			FillRows();
			mDirty = false;
		}	
	}
	
	#region Sorting Login
	/// <summary>
    /// User Clicks up arrow
    /// </summary>
	public void ArrowUpClicked()
	{
		int t = mStartIndex;

		if(t > 0)
		{
			t -= Rows.Length;
			
			if(t < 0) { t = 0; }
		}

		if(t != mStartIndex)
		{
			mStartIndex = t;
			FillRows();
		}
	}

    /// <summary>
    /// User Clicks down arrow
    /// </summary>
	public void ArrowDownclicked()
	{
		if(TargetProfile == null) { return; }
		
		int t = mStartIndex;
		int x = TargetProfile.PlaySessions.Count - Rows.Length;
		
		if(t < x)
		{
			t += Rows.Length;
			
			if(t > x) { t = x; }
		}
		
		if(t != mStartIndex)
		{
			mStartIndex = t;
			FillRows();
		}
	}
	
	/// <summary>
    /// This method is used to sort the PlsySession order.
    /// </summary>
	public void SortRowsBy(SortSessionsTypes aType, bool aDown)
	{
		UserProfile up = TargetProfile;
		
		if(up == null) { return; }
		
		switch(aType)
		{
			case SortSessionsTypes.SORT_Date:
				DataManager.Sorter_SessionDate sd = new DataManager.Sorter_SessionDate();
				up.PlaySessions.Sort(sd);
				break;
			
			case SortSessionsTypes.SORT_Letter:
				DataManager.Sorter_SessionLetter sorter = new DataManager.Sorter_SessionLetter();
				up.PlaySessions.Sort(sorter);
				break;
				
			case SortSessionsTypes.SORT_Mode:
				DataManager.Sorter_SessionMode sm = new DataManager.Sorter_SessionMode();
				up.PlaySessions.Sort(sm);
				break;
				
			case SortSessionsTypes.SORT_Score:
				DataManager.Sorter_SessionScore ss = new DataManager.Sorter_SessionScore();
				up.PlaySessions.Sort(ss);
				break;
				
			case SortSessionsTypes.SORT_Stacks:
				DataManager.Sorter_SessionStacks stacks = new DataManager.Sorter_SessionStacks();
				up.PlaySessions.Sort(stacks);
				break;
		}
		
		// Each sorter orders ascending, so aDown false reverses the result into descending order.
		// List.Sort is not stable, so sessions with equal keys may change order between sorts.
		if(!aDown)
		{
			up.PlaySessions.Reverse();
		}
		
		// A new order always restarts at the top page.
		mStartIndex = 0;
		FillRows();
	}
	#endregion //Sorting Login
}
