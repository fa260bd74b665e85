using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

using UnityEngine;

#region Data Structures
/// <summary>
/// Keeps the active profiles, keyed by ID, and a pool of unused profiles with no ID that fill the
/// remaining slots up to MaximumSlots.
/// </summary>
public class DataManager : MonoBehaviour
{
#region Profile Data
	internal Dictionary<Guid, UserProfile> UserProfiles;
	/// <summary>
	/// These enumerators are structs stored in fields, so MoveNext must be called on the field
	/// itself; a copy would advance without changing the stored state.
	/// </summary>
	Dictionary<Guid, UserProfile>.Enumerator mUserIterator;
	List<UserProfile> EmptyUserProfiles;
	List<UserProfile>.Enumerator mEmptyUserIterator;
#endregion //Profile Data
	
	#region Current Data
	public UserProfile mCurrentProfile;
	public static DataManager Instance;
	#endregion //Current Data
	
	#region Player Settings
	// Maximum amount of active user profiles to allow
	public int MaximumSlots;
	#endregion //Player Settings
	
	#region Intermediate Data
	// This data is used to repopulate the profile selection table screen when returning from the profile data screen.
	
	// Remembers what part of the profile list the user was scrolled to the last time 
	// the [Profile Data] screen was viewed.
	private int mLastProfileTableStartIndex;
	
	// Remembers the Profile that was selected in the profile list the last time the 
	// [Profile Data] screen was viewed. 
	private Guid mLastProfileTableSelectedProfileID;
	#endregion //Intermediate Data

    /// <summary>
    /// This class represents the basic Unity method "Awake()".  It is called after the 
    /// script instance is loaded.  All scripts are guaranteed to have their Awake() methods 
    /// called before any of their Start() methods.  This method is optional for scripts.
    /// </summary>
	public void Awake()
	{		
		// Ensure that only the therapist build uses this
		if ((BuildConfigurations.CurrentBuildType == BuildConfigurations.BuildConfigs.Therapist))
		{
            #region First Setup
			// Only the first instance registers itself and loads data. Later instances leave
			// Instance alone and keep null tables. Builds other than Therapist skip setup
			// entirely.
			if(Instance == null)
			{
				Instance = this;
				mCurrentProfile = null;
				mLastProfileTableStartIndex = 0;
				mLastProfileTableSelectedProfileID = Guid.Empty;
                mApproveDelete = false;
				
				UserProfiles = new Dictionary<Guid, UserProfile>();
				EmptyUserProfiles = new List<UserProfile>();
				
				// Loading must come first, because the number of empty slots depends on how many
				// profiles were read. With MaximumSlots 10 and 7 files loaded, 3 empty profiles
				// are created. A negative count creates none.
				LoadDataFiles();
				FillEmptySlots(MaximumSlots - UserProfiles.Count);	
			}
			#endregion //First Setup
		}
	}
	
    /// <summary>
    /// This class represents the basic Unity method "Start()", and a Supercede Method.
    /// This is called immediately before the first Update() call and after all Awake() method calls.
    /// This method is optional for scripts. 
    /// </summary>
	public void Start()
	{
		return;
	}
	
	#region Properties
    /// <summary>
    /// This property gets and sets the currently selected User Profile instance 
    /// in this Data Manager instance.
    /// </summary>
	public UserProfile CurrentProfile
	{
		get { return mCurrentProfile; }
		set 
		{
			SetCurrentProfile(value);
		}
	}
	#endregion //Properties
	
    /// <summary>
    /// This method is used to set the currently selected User Profile instance.  'aU' cannot 
    /// be Null and it must be a valid User Profile instance.
    /// </summary>
	private void SetCurrentProfile(UserProfile aU)
	{	
		// Null clears the current profile. A non-null profile that is not IsValid is ignored, and
		// the previous current profile stays.
		if (aU != null)
		{
			if(aU.IsValid)
			{
				mCurrentProfile = aU;
			}
		}
		else 
		{
			mCurrentProfile = aU;
		}
	}
	
