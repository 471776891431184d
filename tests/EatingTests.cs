/*
 * Runs the eating level, reached by the full ToEating path, covering drinking from the glass,
 * biting the burger by tapping points on Scene_5, the end buttons and rate-call masks. Tests that
 * change GameManager.Instance fields reset them in finally, because that static instance outlasts
 * a test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EatingTests : Play
{
	/// <summary>
	/// Fourteen taps at the burger's centre; with one more tap before them they finish the meal in
	/// the first test.
	/// </summary>
	static readonly string Bites = string.Concat (Enumerable.Repeat ("click Scene_5 0 0\n", 14));

	[Fact]
	public void EatingDrinksBitesAndEndsAtHome ()
	{
		Start (ToEating);
		Assert.Equal ("drink-2", Sprite ("Drink"));
		At ("BurgerBase", 0.23f, 0.3f);
		At ("CollectFries", 0.08f, 0.58f);
		Assert.Contains ("sound DrinkSound play", More ("send Scene_5 Glass_Down\nwait 0.5\nsend Scene_5 Glass_Up\nwait 0.5"));
		Assert.Equal (0.45f, Find ("DrinkMask").transform.localPosition.y, 2);
		More ("send Scene_5 Glass_Down\nwait 2");
		// Down then up leaves the mask at 0.45; two more seconds down lower it to about 0.12.
		Assert.InRange (Find ("DrinkMask").transform.localPosition.y, 0.119f, 0.1251f);
		string printed = More ("click Scene_5 0.5 0.5\n" + Bites + "wait 1.1");
		Assert.Contains ("sound EatSound play", printed);
		At ("RateBtn", 2.141f, -3.253f);
		At ("HomeBtn", 0.201f, -3.358f);
		At ("ReplayBtn", -1.644f, -3.231f);
		More ("click HomeBtn\nwait 0.7");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Null (Find ("BurgerBase"));
	}

	[Fact]
	public void OnlyTapsOnTheBurgerBiteAndTheEndButtonsComeOnce ()
	{
		// Of these three taps only the last, at (1.6, 2.1), counts as a bite and leaves a mask at
		// that point.
		Start (ToEating + "click Scene_5 1.8 0\nclick Scene_5 0 -2.1\nclick Scene_5 1.6 2.1");
		Assert.Equal (1, GameManager.Instance.eatCount);
		At ("DepthMask(Clone)", 1.6f, 2.1f);
		More (Bites + "wait 0.1");
		Assert.Equal (16, GameManager.Instance.eatCount);
		// Bites keep counting after the end buttons appear: one more tap takes the count from 16
		// to 17.
		More ("click Scene_5 0 0\nwait 0.1");
		Assert.Equal (17, GameManager.Instance.eatCount);
	}

	[Fact]
	public void ReplayStartsTheStoryAgainAndRateOpensTheStore ()
	{
		Start (ToEating);
		string printed = More ("click RateBtn");
		Assert.Contains ("sound PlaySound play", printed);
		Assert.Contains ("open https://play.google.com/store/apps/details?id=", printed);
		printed = More ("click ReplayBtn\nwait 0.7");
		Assert.Contains ("ad chartboost Failed", printed);
		Assert.Equal (1, Application.loadedLevel);
		Assert.Null (Find ("BurgerBase"));
	}

	[Theory]
	[InlineData (true, "1 1", true)]
	[InlineData (true, "2 0", false)]
	[InlineData (false, "1 1", false)]
	public void MasksAreAddedOnlyInsideWhileTheRateCallIsSet (bool rateCall, string point, bool added)
	{
		Start (ToEating);
		// The flag is set back to false in finally so it cannot carry into other tests.
		GameManager.Instance.b_isRateCall = rateCall;
		try
		{
			More ("send Scene_5 AddMask " + point);
		}
		finally
		{
			GameManager.Instance.b_isRateCall = false;
		}
		Assert.Equal (added, Find ("DepthMask(Clone)") != null);
	}
}
