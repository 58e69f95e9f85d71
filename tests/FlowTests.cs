/*
 * Plays one two-player match end to end through the host, using only clicks, presses, collisions
 * and waits. It moves from the intro to the menu and lobby, then checks that a press and release
 * of the player button sets Player1 moving. Three goals by Player1 lead to the final results,
 * which are checked before the test returns to the menu with no logged errors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FlowTests : Game
{
	/// <summary>The README's example: a whole two-player match won by player 1 at the goal, from the intro back to the menu.</summary>
	[Fact]
	public void TheReadmeMatchPlaysFromTheIntroToTheResultsAndBackToTheMenu()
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
		for (int round = 1; round <= 3; round++)
		{
			if (round > 1)
			{
				Assert.Equal("SCORE", Scene);
				Click("NextButton");
				Wait(14);
			}
			// Player1 touching the goal wins the round for Rojo. The following wait lets the match
			// move on, and the asserts expect SCORE after each of the first two wins and TRUEWIN
			// after the third.
			Host.Collide(Find("Goal"), Find("Player1"), 5);
			Assert.StartsWith("Rojo  -  ", Get<UILabel>("WinnerLabel1").text);
			Wait(10.1f);
		}
		Assert.Equal("TRUEWIN", Scene);
		Wait(30);
		Assert.Equal("15 :diam:", Get<UILabel>("money_numb_label").text);
		Assert.Equal(new[] { "place_1", "place_2" }, Host.Objects.Where(g => g.name == "StarRoot").Select(g => g.GetComponent<UISprite>().spriteName).OrderBy(n => n));
		Click("Button_Back");
		Assert.Equal("MENU", Scene);
		NoErrors();
	}
}
