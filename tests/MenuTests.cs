/*
 * These tests cover the menu scenes of the Free, Full and Therapist editions. Each test starts an
 * edition, clicks listed buttons by name, or IMGUI controls by owner and index, and advances time
 * with "wait". It then asserts on the loaded Scene, the PlayerPrefs keys each menu stores, the
 * rectangles and labels of listed controls, and audio state. EngineHost state such as Platform is
 * set before Start, and Reset clears it between two runs inside one test.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Configs = BuildConfigurations.BuildConfigs;

public class MenuTests : Play
{
	[Fact]
	public void StartPlaysTheSplashSoundThenTheMusicAndStoresTheEditionsStartSettings()
	{
		Program.Start(Configs.Free);
		// At 0.1 s the splash sound plays and the music does not yet. After 2 s more the main menu
		// has loaded and the music plays, and the Free edition has stored letter "a" and one field
		// as its start settings.
		Run("wait 0.1");
		Assert.True(Find<SplashScreen>().SplashSound.isPlaying);
		AudioSource music = Find<AudioSourceCtrl>().Sound;
		Assert.False(music.isPlaying);
		Run("wait 2");
		Assert.Equal("MainMenu", Scene);
		Assert.True(music.isPlaying);
		Assert.Equal("a", PlayerPrefs.GetString("GameLetter0"));
		Assert.Equal(1, PlayerPrefs.GetInt("FieldCount0"));
	}

	[Fact]
	public void ButtonsLoadTheEditionsScenesAndBackReturnsWhileHiddenButtonsStayHidden()
	{
		// Setting the iPhone platform before Start makes the menu list neither Therapist nor Quit,
		// since Line gives null for an unlisted control.
		EngineHost.Platform = RuntimePlatform.IPhonePlayer;
		Start(Configs.Free);
		Assert.Null(Line("Therapist"));
		Assert.Null(Line("Quit"));
		Click("Play");
		Assert.Equal("Free_PuzzleSelect", Scene);
		Click("Next");
		Assert.Equal("Free_LetterSelect", Scene);
		// Back from LetterSelect returns to PuzzleSelect, and the second Back goes to LetterSelect
		// again, so Back returns to the previous scene rather than to a fixed one.
		Click("Back");
		Assert.Equal("Free_PuzzleSelect", Scene);
		Click("Back");
		Assert.Equal("Free_LetterSelect", Scene);
	}

	[Fact]
	public void TherapistAndQuitButtonsShowWhereTheirListsAllow()
	{
		Start(Configs.Therapist);
		Assert.NotNull(Line("Therapist"));
		Assert.NotNull(Line("Quit"));
	}

	[Fact]
	public void ChoosingModeAndStacksMovesTheMarkersAndStoresThem()
	{
		Start(Configs.Full);
		Click("Play");
		// Index 1 of RectOf is the y, so a marker counts as placed on a button when their y values
		// match; Stacks2 is the starting choice.
		Assert.Equal(RectOf("Stacks2")[1], RectOf("StackMarker")[1]);
		Click("ModeLineToLine", "Stacks3");
		Assert.Equal(1, PlayerPrefs.GetInt("Mode0"));
		Assert.Equal(3, PlayerPrefs.GetInt("FieldCount0"));
		Assert.Equal(RectOf("ModeLineToLine")[1], RectOf("ModeMarker")[1]);
		Assert.Equal(RectOf("Stacks3")[1], RectOf("StackMarker")[1]);
	}

	[Fact]
	public void ChoosingALetterHighlightsOnlyItsButton()
	{
		Start(Configs.Full);
		Click("Play", "Next");
		Assert.EndsWith("color 1,1,0,1", Line("LetterB"));
		Click("LetterD");
		Assert.Equal("d", PlayerPrefs.GetString("GameLetter0"));
		Assert.EndsWith("color 1,1,0,1", Line("LetterD"));
		// After LetterD only one listed line still carries the 1,1,0,1 colour, so choosing a
		// letter removes the highlight from B.
		Assert.Single(EngineHost.Listing().Split('\n'), l => l.EndsWith("color 1,1,0,1"));
	}

	[Fact]
	public void MuteSilencesTheMusicAndAnotherVoiceFadesItBackIn()
	{
		Start(Configs.Full);
		Click("Play", "Next", "Next");
		AudioSource music = Find<AudioSourceCtrl>().Sound;
		// Mute stores 2 and drops the music volume to 0 at once. VoiceBoy stores 1, and the volume
		// is back at 1 after a 1.1 s fade.
		Click("VoiceMute");
		Assert.Equal(2, PlayerPrefs.GetInt("BoyOrGirl0"));
		Assert.Equal(0f, music.volume);
		Assert.Equal(RectOf("VoiceMute")[1], RectOf("VoiceMarker")[1]);
		Click("VoiceBoy");
		Run("wait 1.1");
		Assert.Equal(1, PlayerPrefs.GetInt("BoyOrGirl0"));
		Assert.Equal(1f, music.volume);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void OptionsButtonsCycleTheSettingsAndRefreshTheirIcons()
	{
		// The three icon images are created before Start so the icons resolve to their paths. Each
		// Options click moves one setting on: gender to boy, letter to c, sound to mute (2), and
		// mode to the line icon of letter c.
		Resource("Art/b_puzzle/5_color_up.png");
		Resource("Art/c_puzzle/5_line_up.png");
		Resource("Art/Options/mute_icon.png");
		Start(Configs.Full);
		Assert.Contains("texture Art/b_puzzle/5_color_up", Line("ModeIcon"));
		Click("Options", "CurrentGender", "CurrentLetter");
		Assert.Contains("texture boy", Line("CurrentGender"));
		Assert.Equal("c", PlayerPrefs.GetString("GameLetter0"));
		Click("SoundButton", "ModeButton");
		Assert.Equal(2, PlayerPrefs.GetInt("BoyOrGirl0"));
		Assert.Contains("texture Art/Options/mute_icon", Line("SoundIcon"));
		Assert.Contains("texture Art/c_puzzle/5_line_up", Line("ModeIcon"));
	}

	[Fact]
	public void CreditsShowOnePictureAfterAnotherThenTheMenu()
	{
		Start(Configs.Full);
		Click("Credits");
		Assert.DoesNotContain("hidden", Line("Credits1"));
		Assert.Contains("hidden", Line("Credits2"));
		// Picture 1 shows first, picture 2 replaces it by 2 s, and after 4.1 s more the main menu
		// is back.
		Run("wait 2");
		Assert.Contains("hidden", Line("Credits1"));
		Assert.DoesNotContain("hidden", Line("Credits2"));
		Run("wait 4.1");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void LinksOpenTheAddressesOfTheEdition()
	{
		Start(Configs.Free);
		Click("RateApp", "Info", "Facebook", "Twitter", "Buy");
		// Substring(29) drops the 9-character "OpenURL: " prefix and the next 20 characters, so
		// only the address tails are compared. Five clicks give four expected lines.
		Assert.Equal(new[] { "rate/free", "facebook", "twitter", "buy" },
			Out.ToString().Split('\n').Where(l => l.StartsWith("OpenURL: ")).Select(l => l.Trim().Substring(29)));
	}

	[Fact]
	public void QuitConfirmQuitsAfterTheWaitNoGoesBackAndAPauseQuits()
	{
		Start(Configs.Full);
		Click("Quit", "No");
		Assert.Equal("MainMenu", Scene);
		Click("Quit", "Yes");
		Assert.Equal("QuitScene", Scene);
		// The quit flag is still false 1.5 s after Yes and true by 2.5 s. After Reset,
		// Pause(false) leaves it false, while the "pause" command sets it.
		Run("wait 1.5");
		Assert.False(EngineHost.QuitCalled);
		Run("wait 1");
		Assert.True(EngineHost.QuitCalled);

		EngineHost.Reset();
		Start(Configs.Full);
		EngineHost.Pause(false);
		Assert.False(EngineHost.QuitCalled);
		Run("pause");
		Assert.True(EngineHost.QuitCalled);
	}

	[Fact]
	public void ImguiButtonsLoadScenesSoBackReturnsAndWindowsStoreTheChoice()
	{
		Start(Configs.Full);
		ClickGui("OptionsButton");
		Click("Back");
		Assert.Equal("MainMenu", Scene);
		Run("wait 0.05");
		ClickGui("CreditsButton");
		// The credits texture's uv label changes within 0.5 s, which shows its texture coordinates
		// move over time.
		string uv = EngineHost.Controls.Single(c => c.Kind == "texture").Label;
		Run("wait 0.5");
		Assert.NotEqual(uv, EngineHost.Controls.Single(c => c.Kind == "texture").Label);
		ClickGui("CreditsButton", 1);
		Assert.DoesNotContain(EngineHost.Controls, c => c.Kind == "window");
		ClickGui("OptionsButton");
		Assert.Equal("Options", Scene);

		ClickGui("TypeButton");
		// The numbers given to ClickGui pick among the controls the owner lists. Here index 3 of
		// the type window stores mode 2, and a later index 4 leaves the "silhouette" label.
		ClickGui("TypeButton", 3);
		Assert.Equal(2, PlayerPrefs.GetInt("Mode0"));
		ClickGui("TypeButton", 4);
		Assert.Contains(EngineHost.Controls, c => c.Owner == "TypeButton" && c.Label == "silhouette");
		ClickGui("GenderButton");
		ClickGui("GenderButton", 2);
		ClickGui("GenderButton", 3);
		Assert.Equal(1, PlayerPrefs.GetInt("BoyOrGirl0"));
		ClickGui("LetterButton");
		ClickGui("LetterButton", 1);
		Assert.Equal("a", PlayerPrefs.GetString("GameLetter0"));
		Assert.Contains(EngineHost.Controls, c => c.Owner == "LetterButton" && c.Label.EndsWith("\"a chosen"));
		ClickGui("LetterButton", 3);
		ClickGui("Basic_MainButton");
		Assert.Equal("MainMenu", Scene);
		ClickGui("StartButton");
		Assert.Equal("Full_PuzzleSelect", Scene);
		Click("Back");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void NamePickerSetsTheCurrentPlayerAndOkRefreshesTheButtons()
	{
		Start(Configs.Full);
		Click("Options");
		ClickGui("TypeButton");
		ClickGui("TypeButton", 3);
		ClickGui("TypeButton", 4);
		ClickGui("NameData");
		// Index 3 in the name picker selects player 2. Typing into that player's field stores
		// "Ann" under Player2, and index 1 then leaves the field showing "Ann" and the type button
		// relabelled "color".
		ClickGui("NameData", 3);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentPlayer"));
		ClickGui("NameData", 2, "field");
		Run("type Ann");
		Assert.Equal("Ann", PlayerPrefs.GetString("Player2"));
		ClickGui("NameData", 1);
		Assert.Contains(EngineHost.Controls, c => c.Owner == "NameData" && c.Kind == "field" && c.Label == "Ann");
		Assert.Contains(EngineHost.Controls, c => c.Owner == "TypeButton" && c.Label == "color");
	}

	[Fact]
	public void DataWindowScrollsWithItsArrowsAndClosesWithOk()
	{
		Start(Configs.Full);
		ClickGui("DataButton");
		float y = EngineHost.Controls.Single(c => c.Label.StartsWith("C ")).Rect.y;
		string down = At(GuiRect("DataButton", 1, "repeatbutton"));
		Run("down " + down, "wait 0.2", "up " + down);
		// Holding the lower arrow for 0.2 s moves the "C " row by 75. One click of the other arrow
		// moves it back by 15, so it ends at +60.
		Assert.Equal(y + 75f, EngineHost.Controls.Single(c => c.Label.StartsWith("C ")).Rect.y);
		ClickGui("DataButton", 0, "repeatbutton");
		Assert.Equal(y + 60f, EngineHost.Controls.Single(c => c.Label.StartsWith("C ")).Rect.y);
		ClickGui("DataButton", 1);
		Assert.DoesNotContain(EngineHost.Controls, c => c.Kind == "window");
	}

	[Fact]
	public void ButtonFoRealzLoadsItsSceneAndStoresItsLetterWhereTheEditionHasIt()
	{
		Start(Configs.Full);
		Click("Play", "Next", "LetterD");
		// In Full, LetterBtn loads Mode and stores "b" even though D was chosen. Free lists no
		// LetterBtn, so "d" stays stored.
		Click("LetterBtn");
		Assert.Equal("Mode", Scene);
		Assert.Equal("b", PlayerPrefs.GetString("GameLetter0"));
		Assert.EndsWith("color 1,1,0,1", Line("LetterB"));

		EngineHost.Reset();
		Start(Configs.Free);
		Click("Play", "Next", "LetterD");
		Assert.Null(Line("LetterBtn"));
		Assert.Equal("d", PlayerPrefs.GetString("GameLetter0"));
	}
}
