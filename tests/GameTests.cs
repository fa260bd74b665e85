/*
 * These end-to-end tests cover a round of the puzzle game through the Play base class. Each test
 * may first set host state, such as screen width or resource files, and then calls Start with a
 * build configuration and ToGame. It then drives time and the mouse with host commands like
 * "wait", "down" and "up" and checks the current Scene, the listed controls, component state,
 * console output and files written to the working folder.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Configs = BuildConfigurations.BuildConfigs;

public class GameTests : Play
{
	[Fact]
	public void ARoundSolvesEachPeiceOnItsSlotAndEndsOnTheWinScreen()
	{
		// Clips for the six Girl-voice pieces, numbered 0 to 5 with item numbers 1 to 6, are
		// placed before Start so they exist when the scene loads.
		for (int i = 0; i < 6; i++)
		{
			Resource("Sound/b_puzzle/Girl/" + i + "_bitem" + (i + 1) + ".wav", 0.4f);
		}
		Start(Configs.Full);
		ToGame();
		Assert.Equal("2DScene", Scene);
		// Two distinct inset heights mean the pieces are laid out in two rows.
		Assert.Equal(2, Peices().Select(p => p.guiTexture.pixelInset.y).Distinct().Count());

		// The first solve sets a timeline. At 0.6 s the piece sits at its slot's x, its name shows
		// and its clip plays. At 1.0 s ScaleDown runs. At 1.6 s the text clears and isSolved is
		// set, so each later solve waits 1.6 s.
		PeiceScript first = SolveOne(true);
		Assert.False(first.isSolved);
		Run("wait 0.6");
		Assert.Equal(first.guiTexture.pixelInset.x, RectOf("slot" + first.Index)[0], 0);
		Assert.Contains(first.Name, Line("topText"));
		Assert.True(first.audio.isPlaying);
		Run("wait 0.4");
		Assert.True(first.animation.IsPlaying("ScaleDown"));
		Assert.Contains(first.Name, Line("topText"));
		Run("wait 0.6");
		Assert.DoesNotContain("item", Line("topText"));
		Assert.True(first.isSolved);

		Click(Peices().First(p => !p.isSolved).name);
		PeiceScript dragged = GameManager.ActivePeice.Peice;
		// (Index + 1) % 6 picks a wrong slot; for example, piece 5 gives slot 0. Only two
		// "OnSolution Called" lines in total then show that the wrong slot did not count and the
		// later release over the right slot did.
		Click("slot" + (dragged.Index + 1) % 6);
		Run("down 0 0", "up " + At(RectOf("slot" + dragged.Index)), "wait 1.6");
		Assert.Equal(2, Regex.Matches(Out.ToString(), "OnSolution Called").Count);
		Assert.Equal(2, Peices().Count(p => p.isSolved));
		// The loop solves the remaining four pieces, 2 to 5, with 1.6 s for each to finish.
		for (int i = 2; i < 6; i++)
		{
			SolveOne(false);
			Run("wait 1.6");
		}
		Run("wait 1.2");
		Assert.Contains("B item 1", Line("topText"));
		Run("wait 6.5");
		Assert.Equal("WinScreen", Scene);
		Run("wait 0.1");
		Assert.True(Find<TriggerOnWin>().WinAudio.isPlaying);
	}

	[Fact]
	public void MusicFadesOffForTheGameAndOnLeavingItButMuteKeepsItSilent()
	{
		Start(Configs.Full);
		ToGame();
		Run("wait 1.1");
		Assert.Empty(Music());
		Click("Back");
		Run("wait 1.1");
		Assert.Equal(new[] { "Music audio music volume 1" }, Music());
		ToGame();
		ClickGui("ToMainMenu");
		Run("wait 2.4");
		Assert.Equal("MainMenu", Scene);
		Assert.Equal(new[] { "Music audio music volume 1" }, Music());
		Click("Play", "Next", "Next", "VoiceMute");
		Assert.Equal(new[] { "Music audio music volume 0" }, Music());
		Click("Play");
		Run("wait 1.1");
		Assert.Empty(Music());
		PlayRound();
		Assert.Equal(0f, Find<TriggerOnWin>().WinAudio.volume);
		Click("MainMenu");
		Run("wait 1.1");
		Assert.Equal(new[] { "Music audio music volume 0" }, Music());
	}

	static string[] Music()
	{
		// Music keeps only the listing lines for the Music object's audio, so an empty result
		// means no such line is listed.
		return EngineHost.Listing().Split('\n').Where(l => l.StartsWith("Music audio")).ToArray();
	}

	[Fact]
	public void TopTextIsSizedToTheScreenInTheBoldConfigurationsColour()
	{
		// The width is fixed before Start because the expected size markup and the 320,730
		// position are for an 800-wide screen.
		EngineHost.ScreenWidth = 800;
		Start(Configs.Full);
		ToGame();
		Assert.Contains("text \"<size=32><color=#FFFF00FF><b></b></color></size>\" at 320,730", Line("topText"));
		Assert.Equal(0.95f, GameManager.topText.transform.position.y);
	}

	[Fact]
	public void DevToolsWritesThePeiceNamesAndTheSoundNamesOfEachVoice()
	{
		foreach (char c in "abcdefghijklmnopqrstuvwxyz")
		{
			Resource("Sound/" + c + "_puzzle/Boy/0_" + c + "boy.wav");
			Resource("Sound/" + c + "_puzzle/Girl/0_" + c + "girl.wav");
		}
		Start(Configs.Full);
		ToGame();
		string[] names = File.ReadAllLines("PieceNames_List.txt");
		// Skip(9).Take(2) checks the tenth and eleventh lines of the written names file.
		Assert.Equal(new[] { "b", "b item 1" }, names.Skip(9).Take(2));
		Assert.Contains("zboy", File.ReadAllLines("soundsList_Boy.txt"));
		Assert.Contains("agirl", File.ReadAllLines("soundsList_Girl.txt"));
	}
}
