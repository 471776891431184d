/*
 * Covers the sides level, reached by ToSides. Fries and a drink are chosen from two panels, one of
 * each is kept, and the fries are carried on with the burger into level 5.
 */
using UnityEngine;
using Xunit;

public class SidesTests : Play
{
	[Fact]
	public void FriesAndADrinkAreChosenAndTheFriesGoOnWithTheBurger ()
	{
		Start (ToSides + "send Scene_4 Choose_Refrshmnt 1");
		Assert.NotNull (Find ("FriesPanel"));
		Assert.Null (Find ("GlassesPanel"));
		More ("send Scene_4 Creat_Fries 1\nsend Scene_4 Choose_Refrshmnt 2\nwait 0.6");
		Assert.Null (Find ("FriesPanel"));
		Assert.NotNull (Find ("GlassesPanel"));
		Assert.Equal (new[] { "Fries1(Clone)" }, Children ("CollectFries"));
		At ("Fries1(Clone)", -2.4f, -1.621f);
		// Next waits off screen at y 7 until a drink is chosen as well, then comes in to (2.396,
		// 0.891).
		At ("NextBtn", 2.4f, 7);
		More ("send Scene_4 Creat_Glass 2\nwait 0.6");
		Assert.Equal (new[] { "Glass2(Clone)" }, Children ("CollectGlass"));
		At ("Glass2(Clone)", 2.542f, -0.969f);
		At ("NextBtn", 2.396f, 0.891f);
		string printed = More ("click NextBtn\nwait 0.8");
		Assert.Contains ("ad chartboost Failed", printed);
		Assert.Equal (5, Application.loadedLevel);
		// The fries go on as a child of BurgerBase; the drink holder is not carried.
		Assert.Equal ("BurgerBase", Find ("CollectFries").transform.parent.name);
		Assert.Null (Find ("CollectGlass"));
	}

	[Fact]
	public void OneOfEachIsKeptLockedOnesAreNotPlacedAndNextAppearsOnce ()
	{
		Start (ToSides + "send Scene_4 Creat_Fries 2\nsend Scene_4 Creat_Fries 3\nsend Scene_4 Creat_Fries 4\n"
			+ "send Scene_4 Creat_Glass 1\nsend Scene_4 Creat_Glass 6\nsend Scene_4 Creat_Glass 3\nwait 0.3");
		// Fries3 replaces Fries2. Fries 4 is locked, so Fries3 stays and the unlock pref stays 0.
		// The later Glass 3 tap leaves Glass6 in place.
		Assert.Equal (new[] { "Fries3(Clone)" }, Children ("CollectFries"));
		Assert.Equal (new[] { "Glass6(Clone)" }, Children ("CollectGlass"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Type1_Fries4"));
		At ("NextBtn", 2.396f, 0.891f);
		// Moving Next by hand and waiting shows that its showing move does not run a second time.
		Find ("NextBtn").transform.position = new Vector3 (0, 9, 0);
		More ("wait 0.1");
		At ("NextBtn", 0, 9);
	}

	[Fact]
	public void NextAdsTakeTurnsOnEachVisit ()
	{
		string first = Start (ToEating);
		string second = More ("click ReplayBtn\nwait 0.8\n" + Grill + Burger + Sides + Eating);
		// IndexOf finds the level 4 line, so only the ad shown on leaving the sides level is
		// checked. The two visits alternate ad kinds, and the Value pref counts them.
		Assert.Contains ("ad chartboost Failed\n", first.Substring (first.IndexOf ("level 4")));
		Assert.Contains ("ad video Failed\n", second.Substring (second.IndexOf ("level 4")));
		Assert.Equal (2, PlayerPrefs.GetInt ("Value"));
	}
}
