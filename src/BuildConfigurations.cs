/*
 * Holds build-variant, platform and scene-navigation state in statics that any component can read,
 * filled from this component's inspector fields. Awake copies the build type, product name, the
 * list of scenes kept out of the back history, the matching PlatformData and the target market
 * into statics. Start builds, for each build config, a table from SceneTypes to scene name.
 * LoadLevel looks up scene names in that table for the current build type, records the previous
 * scene for GOTO_LAST_SCENE, and quits on LEAVE_APP. Awake and Start must both have run before
 * LoadLevel or GetSceneName is called.
 */
using UnityEngine;

//http://unity3d.com/support/documentation/ScriptReference/_index.html?topic=PlayerSettings.bundleIdentifier
public class BuildConfigurations : MonoBehaviour
{
	/// <summary>
	/// Scene names as passed to Application.LoadLevel; the Free, Full and unprefixed select-screen
	/// names are given to different build configs in Start.
	/// </summary>
	private const string SceneName_Splash = "Splash";
	private const string SceneName_MainMenu = "MainMenu";
	private const string SceneName_Options = "Options";
	private const string SceneName_InGame = "2DScene";
	private const string SceneName_LetterSelect = "Mode";
	private const string SceneName_WinScreen = "WinScreen";
	private const string SceneName_PuzzleSelect = "PuzzleSelect";
	private const string SceneName_VoiceSelect = "VoiceSelect";
	private const string SceneName_Credits = "Credits";
	private const string SceneName_FreePuzzleSelect = "Free_PuzzleSelect";
	private const string SceneName_FreeLetterSelect = "Free_LetterSelect";
	private const string SceneName_FreeVoiceSelect = "Free_VoiceSelect";
	private const string SceneName_Info = "Info";
	private const string SceneName_QuitConfirm = "QuitConfirm";
	private const string SceneName_ProfileSelect = "ProfileSelect";
	private const string SceneName_TherapistConfirm = "TherapistConfirm";
	private const string SceneName_DeleteConfirm = "DeleteConfirm";
	private const string SceneName_ProfileDataView = "ProfileDataView";
	private const string SceneName_FullPuzzleSelect = "Full_PuzzleSelect";
	private const string SceneName_FullVoiceSelect = "Full_VoiceSelect";
	private const string SceneName_QuitTimer = "QuitScene";
		
	public enum BuildConfigs
	{
		Free,
		Full,
		Therapist
	}
	
	/// <summary>
	/// Values index the string arrays built in Start, so the count of members sets the array
	/// length; LEAVE_APP and GOTO_LAST_SCENE are commands handled by LoadLevel and are never loaded
	/// as scenes.
	/// </summary>
	public enum SceneTypes
	{
		Splash = 0,
		MainMenu = 1,
		Options,
		PuzzleType,
		LetterSelect,
		SoundType,
		Game,
		WinScreen,	
		Credits,
		LEAVE_APP,
		Info,
		GOTO_LAST_SCENE,
		QuitDialog,
		Profile_Select,
		Therapist_Confirm,
		Delete_Confirm,
		Profile_Data_View,
		QuitTimer
	}
	
	public enum DistributionType
	{
		SHARED = 0,
		GOOGLE_PLAY,
		AMAZON_MARKET,
		IOS_MARKET
	}
	
	/// <summary>
	/// For each build config, an array indexed by (int)SceneTypes; it stays null until Start runs,
	/// and slots Start never sets stay null, such as Profile_Select in Free and Full builds.
	/// </summary>
	private static System.Collections.Generic.Dictionary<BuildConfigurations.BuildConfigs, string[]> SceneNames = null;
	
	/// <summary>
	/// Inspector value; Awake copies it to sCurrentBuildType, and later code reads only that static
	/// copy.
	/// </summary>
	public BuildConfigs SetBuildType;
	private static BuildConfigs sCurrentBuildType;

	public PlatformData[] SetPlatformData;
		
	/// <summary>
	/// When set, OverridePlatform replaces Application.platform both for choosing PlatformData and
	/// for forcing the iOS market.
	/// </summary>
	public bool Force_Platform = false;
	public RuntimePlatform OverridePlatform;
	private static PlatformData sCurrentPlatformData;
	