    /// <summary>
    /// This method is used to fill the Empty User Profile list with New User Profiles to fill 
    /// empty slots.
    /// </summary>
    /// <param name="aCount">Number to add to the Empty User Profile list</param>
	private void FillEmptySlots(int aCount)
	{
		for (int index = 0; index < aCount; index++)
		{
			// Profiles created without a Guid go to EmptyUserProfiles rather than UserProfiles.
			CreateUserProfile(false, false);
		}
	}
	
    /// <summary>
    /// This class represnets the basic Unity Method "Update()". This is called every frame, 
    /// if the script is enabled.
    /// </summary>
	void Update ()
	{		
		return;	
	}
	
	#region Data IO Functions
    /// <summary>
    /// This method is used to load all of the currently existing data files in the
    /// persistant data folder for User Profiles.
    /// </summary>
	public void LoadDataFiles()
	{
		BinaryFormatter bf = new BinaryFormatter();
		
		string[] files = Directory.GetFiles(Application.persistentDataPath);
		
		foreach(string f in files)
		{
			if(f.EndsWith(UserProfile.DataFileExtensionStr))
			{
				// A file that fails to deserialize (null) is skipped and left on disk. A file
				// whose profile has Guid.Empty is deleted. Two files with the same ID make
				// Dictionary.Add throw ArgumentException.
				UserProfile up = SerializeUtil.DeserializeFromFormatter<UserProfile>(f, bf);
				
				if(up != null)
				{
					if(up.ID != Guid.Empty)
					{
						UserProfiles.Add (up.ID, up);
					}
					else { File.Delete(f); }
				}
			}
		}
	}
	
    /// <summary>
    /// This method is used to save all of the currently existing data files in the 
    /// persistant data folder for User Profiles that have been modified after they 
    /// have been loaded.  This allows the user to activate profiles and select current
    /// profiles without rewriting the data every time, even if the profile is not 
    /// as to be modified.  Only profiles that have set their Dirty flag will be
    /// re-written.
    /// </summary>
	public void SaveDataFiles()
	{
		BinaryFormatter bf = new BinaryFormatter();
		
		Dictionary<Guid, UserProfile>.Enumerator iter = UserProfiles.GetEnumerator();
		
		if(UserProfiles.ContainsKey(Guid.Empty))
		{
			UserProfiles.Remove(Guid.Empty);
		}
		
		while(iter.MoveNext())
		{
			// Only dirty profiles are written, and the flag is cleared after each write.
			if(iter.Current.Value.IsDirty)
			{
				string fileName = Path.Combine(Application.persistentDataPath, iter.Current.Value.DataFileName);

				SerializeUtil.SerializeToFormatter(iter.Current.Value, fileName, bf);
				
				iter.Current.Value.IsDirty = false;
			}
		}

	}
	#endregion //Data IO Functions
	
    #region Profile Functions
    /// <summary>
    /// CreateUserProfile - this method is used to create a new User Profile instance
    /// </summary>
    /// <param name="aMakeCurrent">Should this new user profile be made the current User Profile</param>
    /// <param name="aGiveGuid">Should this new user profile get a Guid value assigned to it?</param>
    /// <returns>New User Profile instance</returns>
	public UserProfile CreateUserProfile(bool aMakeCurrent, bool aGiveGuid)
	{	
		UserProfile up = new UserProfile();
		
		up.ClearProfile(aGiveGuid);
		
		// Where the profile lands depends on whether ClearProfile gave it an ID.
		if(up.ID != Guid.Empty)
		{
			UserProfiles.Add(up.ID, up);
		}
		else
		{
			EmptyUserProfiles.Add(up);
		}
		
		// aMakeCurrent only applies to a profile with an ID. The assignment goes through the
		// setter, so the IsValid check still applies.
		if(aMakeCurrent && up.ID != Guid.Empty)
		{
			CurrentProfile = up;
		}
		
		return up;
	}
	
