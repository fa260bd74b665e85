/*
 * Checks the game's helpers and rules one at a time. Some tests call Start first so that the
 * edition's preferences, scenes and singletons exist, and others use the helpers with no engine
 * start. Resource puts stub files under Assets/Resources in the temporary folder, where
 * LoadUtility finds them by path. Profile files are written with BinaryFormatter into the same
 * folder, which is also the persistent data path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;
using Configs = BuildConfigurations.BuildConfigs;
using SceneTypes = BuildConfigurations.SceneTypes;
using Flags = PlaySession.SessionFlags;

public class RuleTests : Play
{
	[Fact]
	public void LoadUtilityBuildsArtAndSoundPathsFromLetterIndexModeAndVoice()
	{
		Resource("Art/b_puzzle/3_line_up.png");
		Resource("Art/b_puzzle/3_sh_down.png");
		Resource("Art/b_puzzle/3_color_up.png");
		Resource("Sound/b_puzzle/Boy/2_bigball.wav");
		// Line art uses the line suffix, and Silhouette uses sh when the flag is false. Silhouette
		// with true loads the colour art, so that flag chooses more than up or down.
		Assert.Equal("Art/b_puzzle/3_line_up", LoadUtility.LoadArt("3", "b", GameMode.Line, true).name);
		Assert.Equal("Art/b_puzzle/3_sh_down", LoadUtility.LoadArt("3", "b", GameMode.Silhouette, false).name);
		Assert.Equal("Art/b_puzzle/3_color_up", LoadUtility.LoadArt("3", "b", GameMode.Silhouette, true).name);
		PeiceNames names = new GameObject("names").AddComponent<PeiceNames>();
		names.B[2] = "Big Ball";
		GameManager.peiceNames = names;
		Assert.Equal("Big Ball", LoadUtility.LoadName("B", 2, names, false));
		// An unknown letter gives an empty string rather than null.
		Assert.Equal("", LoadUtility.LoadName("?", 2, names, true));
		// The file ends in 2_bigball: the index, then the piece name from GameManager.peiceNames
		// (set above), in lower case with the space removed.
		Assert.Equal("Sound/b_puzzle/Boy/2_bigball", LoadUtility.LoadAudio("b", "2", VoiceMode.Boy).name);
		// No Girl file exists, so the result is null.
		Assert.Null(LoadUtility.LoadAudio("b", "2", (int)VoiceMode.Girl));
	}

	[Fact]
	public void FieldsCountKeepsOnlyOneToThreeStacks()
	{
		Start(Configs.Full);
		// Neither 0 nor 4 is stored, so the count stays at 2; only 3, which lies in the range,
		// replaces it.
		Pref_Keys.FieldsCount = 0;
		Pref_Keys.FieldsCount = 4;
		Assert.Equal(2, Pref_Keys.FieldsCount);
		Pref_Keys.FieldsCount = 3;
		Assert.Equal(3, Pref_Keys.FieldsCount);
	}

	[Fact]
	public void GoingBackSkipsScenesNotStoredAndAlternatesAndLeavingQuits()
	{
		Start(Configs.Full);
		// Going back from Options returns to MainMenu, passing over QuitDialog, which is not kept
		// as a last scene.
		foreach (SceneTypes scene in new[] { SceneTypes.QuitDialog, SceneTypes.Options, SceneTypes.GOTO_LAST_SCENE })
		{
			BuildConfigurations.LoadLevel(scene);
			Run("wait 0.05");
		}
		Assert.Equal("MainMenu", Scene);
		BuildConfigurations.LoadLevel(SceneTypes.GOTO_LAST_SCENE);
		Run("wait 0.05");
		// A second back returns to Options, so back alternates between the last two stored scenes.
		Assert.Equal("Options", Scene);
		// The Full edition has no profile select scene, so its name is null.
		Assert.Null(BuildConfigurations.GetSceneName(SceneTypes.Profile_Select));
		BuildConfigurations.LoadLevel(SceneTypes.LEAVE_APP);
		Assert.True(EngineHost.QuitCalled);
	}

	[Fact]
	public void PlaySessionTakesItsFlagsFromThePrefsAndCapsItsCounts()
	{
		Start(Configs.Full);
		PlaySession s = new PlaySession();
		s.StartSession();
		// The letter and the FIELDS_2 and PUZZLE_COLOR flags come from the Full edition's
		// preferences. DID_NOT_COMPLETE is on from the start.
		Assert.Equal('b', s.Letter);
		Assert.True(s.AreFlagsOn((int)(Flags.FIELDS_2 | Flags.PUZZLE_COLOR | Flags.DID_NOT_COMPLETE)));
		Assert.False(s.AreFlagsOn((int)(Flags.FIELDS_2 | Flags.FIELDS_3)));
		// One wrong answer plus seven correct ones would give 7 of 8, but both counts stop at six.
		s.AddWrongAnswer();
		for (int i = 0; i < 7; i++)
		{
			s.AddCorrectAnswer();
		}
		Assert.Equal(6, s.CorrectCount);
		Assert.Equal(6, s.TotalCount);
		s.FinishSession(false);
		Assert.True(s.AreFlagsOn((int)Flags.DID_NOT_COMPLETE));
		// Only a completed finish clears DID_NOT_COMPLETE.
		s.FinishSession(true);
		Assert.False(s.AreFlagsOn((int)Flags.DID_NOT_COMPLETE));
	}

	[Fact]
	public void ProfileSortersOrderByNameCreationAndLastPlay()
	{
		UserProfile amy = new UserProfile { Name = "Amy", CreationTime = new DateTime(2026, 1, 2), LastTime = new DateTime(2026, 1, 1) };
		UserProfile bob = new UserProfile { Name = "Bob", CreationTime = new DateTime(2026, 1, 1), LastTime = new DateTime(2026, 1, 3) };
		// Names compare in ascending order, and so do creation and last-play times: Amy is created
		// later and so sorts after Bob, but she played earlier and so sorts before him.
		Assert.True(new DataManager.SorterName().Compare(amy, bob) < 0);
		Assert.True(new DataManager.SorterCreatedDate().Compare(amy, bob) > 0);
		Assert.True(new DataManager.SorterLastDate().Compare(amy, bob) < 0);
		Assert.Equal(0, new DataManager.SorterLastDate().Compare(amy, amy));
	}

	[Fact]
	public void DateStringsAreMonthDayAndYearLessTwoThousand()
	{
		// The year is written as the year minus 2000 rather than as two digits, so a year before
		// 2000 comes out negative.
		Assert.Equal("3.5.14", CommonUtils.GetDateString(new DateTime(2014, 3, 5), '.'));
		Assert.Equal("12/31/-1", CommonUtils.GetDateString(new DateTime(1999, 12, 31), '/'));
	}

	[Fact]
	public void ScaledTextStringsNestTheirTagsAndWriteColoursInHex()
	{
		// Each channel is scaled to 0–255 and written as two hex digits; 0.5 gives 80.
		Assert.Equal("#FF8000FF", ScaledTextUtil.GenColorStr(new Color(1f, 0.5f, 0f, 1f)));
		// Size wraps bold, which wraps italic, and a null colour leaves out the colour tag.
		Assert.Equal("<size=20><b><i>Hi</i></b></size>", ScaledTextUtil.GenString("Hi", 20, null, true, true));
		Assert.Equal("<size=9><color=#000000FF><i>Hi</i></color></size>", ScaledTextUtil.GenString("Hi", 9, "#000000FF", false, true));
		// A channel above 1 scales past 255 and throws OverflowException.
		Assert.Throws<OverflowException>(() => ScaledTextUtil.GenColorStr(new Color(2f, 0f, 0f, 1f)));
		Assert.Null(ScaledTextUtil.GetFontConfig("none"));
	}

	[Fact]
	public void LoadingSkipsUnreadableFilesAndDeletesProfilesWithoutAnId()
	{
		string bad = Path.Combine(Dir, "bad" + UserProfile.DataFileExtensionStr);
		string empty = Path.Combine(Dir, "empty" + UserProfile.DataFileExtensionStr);
		File.WriteAllText(bad, "not a profile");
		SerializeUtil.SerializeToFormatter(new UserProfile(), empty, new BinaryFormatter());
		Start(Configs.Therapist);
		// The unreadable file is left on disk, while the profile without an id is deleted, so no
		// profile is loaded.
		Assert.True(File.Exists(bad));
		Assert.False(File.Exists(empty));
		Assert.Empty(DataManager.Instance.UserProfiles);
	}

	[Fact]
	public void PlatformDataTakesTheFirstEntryOfTheEditionAndMarket()
	{
		// The iPhone platform makes the market iOS, which the lookup below depends on.
		EngineHost.Platform = RuntimePlatform.IPhonePlayer;
		Start(Configs.Free);
		Assert.Equal(BuildConfigurations.DistributionType.IOS_MARKET, BuildConfigurations.TargetMarketType);
		PlatformData pd = new GameObject("pd").AddComponent<PlatformData>();
		pd.DataStrings = new[] {
			new PlatformData.DataStringUnit { DataType = PlatformData.StringDataTypes.RATE_THIS_APP, AppVersion = Configs.Full, Data = "full" },
			new PlatformData.DataStringUnit { DataType = PlatformData.StringDataTypes.RATE_THIS_APP, IgnoreAppVersion = true, TargetMarket = BuildConfigurations.DistributionType.GOOGLE_PLAY, Data = "google" },
			new PlatformData.DataStringUnit { DataType = PlatformData.StringDataTypes.RATE_THIS_APP, IgnoreAppVersion = true, TargetMarket = BuildConfigurations.DistributionType.IOS_MARKET, Data = "ios" },
			new PlatformData.DataStringUnit { DataType = PlatformData.StringDataTypes.RATE_THIS_APP, AppVersion = Configs.Free, Data = "free" } };
		// The Full entry fails on edition and the Google Play entry fails on market. The iOS entry
		// matches, and so would the later Free entry, so the first matching entry wins.
		Assert.Equal("ios", pd.FindDataString(PlatformData.StringDataTypes.RATE_THIS_APP));
		// A type with no entries returns an empty string.
		Assert.Equal("", pd.FindDataString(PlatformData.StringDataTypes.TWITTER_LINK));
	}

	[Fact]
	public void ToggleSoundFadesTheMusicOutThenBackIn()
	{
		Start(Configs.Full);
		AudioSourceCtrl ctrl = Find<AudioSourceCtrl>();
		ctrl.ToggleSound();
		// The wait of a little over a second lets the fade finish, after which the music has
		// stopped.
		Run("wait 1.1");
		Assert.False(ctrl.Sound.isPlaying);
		ctrl.ToggleSound();
		Run("wait 1.1");
		Assert.True(ctrl.Sound.isPlaying);
		// Toggling back resumes the music at full volume.
		Assert.Equal(1f, ctrl.Sound.volume);

		// This controller has only a fade-out fader, set to pause when it completes.
		GameObject music = new GameObject("FadeOutOnly");
		AudioSourceCtrl fadeOutOnly = music.AddComponent<AudioSourceCtrl>();
		fadeOutOnly.Sound = music.AddComponent<AudioSource>();
		fadeOutOnly.Sound.clip = EngineHost.SilentClip("music", 60f);
		fadeOutOnly.FadeOut = music.AddComponent<AudioFader>();
		fadeOutOnly.FadeOut.TimeToComplete = 1f;
		fadeOutOnly.FadeOut.PauseOnComplete = true;
		Run("wait 0.05");
		fadeOutOnly.Sound.Play();
		fadeOutOnly.ToggleSound();
		Run("wait 1.1");
		// Toggling with only a fade-out still stops the music once the fade has run.
		Assert.False(fadeOutOnly.Sound.isPlaying);
	}
}
