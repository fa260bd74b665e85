using System.Linq;
using UnityEngine;
using Xunit;
using Configs = BuildConfigurations.BuildConfigs;

public class GameTests : Play
{
	/// <summary>
	/// MainMenu to the game through the puzzle, letter and voice scenes.
	/// </summary>
	protected static void ToGame()
	{
		Click("Play", "Next", "Next", "Play");
		Run("wait 0.1");
	}

	protected static PeiceScript[] Peices()
	{
		return GameObject.FindGameObjectsWithTag("peice").Select(p => p.GetComponent<PeiceScript>()).ToArray();
	}

	/// <summary>
	/// Picks up the top piece of a stack and drops it on its slot, first on a wrong slot when asked.
	/// </summary>
	protected static PeiceScript SolveOne(bool wrongFirst)
	{
		Click(Peices().First(p => !p.isSolved).name);
		PeiceScript held = GameManager.ActivePeice.Peice;
		if (wrongFirst)
		{
			Click("slot" + (held.Index + 1) % 6);
		}
		Click("slot" + held.Index);
		return held;
	}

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

		for (int i = 1; i < 6; i++)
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
}