    /// <summary>
    /// This method takes in a User Profile instance and takes it out of the 
    /// Empty User Profiles table and puts it into the active User Profiles 
    /// table, by ID key.  The profile has its data values cleared, a new ID
    /// value is assigned, and a new start time is set.
    /// </summary>
    /// <param name="aUp">User Profile instance</param>
	public void MakeActiveUserProfile(UserProfile aUp)
	{
        // Make sure that we have not reached the byound of allowed User Profiles
		if(UserProfiles.Count >= MaximumSlots) { return; }
		
		// Silently does nothing when the active table is already full. A fresh ID is assigned
		// before the Add, because the profile is keyed by that ID.
		if(aUp != null)
		{			
			if(EmptyUserProfiles.Contains(aUp))
			{
				EmptyUserProfiles.Remove(aUp);
			}
            // Could not find in the empty list, so remove any item
            else
			{
				EmptyUserProfiles.RemoveAt(EmptyUserProfiles.Count - 1);
			}
			
			aUp.ClearProfile(true);
			aUp.CreationTime = DateTime.Now;
			
			UserProfiles.Add(aUp.ID, aUp);
		}
		else
		{
		}
	}
	
    /// <summary>
    /// This method is used to Save the specified User Profile to its data file
    /// </summary>
    /// <param name="aUP">User Profile to save</param>
	public void SaveProfile(UserProfile aUP)
	{
		if(aUP != null)
		{
			BinaryFormatter bf = new BinaryFormatter();

			string fileName = Path.Combine(Application.persistentDataPath, aUP.DataFileName);
			
			SerializeUtil.SerializeToFormatter(aUP, fileName, bf);
		}
	}
	
	/// <summary>
	/// This method attempts to delete the User Profile from the active user profiles. If the profile is found
    /// then its data file is located.  The user profile is then removed from the active profile list,
    /// and the file is deleted.  The user profile is then cleared and added to the free user profile
    /// list.
	/// </summary>
	/// <param name="aUP">User Profile to delete</param>
	public void DeleteUserProfile(UserProfile aUP)
	{
		// aUP must not be null, since its ID is read here. Profiles that are not active are left
		// untouched.
		if(UserProfiles.ContainsKey(aUP.ID))
		{
			string fileName = Path.Combine(Application.persistentDataPath, aUP.DataFileName);
			
			if(File.Exists(fileName))
			{
				File.Delete(fileName);
			}
				
			// ClearUserProfile removes the dictionary entry by the old ID before clearing the
			// profile, then returns the profile to the empty pool.
			ClearUserProfile(aUP, false);
		}
		else
		{
		}
	}
	
	/// <summary>
	/// This method checks if the User Profile ID is stored in this User Profile manager
	/// </summary>
	/// <returns><c>true</c>, if in user profiles was ised, <c>false</c> otherwise.</returns>
	/// <param name="aId">User Profile ID to search for</param>
	public bool IsInUserProfiles(Guid aId)
	{
		return UserProfiles.ContainsKey(aId);
	}
	
	// Unsafe - Use
	public void DeleteUserProfileId(Guid aId)
	{
		// Throws KeyNotFoundException when aId is not an active profile. IsInUserProfiles can be
		// checked first.
		UserProfile up = UserProfiles[aId];
		
		DeleteUserProfile(up);
	}
	
	#endregion //Profile Functions

    /// <summary>
    /// This method searches for a non-empty Guid value in the Empty User Profiles 
    /// table.  It returns true if the list does have a non empty value 
    /// </summary>
    /// <returns><c>true</c>, if guid inside empty guids was found, <c>false</c> otherwise.</returns>
    public bool NonEmptyGuidFound()
    {
        bool found = false;

        List<UserProfile>.Enumerator iter = EmptyUserProfiles.GetEnumerator();
        while (iter.MoveNext())
        {
            if (iter.Current.ID != System.Guid.Empty)
            {
                found = true;
                break;
            }
        }

        return found;
    }

    /// <summary>
    /// This method takes the input User Profile and removes it from the 
    /// 'User Profiles' table, and clears the values.
    /// </summary>
    /// <param name="aUP">User Profile</param>
    /// <param name="aNewGuid">NewGuid</param>
    public void ClearUserProfile(UserProfile aUP, bool aNewGuid)
    {
        // Only the false branch moves the profile out of UserProfiles and into the empty pool.
        // With true, only the profile's own data is cleared.
        if (!aNewGuid)
        {
            UserProfiles.Remove(aUP.ID);
            aUP.ClearProfile(aNewGuid);
            EmptyUserProfiles.Add(aUP);
        }
        else
        {
            aUP.ClearProfile(aNewGuid);
        }
    }

