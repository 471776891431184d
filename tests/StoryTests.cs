/*
 * Plays the story level and the level changes around it: the story's sounds and end place, Escape
 * going back, chef swapping by chef_num, and thrown-in objects.
 */
using UnityEngine;
using Xunit;

public class StoryTests : Play
{
	[Fact]
	public void StoryEndsWithTheNextButtonAndMovesOn ()
	{
		string printed = Start (Story + "wait 25");
		// Output before the level 1 line belongs to the title and is cut off.
		printed = printed.Substring (printed.IndexOf ("level 1"));
		Assert.Contains ("sound BoatSound play", printed);
		Assert.Contains ("sound BoatSound stop", printed);
		Assert.Contains ("sound C_DropSound play", printed);
		Assert.Contains ("particles BubbleParticls4", printed);
		At ("tk2dCamera", 0, -9.6f);
		Assert.Equal ("LowerBg2", Find ("CountreEqlbrm").transform.parent.name);
		At ("CountreEqlbrm", 0.178f, -10.3f);
		At ("NextBtn", 2.362f, -13.25f);
		// The level changes between 0.68 and 0.70 seconds after the click.
		printed = More ("click NextBtn\nwait 0.68");
		Assert.Equal (1, Application.loadedLevel);
		printed += More ("wait 0.02");
		Assert.Contains ("sound PlaySound play", printed);
		Assert.Contains ("ad interstitial Failed", printed);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Theory]
	[InlineData (Story, 0)]
	[InlineData (ToGrill, 1)]
	[InlineData (ToBurger, 2)]
	public void EscapeGoesBackOneLevel (string path, int level)
	{
		Start (path + "key Escape");
		Assert.Equal (level, Application.loadedLevel);
	}

	[Theory]
	[InlineData (1, -1, 0)]
	[InlineData (2, 0, 1)]
	[InlineData (0, 1, 1)]
	public void ChefsSwapByChefNumber (int chef, float dChefScale, float chefScale)
	{
		// chef_num is set before Start, so the first level already reads it, and it is set back to
		// 0 in finally.
		GameManager.Instance.chef_num = chef;
		try
		{
			Start ("");
			// Grill and Burger run as one step, so the chefs are checked on levels 1, 3, 4 and 5.
			foreach (string step in new[] { Story, Grill + Burger, Sides, Eating })
			{
				More (step);
				Assert.Equal (dChefScale, Find ("D_Chef").transform.localScale.x);
				Assert.Equal (chefScale, Find ("Chef").transform.localScale.x);
			}
		}
		finally
		{
			GameManager.Instance.chef_num = 0;
		}
	}

	[Fact]
	public void ThrownInObjectJumpsFromThePointerToARandomSpot ()
	{
		string printed = Start (Story + "send Scene_1 Creat_Objs 2");
		Assert.Equal (2, GameManager.Instance.i_isObj);
		Assert.Contains ("Obj Index : 2", printed);
		// The object first appears at (0, -1). After 1.1 seconds it has jumped to a spot inside
		// the ranges below.
		At ("M_Obj2(Clone)", 0, -1);
		More ("wait 1.1");
		Vector3 spot = Find ("M_Obj2(Clone)").transform.position;
		Assert.InRange (spot.x, 1.38f, 4.39f);
		Assert.InRange (spot.y, -1.5f, 1.5f);
	}
}