	/// <summary>
	/// Target of GOTO_LAST_SCENE. Awake sets it to LEAVE_APP, so going back from the first scene
	/// quits the app.
	/// </summary>
	private static SceneTypes sLastSceneType;
	private static SceneTypes sCurrentSceneType;
	
	public DistributionType AppTargetMarket;
	private static DistributionType sTargetMarket;
	
	[System.Serializable]
	public class IconPerBuildConfig
	{
		public BuildConfigurations.BuildConfigs BuildC;
		public Texture2D Icon;
	}
	
	public string BaseProductName;
	private static string sBaseProductName;
	
	public string BaseBundleIdentifier;
	
	/// <summary>
	/// Scenes listed here are never recorded as the last scene, so GOTO_LAST_SCENE from the scene
	/// after one of them returns to the scene visited before it.
	/// </summary>
	public BuildConfigurations.SceneTypes[] DontStoreAsLastScene;
	private static BuildConfigurations.SceneTypes[] sDontStoreAsLastScene;
	
	public Texture2D FreeIcon;
	public Texture2D FullIcon;
	public Texture2D ProIcon;
	private static IconPerBuildConfig[] sIconPerBuilds = null;	
	
	// Use this for initialization
	void Awake ()
	{
		// Resets navigation: the app starts in Splash and has no earlier scene to return to.
		sCurrentSceneType = SceneTypes.Splash;
		sLastSceneType = SceneTypes.LEAVE_APP;
		
		sCurrentBuildType = SetBuildType;
		
		sBaseProductName = BaseProductName;
		
		// A null or empty inspector list leaves the static copy as it was, which is null unless an
		// earlier Awake filled it.
		if(DontStoreAsLastScene != null && DontStoreAsLastScene.Length > 0)
		{
			Debug.Log("Dont Store static created: " + DontStoreAsLastScene.Length);
			sDontStoreAsLastScene = new SceneTypes[DontStoreAsLastScene.Length];
			for(int i = 0; i < sDontStoreAsLastScene.Length; ++i)
				sDontStoreAsLastScene[i] = DontStoreAsLastScene[i];
		}
		
		// The two branches differ only in which platform value is used.
		if(Force_Platform)
		{
			SetStaticPlatformData(OverridePlatform);
			// Force this flag to ios for iphone.
			if(OverridePlatform == RuntimePlatform.IPhonePlayer)
			{
				// iPhone always forces IOS_MARKET over the inspector choice, before the copy into
				// sTargetMarket below.
				AppTargetMarket = DistributionType.IOS_MARKET;
			}
		}
		else
		{
			SetStaticPlatformData(Application.platform);
			// Force this flag to ios for iphone.
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				AppTargetMarket = DistributionType.IOS_MARKET;
			}
		}
		sTargetMarket = AppTargetMarket;
	}
	
	/// <summary>
	/// The first entry in inspector order whose HasPlatform matches wins. If none matches,
	/// sCurrentPlatformData keeps its old value, which is null on first run.
	/// </summary>
	private void SetStaticPlatformData(RuntimePlatform rp)
	{
		foreach(PlatformData pd in SetPlatformData)
		{
			if(pd.HasPlatform(rp))
			{
				sCurrentPlatformData = pd;
				break;
			}
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		int numBCs = System.Enum.GetNames(typeof(BuildConfigs)).Length;
		// SceneTypes runs from 0 with no gaps, so its 18 names give an 18-slot array with a slot
		// for every value.
		int Nums = System.Enum.GetNames(typeof(SceneTypes)).Length;
		
		// A new dictionary on each Start, so the Add calls never meet an existing key.
		SceneNames = new System.Collections.Generic.Dictionary<BuildConfigs, string[]>();
		
		// FREE SCENE NAMES
		SceneNames.Add(BuildConfigs.Free, new string[Nums]);
		SetSceneName(BuildConfigs.Free, SceneTypes.Splash, SceneName_Splash);		
		SetSceneName(BuildConfigs.Free, SceneTypes.MainMenu, SceneName_MainMenu);
		SetSceneName(BuildConfigs.Free, SceneTypes.Options, SceneName_Options);
		
		// Free builds use the Free_ variants of the three select screens.
		SetSceneName(BuildConfigs.Free, SceneTypes.PuzzleType, SceneName_FreePuzzleSelect);
		SetSceneName(BuildConfigs.Free, SceneTypes.LetterSelect, SceneName_FreeLetterSelect);
		SetSceneName(BuildConfigs.Free, SceneTypes.SoundType, SceneName_FreeVoiceSelect);
		
		SetSceneName(BuildConfigs.Free, SceneTypes.Game, SceneName_InGame);
		SetSceneName(BuildConfigs.Free, SceneTypes.Credits, SceneName_Credits);
		SetSceneName(BuildConfigs.Free, SceneTypes.WinScreen, SceneName_WinScreen);
		// LEAVE_APP is mapped to null because LoadLevel quits instead of loading it.
		SetSceneName(BuildConfigs.Free, SceneTypes.LEAVE_APP, null);
		SetSceneName(BuildConfigs.Free, SceneTypes.Info, SceneName_Info);
		SetSceneName(BuildConfigs.Free, SceneTypes.QuitDialog, SceneName_QuitConfirm);
		SetSceneName(BuildConfigs.Free, SceneTypes.QuitTimer, SceneName_QuitTimer);
		
		
		// FULL SCENE NAMES
		SceneNames.Add(BuildConfigs.Full, new string[Nums]);
		SetSceneName(BuildConfigs.Full, SceneTypes.Splash, SceneName_Splash);
		SetSceneName(BuildConfigs.Full, SceneTypes.MainMenu, SceneName_MainMenu);
		SetSceneName(BuildConfigs.Full, SceneTypes.Options, SceneName_Options);
		
		SetSceneName(BuildConfigs.Full, SceneTypes.PuzzleType, SceneName_FullPuzzleSelect);
		SetSceneName(BuildConfigs.Full, SceneTypes.LetterSelect, SceneName_LetterSelect);
		SetSceneName(BuildConfigs.Full, SceneTypes.SoundType, SceneName_FullVoiceSelect);
		
		SetSceneName(BuildConfigs.Full, SceneTypes.Game, SceneName_InGame);
		SetSceneName(BuildConfigs.Full, SceneTypes.Credits, SceneName_Credits);
		SetSceneName(BuildConfigs.Full, SceneTypes.WinScreen, SceneName_WinScreen);
		SetSceneName(BuildConfigs.Full, SceneTypes.LEAVE_APP, null);	
		SetSceneName(BuildConfigs.Full, SceneTypes.Info, SceneName_Info);
		SetSceneName(BuildConfigs.Full, SceneTypes.QuitDialog, SceneName_QuitConfirm);
		SetSceneName(BuildConfigs.Full, SceneTypes.QuitTimer, SceneName_QuitTimer);
				
		// THERAPIST SCENE NAMES
		SceneNames.Add(BuildConfigs.Therapist, new string[Nums]);
		SetSceneName(BuildConfigs.Therapist, SceneTypes.Splash, SceneName_Splash);
		SetSceneName(BuildConfigs.Therapist, SceneTypes.MainMenu, SceneName_MainMenu);
		SetSceneName(BuildConfigs.Therapist, SceneTypes.Options, SceneName_Options);
		// Therapist builds use the unprefixed select scenes and are the only config given the
		// profile screens below.
		SetSceneName(BuildConfigs.Therapist, SceneTypes.PuzzleType, SceneName_PuzzleSelect);
		SetSceneName(BuildConfigs.Therapist, SceneTypes.LetterSelect, SceneName_LetterSelect);
		SetSceneName(BuildConfigs.Therapist, SceneTypes.SoundType, SceneName_VoiceSelect);
		SetSceneName(BuildConfigs.Therapist, SceneTypes.Game, SceneName_InGame);
		SetSceneName(BuildConfigs.Therapist, SceneTypes.Credits, SceneName_Credits);
		SetSceneName(BuildConfigs.Therapist, SceneTypes.WinScreen, SceneName_WinScreen);
		SetSceneName(BuildConfigs.Therapist, SceneTypes.LEAVE_APP, null);	
		SetSceneName(BuildConfigs.Therapist, SceneTypes.Info, SceneName_Info);
		SetSceneName(BuildConfigs.Therapist, SceneTypes.QuitDialog, SceneName_QuitConfirm);
		
		SetSceneName(BuildConfigs.Therapist, SceneTypes.Profile_Select, SceneName_ProfileSelect);
		SetSceneName(BuildConfigs.Therapist, SceneTypes.Therapist_Confirm, SceneName_TherapistConfirm);
		SetSceneName(BuildConfigs.Therapist, SceneTypes.Delete_Confirm, SceneName_DeleteConfirm);
		SetSceneName(BuildConfigs.Therapist, SceneTypes.Profile_Data_View, SceneName_ProfileDataView);
		SetSceneName(BuildConfigs.Therapist, SceneTypes.QuitTimer, SceneName_QuitTimer);
	}
	
	/// <summary>
	/// The dictionary entry for aBC must already have been added, or the indexer throws
	/// KeyNotFoundException.
	/// </summary>
	private void SetSceneName(BuildConfigs aBC, SceneTypes aSt, string aName)
	{
		SceneNames[aBC][(int)aSt] = aName;
	}
	
	/// <summary>
	/// Throws NullReferenceException before Start has built the table. Returns null for a slot the
	/// current build type never set.
	/// </summary>
	public static string GetSceneName(SceneTypes aSt)
	{
		return SceneNames[CurrentBuildType][(int)aSt];
	}
	
	public static BuildConfigs CurrentBuildType
	{
		get
		{
			return sCurrentBuildType;
		}
	}
	
	public static PlatformData CurrentPlatformData
	{
		get
		{
			return sCurrentPlatformData;
		}
	}
	
	public static IconPerBuildConfig[] BuildIcons
	{
		get
		{
			return sIconPerBuilds;
		}
	}
	
	/// <summary>
	/// Returns the icon of the first entry whose BuildC matches the current build type, or null
	/// when no entry matches or the array is null.
	/// </summary>
	public static Texture2D FindBuildIcon()
	{
		if(sIconPerBuilds == null)
		{
			Debug.Log("Build Icons Array is NULL, not good");
			return null;
		}
			
		foreach(IconPerBuildConfig ipbc in sIconPerBuilds)
		{
			if(ipbc.BuildC == CurrentBuildType)
			{
				return ipbc.Icon;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Linear search that stops at the first match; with no list, every scene is stored.
	/// </summary>
	private static bool IsInDontStore(SceneTypes aT)
	{
		bool ret = false;
		if(sDontStoreAsLastScene != null)
		{
			for(int i = 0; !ret && i < sDontStoreAsLastScene.Length; ++i)
				ret = (sDontStoreAsLastScene[i] == aT);
		}
		
		return ret;
	}
	
	public static void StoreLastScene()
	{
		if(!IsInDontStore(sCurrentSceneType))
		{
			sLastSceneType = sCurrentSceneType;
		}
	}
	
	/// <summary>
	/// Example: in MainMenu, LoadLevel(Options) sets last to MainMenu, sets current to Options and
	/// loads "Options". A following GOTO_LAST_SCENE calls LoadLevel(MainMenu), which sets last to
	/// Options, so repeated back presses move between the same two scenes.
	/// </summary>
	public static void LoadLevel(SceneTypes aType)
	{
		if(aType == SceneTypes.LEAVE_APP)
		{
			// Records the current scene before quitting, the same way as a normal scene change.
			StoreLastScene();
			sCurrentSceneType = aType;
			Application.Quit();
		}
		else if(aType == SceneTypes.GOTO_LAST_SCENE)
		{
			// The recursion ends because sLastSceneType only ever takes a value from
			// sCurrentSceneType, which is never set to GOTO_LAST_SCENE.
			LoadLevel(sLastSceneType);
		}
		else
		{
			StoreLastScene();
			sCurrentSceneType = aType;
			Application.LoadLevel(GetSceneName(sCurrentSceneType));
		}
	}
	
	public static DistributionType TargetMarketType
	{
		get
		{
			return sTargetMarket;
		}
	}

	public static string SBaseProductName
	{
		get
		{
			return sBaseProductName;
		}
	}
	
	/// <summary>
	/// The three checks are mutually exclusive, so exactly one is true for any build type.
	/// </summary>
	public static bool IsFullBuild
	{
		get
		{
			return (CurrentBuildType == BuildConfigs.Full);
		}
	}

	public static bool IsFreeBuild
	{
		get
		{
			return (CurrentBuildType == BuildConfigs.Free);
		}
	}
	
	public static bool IsTherapistBuild
	{
		get
		{
			return (CurrentBuildType == BuildConfigs.Therapist);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
