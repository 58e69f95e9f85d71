using UnityEngine;
using Xunit;

public class FlowTests : Game
{
	/// <summary>The README's flow: intro, menu, a lobby with two humans, a level, a charged dash, the goal, the score screen.</summary>
	[Fact]
	public void MainFlowReachesTheScoreScreenAndTheNextLevel()
	{
		Host.LoadFirst("INTRO");
		Wait(18.1f);
		Assert.Equal("MENU", Scene);
		Click("Button_Play");
		Wait(0.1f);
		Click("Seat1");
		Wait(3.5f);
		Click("Seat2");
		Click("Button_Start");
		Assert.StartsWith("level_", Scene);
		Wait(14);
		Host.Press(Find("ButtonP1"));
		Wait(1);
		Host.Release(Find("ButtonP1"));
		Host.Frame();
		Assert.True(Find("Player1").GetComponent<Rigidbody>().velocity.magnitude > 0);
		Host.Collide(Find("Goal"), Find("Player1"), 5);
		Wait(10.1f);
		Assert.Equal("SCORE", Scene);
		Assert.Equal(1, Get<Game_stats>("Game_stats").player1_winned_games);
		Click("NextButton");
		Assert.StartsWith("level_", Scene);
		NoErrors();
	}
}