	private void FillFakeData(int aCount)
	{
		for(int index = 0; index < aCount; index++)
		{
			UserProfile up = EmptyUserProfiles[0];
			
			up.ID = Guid.NewGuid();
			up.Name = "Fake User" + index;
			up.CreationTime = System.DateTime.Now;
			up.CreationTime = up.CreationTime.AddDays(UnityEngine.Random.Range(20,200));
			up.LastTime = System.DateTime.Now;
			up.LastTime = up.LastTime.AddDays(UnityEngine.Random.Range(50,1000));
			
			EmptyUserProfiles.RemoveAt(0);
			
			for(int curSession = 0; curSession < 20; curSession++)
			{
				PlaySession ps = new PlaySession();
				
				ps.CorrectCount = 6;
				ps.TotalCount = 12;
				ps.StartTime = DateTime.Now;
				ps.EndTime = DateTime.Now;
				
				ps.TurnOnFlags((int)PlaySession.SessionFlags.FIELDS_3);
				ps.TurnOnFlags((int)PlaySession.SessionFlags.PUZZLE_SILHOUETTE);
			}
			
			UserProfiles.Add (up.ID, up);
		}
	}
	
	#region Iterator Functions - Easy Access
    /// <summary>
    /// This method sets this manager up to use its 'UserProfiles' table iterator. You must always
    /// call this method before attempting to use the 'UserProfiles' iterators.
    /// </summary>
	public void StartIterator()
	{
		// Any Add or Remove on UserProfiles after this makes MoveNext throw
		// InvalidOperationException, so StartIterator must be called again.
		mUserIterator = UserProfiles.GetEnumerator();
	}
	
    /// <summary>
    /// This method is used to check if the iterator has more data to iterate over and it moves to the 
    /// next element if there are.  This method returns true if there is a next element, and false if
    /// there is no next element. 
    /// </summary>
    /// <returns><c>true</c>, if next is movesd, <c>false</c> otherwise.</returns>
	public bool MoveNext()
	{
		// Iterator_Value and Iterator_Key are only meaningful after this has returned true.
		return mUserIterator.MoveNext();
	}
	
	/// <summary>
	/// This method grabs a copy of the current User Profile instance in the iterator
	/// </summary>
	/// <value>The iterator value.</value>
	public UserProfile Iterator_Value
	{
		get { return mUserIterator.Current.Value; }
	}
	
	/// <summary>
	/// This method grabs a copy of the current User Profile ID
	/// </summary>
	/// <value>The iterator key.</value>
	public Guid Iterator_Key
	{
		get { return mUserIterator.Current.Key; }
	}
	#endregion //Iterator Functions - Easy Access
	
	#region Iterator Functions - EmptyProfile List
	
	/// <summary>
	/// This method sets up the iterator to iterate over the User Profiles table
	/// </summary>
	public void StartEmptyIterator()
	{
		// The same rule applies here: changing EmptyUserProfiles invalidates this enumerator.
		mEmptyUserIterator = EmptyUserProfiles.GetEnumerator();
	}
	
	/// <summary>
	/// This method moves to the next User Profile in the user profile table.  If there  
    /// is a next User Profile, then it returns true, otherwise it returns false.
	/// </summary>
	/// <returns><c>true</c>, if next empty is moved, <c>false</c> otherwise.</returns>
	public bool MoveNextEmpty()
	{
		return mEmptyUserIterator.MoveNext();
	}
	
	/// <summary>
	/// This method returns the current User Profile instance
	/// </summary>
	/// <value>The empty iterator_ value.</value>
	public UserProfile EmptyIterator_Value
	{
		get { return mEmptyUserIterator.Current; }
	}
	#endregion //Iterator Functions - EmptyProfile List
	
	#region Data Sorting Helpers
	/// <summary>
	/// Sorter last date.
	/// </summary>
	public class SorterLastDate : IComparer<UserProfile>
	{
		public int Compare(UserProfile x, UserProfile y)
		{
			if(x.LastTime < y.LastTime) { return -1; }
			else if(x.LastTime > y.LastTime) { return 1; }
			else { return 0; }
		}
	}
	
