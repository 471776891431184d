/*
 * Drives the burger level through the Play helpers. A command path reaches the level, and further
 * commands tap icons or call the level's methods with send. The asserts then read positions,
 * sprite names, children and button states off the scene. The ad result stays Failed unless a test
 * sets Finished and puts it back, so most asserts expect Failed lines. GameObject.Find sees only
 * active objects, so a null Find means the object is hidden or gone.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class BurgerTests : Play
{
	[Fact]
	public void BurgerIsBuiltAndCarriedOn ()
	{
		Start (ToBurger + "click BasceIcon");
		Assert.NotNull (Find ("BasePanel"));
		More ("send Scene_3 Creat_Burger 1\nwait 0.6");
		Assert.Equal (new[] { "Bun1(Clone)" }, Children ("BurgerBase"));
		At ("Bun1(Clone)", -0.13f, -1.637f);
		Assert.Equal ("burger-top-1", Sprite ("BurgerTop"));
		At ("Meat_Icon", 2.4f, -3.9f);
		More ("send Scene_3 ToppingSelection 3");
		Assert.NotNull (Find ("MeatObj"));
		// Choosing a topping kind closes the base choice: the base panel goes and the base icon is
		// greyed with its button off.
		Assert.Null (Find ("BasePanel"));
		Assert.False (Find ("BasceIcon").GetComponent<tk2dButton> ().enabled);
		Assert.Equal (0.5f, Find ("BasceIcon").GetComponent<tk2dSprite> ().color.a);
		More ("send Scene_3 Creat_Meat 1\nwait 1.1");
		// Meat1 takes the first topping slot, at the same point and sorting order 11 that the
		// ten-topping test checks for child 0.
		At ("Meat1(Clone)", -0.05f, -1.49f);
		Assert.Equal (11, Find ("Meat1(Clone)").GetComponent<Renderer> ().sortingOrder);
		At ("NextBtn", 2.5f, 3.33f);
		At ("ResetBtn", 1.4f, 3.33f);
		string printed = More ("click NextBtn\nwait 1.5");
		Assert.Contains ("ad interstitial Failed", printed);
		Assert.Equal (4, Application.loadedLevel);
		// After Next the burger is carried into level 4 with its bun, the topping stack and the
		// top, in that order. The top rests at y -0.878 here, against 0.68 under ten toppings.
		Assert.Equal (new[] { "Bun1(Clone)", "ToppingCollect", "BurgerTop" }, Children ("BurgerBase"));
		At ("BurgerTop", -0.058f, -0.878f);
	}

	[Fact]
	public void TenToppingsFillTheirSlotsInOrderThenThePanelCloses ()
	{
		Start (ToBurger + "send Scene_3 Creat_Burger 1\nsend Scene_3 ToppingSelection 1");
		foreach (string pick in new[] { "Sauces 1", "Meat 2", "Salad 2", "Sauces 2", "Meat 1", "Salad 3", "Sauces 4", "Meat 4", "Salad 6", "Sauces 7" })
			More ("send Scene_3 Creat_" + pick + "\nwait 0.1");
		More ("wait 1");
		Transform stack = Find ("ToppingCollect").transform;
		// The send names are plural (Sauces) but the placed objects are not (Sauce1), so only
		// "(Clone)" is stripped before comparing.
		Assert.Equal (new[] { "Sauce1", "Meat2", "Salad2", "Sauce2", "Meat1", "Salad3", "Sauce4", "Meat4", "Salad6", "Sauce7" },
			Children ("ToppingCollect").Select (name => name.Replace ("(Clone)", "")));
		// Sorting order counts up from 11 by stack index, so each topping draws over the one below
		// it; child 9 has 20.
		for (int i = 0; i < 10; i++)
			Assert.Equal (11 + i, stack.GetChild (i).GetComponent<Renderer> ().sortingOrder);
		// Slots are not evenly spaced: child 0 to child 1 rises 0.654, while child 1 to child 9
		// rises only 0.719 in all.
		At (stack.GetChild (0), -0.05f, -1.49f);
		At (stack.GetChild (1), -0.088f, -0.836f);
		At (stack.GetChild (9), 0.054f, -0.117f);
		Assert.Null (Find ("ToppingPanel"));
		Assert.Equal (0, Find ("Souce_Icon").transform.localScale.x);
		More ("click NextBtn\nwait 1.1");
		At ("BurgerTop", -0.081f, 0.68f);
	}

	[Fact]
	public void OneBunIsKeptAndLockedItemsWithoutAFinishedVideoAreNotPlaced ()
	{
		// Bun 3 replaces bun 1. The four taps after the first wait are all on locked items; each
		// prints one failed rewarded-video line and places nothing.
		string printed = Start (ToBurger + "send Scene_3 Creat_Burger 1\nsend Scene_3 Creat_Burger 3\nwait 0.3\n"
			+ "send Scene_3 Creat_Burger 2\nsend Scene_3 Creat_Sauces 3\nsend Scene_3 Creat_Salad 1\nsend Scene_3 Creat_Meat 5\nwait 0.3");
		Assert.Equal (new[] { "Bun3(Clone)" }, Children ("BurgerBase"));
		Assert.Empty (Children ("ToppingCollect"));
		Assert.Equal (4, Regex.Matches (printed, "ad rewardedVideo Failed").Count);
		foreach (string pref in new[] { "Type1_Burger2", "Type1_Sauce3", "Type1_Salad1", "Type1_Meat5" })
			Assert.Equal (0, PlayerPrefs.GetInt (pref));
	}

	[Theory]
	[InlineData (ToBurger, "Creat_Burger", 4, "Type1_Burger4", "AdsICon_burger", 1, "Bun4(Clone)")]
	[InlineData (ToBurger, "Creat_Sauces", 3, "Type1_Sauce3", "AdsICon_sauce", 0, "Sauce3(Clone)")]
	[InlineData (ToBurger, "Creat_Salad", 9, "Type1_Salad9", "AdsICon_salad", 4, "Salad9(Clone)")]
	[InlineData (ToBurger, "Creat_Meat", 8, "Type1_Meat8", "AdsICon_meat", 3, "Meat8(Clone)")]
	[InlineData (ToSides, "Creat_Fries", 7, "Type1_Fries7", "AdsICon_fries", 1, "Fries7(Clone)")]
	[InlineData (ToSides, "Creat_Glass", 5, "Type1_Glass5", "AdsICon_glass", 1, "Glass5(Clone)")]
	public void FinishedVideoUnlocksTheItemForTheNextTap (string path, string method, int id, string pref, string icons, int icon, string placed)
	{
		// The burger path's methods are on Scene_3 and the sides path's on Scene_4. The same tap
		// line is sent twice.
		string scene = path == ToBurger ? "Scene_3" : "Scene_4";
		string tap = "send " + scene + " " + method + " " + id + "\n";
		Start (path);
		// Failed is put back in finally, so a failing assert cannot leave later tests seeing
		// finished videos.
		Advertisement.result = ShowResult.Finished;
		try
		{
			Assert.Contains ("ad rewardedVideo Finished", More (tap));
		}
		finally
		{
			Advertisement.result = ShowResult.Failed;
		}
		Assert.Equal (1, PlayerPrefs.GetInt (pref));
		Assert.False (Icon (scene, icons, icon).activeSelf);
		// The first tap only unlocks the item; it is placed on the second tap.
		Assert.Null (Find (placed));
		More (tap + "wait 0.1");
		Assert.NotNull (Find (placed));
		// Restarting reloads the level, and the ad icon stays hidden because the unlock outlasts
		// the reload.
		More ("click P_Restart\nwait 1.8");
		Assert.False (Icon (scene, icons, icon).activeSelf);
	}

	[Fact]
	public void PauseAndResumeSwapThePanelTheButtonsAndTheCanvas ()
	{
		// Both levels have the pause menu, so the same checks run on each path in turn, each from
		// a fresh Start.
		foreach (string path in new[] { ToBurger, ToSides })
		{
			Start (path);
			// Pausing shows an ad, swaps which of the two buttons is live, hides the canvas and
			// grows P_Bg to scale 1. Resuming undoes each of these.
			Assert.Contains ("ad video Failed", More ("click Paused_Menu\nwait 1"));
			Assert.False (Find ("Paused_Menu").GetComponent<tk2dButton> ().enabled);
			Assert.True (Find ("P_Resume_X").GetComponent<tk2dButton> ().enabled);
			Assert.Null (Find ("Canvas"));
			Assert.Equal (1, Find ("P_Bg").transform.localScale.x, 3);
			More ("click P_Resume_X\nwait 1");
			Assert.True (Find ("Paused_Menu").GetComponent<tk2dButton> ().enabled);
			Assert.False (Find ("P_Resume_X").GetComponent<tk2dButton> ().enabled);
			Assert.NotNull (Find ("Canvas"));
			Assert.Equal (0, Find ("P_Bg").transform.localScale.x, 3);
		}
	}

	/// <summary>
	/// burgerParts: the children of the burger base in the level loaded, -1 where there is none.
	/// </summary>
	[Theory]
	[InlineData (ToBurger, "P_Home", 0, -1)]
	[InlineData (ToBurger, "P_Back", 2, -1)]
	[InlineData (ToBurger, "P_Restart", 3, 0)]
	[InlineData (ToBurger, "ResetBtn", 3, 0)]
	[InlineData (ToSides, "P_Home", 0, -1)]
	[InlineData (ToSides, "P_Back", 3, 0)]
	[InlineData (ToSides, "P_Restart", 4, 3)]
	public void MenuButtonsLoadTheirLevelAndHomeAndBackDropTheBurger (string path, string button, int level, int burgerParts)
	{
		// Waiting 1.1 seconds lets the new level load. For example, P_Restart from the sides level
		// gives level 4 with bun, topping stack and top still on BurgerBase (3). P_Back from the
		// same level gives level 3 with BurgerBase emptied (0).
		Start (path + "click " + button + "\nwait 1.1");
		Assert.Equal (level, Application.loadedLevel);
		GameObject burger = Find ("BurgerBase");
		Assert.Equal (burgerParts, burger == null ? -1 : burger.transform.childCount);
	}

	/// <summary>
	/// Reads a GameObject[] field by name off the scene object's script through reflection, then
	/// indexes it. The script is whichever MonoBehaviour GetComponent returns. The field must be a
	/// public instance field of that type, or the call throws.
	/// </summary>
	static GameObject Icon (string scene, string field, int index)
	{
		MonoBehaviour script = Find (scene).GetComponent<MonoBehaviour> ();
		return ((GameObject[])script.GetType ().GetField (field).GetValue (script))[index];
	}
}
