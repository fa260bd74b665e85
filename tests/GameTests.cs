using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Configs = BuildConfigurations.BuildConfigs;

public class GameTests : Play
{
	[Fact]
	public void ARoundSolvesEachPeiceOnItsSlotAndEndsOnTheWinScreen()
	{
		for (int i = 0; i < 6; i++)
		{
			Resource("Sound/b_puzzle/Girl/" + i + "_bitem" + (i + 1) + ".wav", 0.4f);
		}
		Start(Configs.Full);
		ToGame();
		Assert.Equal("2DScene", Scene);
		Assert.Equal(2, Peices().Select(p => p.guiTexture.pixelInset.y).Distinct().Count());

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

		PeiceScript dragged = Peices().First(p => !p.isSolved);
		Run("down " + At(RectOf(dragged.name)));
		Run("up " + At(RectOf("slot" + GameManager.ActivePeice.Peice.Index)), "wait 1.6");
		Assert.Equal(2, Peices().Count(p => p.isSolved));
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
	public void MusicFadesOffForTheGameAndOnAfterTheWinButMuteKeepsItSilent()
	{
		Start(Configs.Full);
		Click("Play", "Next", "Next", "VoiceMute", "Play");
		AudioSource music = Find<AudioSourceCtrl>().Sound;
		Run("wait 1.1");
		Assert.False(music.isPlaying);
		PlayRound();
		Assert.Equal("WinScreen", Scene);
		Assert.Equal(0f, Find<TriggerOnWin>().WinAudio.volume);
		Click("MainMenu");
		Run("wait 1.1");
		Assert.True(music.isPlaying);
		Assert.Equal(0f, music.volume);
	}

	[Fact]
	public void TopTextIsSizedToTheScreenInTheBoldConfigurationsColour()
	{
		EngineHost.ScreenWidth = 800;
		Start(Configs.Full);
		ToGame();
		Assert.Contains("text \"<size=32><color=#FFFF00FF><b></b></color></size>\"", Line("topText"));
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
		Assert.Equal(new[] { "b", "b item 1" }, names.Skip(9).Take(2));
		Assert.Contains("zboy", File.ReadAllLines("soundsList_Boy.txt"));
		Assert.Contains("agirl", File.ReadAllLines("soundsList_Girl.txt"));
	}
}