	/// <summary>
	/// Sorter created date.
	/// </summary>
	public class SorterCreatedDate : IComparer<UserProfile>
	{
		public int Compare(UserProfile x, UserProfile y)
		{
			if(x.CreationTime < y.CreationTime){ return -1; }
			else if(x.CreationTime > y.CreationTime) { return 1; }
			else { return 0; }
		}
	}
	
	/// <summary>
	/// Sorter name.
	/// </summary>
	public class SorterName : IComparer<UserProfile>
	{
		public int Compare(UserProfile x, UserProfile y)
		{
			return string.Compare(x.Name, y.Name);
		}
	}
	
	/// <summary>
	/// Sorter Session letter.
	/// </summary>
	public class Sorter_SessionLetter : IComparer<PlaySession>
	{
		public int Compare(PlaySession x, PlaySession y)
		{
			return (x.Letter - y.Letter);
		}	
	}
	
	/// <summary>
	/// Sorter Session mode
	/// </summary>
	public class Sorter_SessionMode : IComparer<PlaySession>
	{
		public int Compare(PlaySession x, PlaySession y)
		{
			int xL = 1;
			
			if(x.AreFlagsOn((int)PlaySession.SessionFlags.PUZZLE_COLOR))
			{
				xL = 3;
			}
			else if(x.AreFlagsOn((int)PlaySession.SessionFlags.PUZZLE_LINE))
			{
				xL = 2;
			}
			
			int yL = 1;
			
			if(y.AreFlagsOn((int)PlaySession.SessionFlags.PUZZLE_COLOR))
			{
				yL = 3;
			}
			else if(y.AreFlagsOn((int)PlaySession.SessionFlags.PUZZLE_LINE))
			{
				yL = 2;
			}
			
			return (xL - yL);
		}
		
	}
	
	/// <summary>
	/// Sorter Session score
	/// </summary>
	public class Sorter_SessionScore : IComparer<PlaySession>
	{
		public int Compare(PlaySession x, PlaySession y)
		{
			// A session with TotalCount 0 gives 0/0 = NaN, which float.CompareTo orders before
			// every number. 6/12 gives 0.5.
			float xF = ((float)x.CorrectCount / (float)x.TotalCount);
			float yF = ((float)y.CorrectCount / (float)y.TotalCount);
			
			return xF.CompareTo(yF);
		}	
	}
	
	/// <summary>
	/// Sorter Session Date
	/// </summary>
	public class Sorter_SessionDate : IComparer<PlaySession>
	{
		public int Compare(PlaySession x, PlaySession y)
		{
			if(x.StartTime < y.StartTime) { return -1; }
			else if(x.StartTime > y.StartTime) { return 1; }
			else { return 0; }
		}
	}
	
	/// <summary>
	/// Sorter Session Stacks
	/// </summary>
	public class Sorter_SessionStacks : IComparer<PlaySession>
	{
		public int Compare(PlaySession x, PlaySession y)
		{
			int xf = 1;
			
			// Field rank matches what ProfileDataRow shows: FIELDS_2 is 2, FIELDS_3 is 3, and
			// anything else counts as 1.
			if(x.AreFlagsOn((int)PlaySession.SessionFlags.FIELDS_2))
			{
				xf = 2;
			}
			
			else if(x.AreFlagsOn((int)PlaySession.SessionFlags.FIELDS_3))
			{
				xf = 3;
			}
			
			int yf = 1;
			
			if(y.AreFlagsOn((int)PlaySession.SessionFlags.FIELDS_2))
			{
				yf = 2;
			}
			
			else if(y.AreFlagsOn((int)PlaySession.SessionFlags.FIELDS_3))
			{
				yf = 3;
			}
			
			return (xf - yf);
		}
	}
	#endregion //Data Sorting Helpers	

    // Used to flag if the user has approved the deletion of the currently selected User Profile
    private bool mApproveDelete;

    // Properties
    //==========================================
    public int LastProfileTableStartIndex
    {
        get { return mLastProfileTableStartIndex; }
        set { mLastProfileTableStartIndex = value; }
    }

    public Guid LastProfileTableSelectedProfileID
    {
        get { return mLastProfileTableSelectedProfileID; }
        set { mLastProfileTableSelectedProfileID = value; }
    }

    public bool ApproveDelete
    {
        get { return mApproveDelete; }
        set { mApproveDelete = value; }
    }
}
#endregion
