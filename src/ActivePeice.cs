using UnityEngine;

/// <summary>
/// Holds at most one selected piece. While this holder is locked, neither the Peice setter nor
/// Deactivate changes the selection.
/// </summary>
class ActivePeice : ILock
{
	#region Non - Interface

	private PeiceScript mPeice; 
	private bool mLocked;
	
	public ActivePeice()
	{
		mLocked = false;
		mPeice = null;
	}
	#endregion

	#region ILock 
	/// <summary>
	/// Lock the object down so it doesn't respond to setting new pieces
	/// </summary>
	public void Lock()
	{
		mLocked = true;
	}
	/// <summary>
	/// Unlock the object so it responds to setting new pieces
	/// </summary>
	public void Unlock()
	{
		mLocked = false;
	}
	/// <summary>
	/// The lock status of the object. If locked it will return true.
	/// If unlocked it will return false.
	/// </summary>
	public bool IsLocked{get{ return mLocked;	}}
	#endregion

	public PeiceScript Peice
	{
		get {return this.mPeice;}
		set
		{
			if(this.mPeice != value)
			{
				if(!mLocked)
				{
					// Null can always be assigned, but a piece that is itself locked is refused.
					// The old piece is deselected before the new one is selected.
					if((value != null && !value.IsLocked) || value == null)
					{
						if(mPeice != null)
							mPeice.OnDeselect();
						if(value != null)
							value.OnSelect();
						this.mPeice = value;
					}	
				}
			}
		}
	}
	
	public void Deactivate()
	{
		if(!mLocked)
		{
			if(mPeice != null)
				mPeice.OnDeselect();	
			mPeice = null;
		}
	}
	
	public bool hasPeice
	{
		get{ return (mPeice != null);}
	}
}
