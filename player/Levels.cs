/*
 * Fills the engine's build list with one builder per level. The builders, using a few small
 * helpers, create each level's objects when the engine loads it. Fill must run before
 * Engine.Start, because Load indexes Engine.levels. The list index is the level number, and the
 * string beside it is the name that LoadLevel(string) looks up. Every builder starts with Common,
 * and every helper creates objects through Make, which adds a root unless a parent is given. The
 * builders only create objects and set fields; the added scripts get Awake and Start in the next
 * engine frame.
 */
using UnityEngine;

/// <summary>
/// The build list, in the order that LoadLevel(loadedLevel + 1) walks. Each level builds what its scene would hold,
/// in its plainest form: the objects that the scripts look up by name, with the components they take from them, and
/// the scripts' inspector fields. There is no art: every object is a blank placeholder, and the ones that a script
/// moves into view start out of it.
/// </summary>
static class Levels
{
	public static void Fill ()
	{
		// This entry is index 0, so Engine.Start builds the menu, and SceneFive ends up at index
		// 5, where LoadLevel(loadedLevel + 1) asks for 6, which is past the list and throws.
		// Running Fill twice appends all six again, and a lookup by name finds the first copies.
		Engine.levels.Add (("MainMenu", MainMenu));
		Engine.levels.Add (("SceneOne", SceneOne));
		Engine.levels.Add (("SceneTwo", SceneTwo));
		Engine.levels.Add (("SceneThree", SceneThree));
		Engine.levels.Add (("SceneFour", SceneFour));
		Engine.levels.Add (("SceneFive", SceneFive));
	}

	static void MainMenu ()
	{
		GameObject scene = Common ("Scene_0");
		scene.AddComponent<MainMenu> ();
		foreach (string music in new[] { "BgSound", "BgSound2" })
		{
			GameObject source = Make (music);
			source.AddComponent<AudioSource> ();
			source.AddComponent<BgSoundScript> ();
		}
		Sounds ("PlaySound");
		Particles ("BubbleParticls1", "BubbleParticls2", "BubbleParticls21", "BubbleParticls3", "BubbleParticls4");
		Small (Make ("Counter_Top", 0.02f, 8));
		Small (Make ("Burger", -1.16f, -8));
		Small (Make ("Fries", 0.86f, -8));
		Small (Make ("Drink", 2.07f, -8));
		Make ("Text", 0.18f, 8);
		Small (Button ("PlayBtn", scene, "PlayBtnFunc", 0, -1));
		Button ("PrivacyBtn", scene, "PrivacyButton", -5.5f, -4.4f);
		Make ("Click_Particle").AddComponent<Click_Particle_Script> ();
		Make ("Star", -5, 3).AddComponent<Rotation> ();
		Make ("Bubble", 5, 3).AddComponent<ScaleTo> ();
		GameObject glow = Make ("Glow", 0, -4);
		glow.AddComponent<Renderer> ();
		glow.AddComponent<ParticleSystem> ();
		// The Renderer, the ParticleSystem and ParicleRendering all sit on the same Glow object;
		// only sortingorder is set, to 5.
		glow.AddComponent<ParicleRendering> ().sortingorder = 5;
	}

	static void SceneOne ()
	{
		GameObject scene = Common ("Scene_1");
		scene.AddComponent<SceneOne> ();
		scene.AddComponent<SceneOne1> ().M_Objts = Prefabs ("M_Obj", 4);
		Chefs ();
		Make ("Ship", -8, 0);
		Small (Make ("Counter_containr", 0, -2));
		Make ("Hanger", 0.02f, 3);
		Make ("Rod2", 0, 5);
		Make ("LowerBg2", 0, -9.6f);
		Small (Make ("CountreEqlbrm", 0.18f, -3));
		Button ("NextBtn", scene, "NextButton", 10, 0);
		Sounds ("BoatSound", "C_DropSound", "PlaySound");
		Particles ("BubbleParticls1", "BubbleParticls2", "BubbleParticls3", "BubbleParticls4");
		// Make gives the start position and the script gets the other points: the Cloud starts at
		// (-6, 4) and pointB is its mirror at (6, 4).
		Make ("Cloud", -6, 4).AddComponent<CloudMoving> ().pointB = new Vector3 (6, 4, 0);
		fishOneMoving one = Make ("FishOne", -6, -6).AddComponent<fishOneMoving> ();
		one.pointB = new Vector3 (0, -7, 0);
		one.pointC = new Vector3 (6, -6, 0);
		fishTwoMoving two = Make ("FishTwo", 6, -8).AddComponent<fishTwoMoving> ();
		two.pointB = new Vector3 (2, -9, 0);
		two.pointC = new Vector3 (-2, -8, 0);
		two.pointD = new Vector3 (-6, -9, 0);
		fishThreeMoving three = Make ("FishThree", -6, -11).AddComponent<fishThreeMoving> ();
		three.pointB = new Vector3 (0, -12, 0);
		three.pointC = new Vector3 (6, -11, 0);
		Make ("Fish4", 6, -12).AddComponent<fish4Moving> ().pointB = new Vector3 (-6, -12, 0);
		Make ("Fish5", -6, -13).AddComponent<fish5Moving> ().pointB = new Vector3 (6, -13, 0);
	}

	static void SceneTwo ()
	{
		GameObject scene = Common ("Scene_2");
		SceneTwo two = scene.AddComponent<SceneTwo> ();
		// Bar is made before bar_Paty so it can be its parent: local (-2.21, 0.14) under Bar at
		// (0, 4) lands at world (-2.21, 4.14).
		two.bar = Make ("Bar", 0, 4);
		Make ("bar_Paty", -2.21f, 0.14f, two.bar);
		GameObject picker = Make ("PikerBack", 8, 2.25f);
		picker.AddComponent<Drag> ();
		// Patty is a child of PikerBack, so its position is relative: local (0, -0.5) under (8,
		// 2.25) gives world (8, 1.75).
		Button ("Patty", scene, "PattyChange", 0, -0.5f, picker).AddComponent<tk2dSprite> ().SetSprite ("patty-1");
		Make ("PikerBack2", 8, -1).AddComponent<Drag> ();
		Make ("Plate", 8, 1.5f);
		Make ("Indicator", -5.39f, -2.37f);
		Button ("NextBtn", scene, "NextButton", 10, 0);
		Sounds ("MoveSound", "ClockSound", "ClockSound2", "PlaySound");
		Particles ("FireParticls", "EndParticls1", "EndParticls2", "EndParticls3");
	}

	static void SceneThree ()
	{
		GameObject scene = Common ("Scene_3");
		SceneThree three = scene.AddComponent<SceneThree> ();
		three.canvasObj = Make ("Canvas");
		three.panelObj = Make ("ToppingPanel", 0, 0, three.canvasObj);
		three.basePanel = Make ("BasePanel", 0, 0, three.canvasObj);
		Make ("BaseBurgerObj", 0, -600, three.basePanel);
		// The order sauce, salad, meat is the index order that the Icons calls below use as [0],
		// [1] and [2].
		three.topingObjAry = new[] { Make ("SauceObj", 0, 0, three.panelObj), Make ("SaladObj", 0, 0, three.panelObj), Make ("MeatObj", 0, 0, three.panelObj) };
		three.AdsICon_sauce = Icons ("SauceAd", three.topingObjAry[0], 3, 5, 6, 8);
		three.AdsICon_salad = Icons ("SaladAd", three.topingObjAry[1], 1, 4, 5, 7, 9);
		three.AdsICon_meat = Icons ("MeatAd", three.topingObjAry[2], 3, 5, 6, 8);
		three.AdsICon_burger = Icons ("BunAd", three.basePanel, 2, 4, 5, 7);
		three.burgerArray = Prefabs ("Bun", 7);
		three.Sauce_Objts = Prefabs ("Sauce", 8);
		three.Salad_Objts = Prefabs ("Salad", 9);
		three.Meat_Objts = Prefabs ("Meat", 8);
		Make ("BurgerBase");
		Make ("ToppingCollect");
		Make ("BurgerTop", 0, 7).AddComponent<tk2dSprite> ();
		Button ("BasceIcon", scene, "BaseICon_Btn", -4.5f, 2).AddComponent<tk2dSprite> ();
		Make ("Souce_Icon", -0.8f, -7);
		Make ("Salad_Icon", 0.8f, -7);
		Make ("Meat_Icon", 2.4f, -7);
		Button ("NextBtn", scene, "NextButton", 2.5f, 7);
		Button ("ResetBtn", scene, "ResetButton", 1.4f, 7);
		Chefs ();
		Pause (scene);
		Sounds ("MoveSound", "BtnSound1", "BtnSound2", "PlaySound");
		Particles ("EndParticls1", "EndParticls2", "EndParticls3");
	}

	static void SceneFour ()
	{
		GameObject scene = Common ("Scene_4");
		SceneFour four = scene.AddComponent<SceneFour> ();
		four.canvasObj = Make ("Canvas");
		four.panel_type = new[] { Make ("FriesPanel", 0, 0, four.canvasObj), Make ("GlassesPanel", 0, 0, four.canvasObj) };
		four.AdsICon_fries = Icons ("FriesAd", Make ("FriesContainer", 0, 0, four.panel_type[0]), 4, 7, 8, 9);
		four.AdsICon_glass = Icons ("GlassAd", Make ("GlassesContainer", 0, 0, four.panel_type[1]), 3, 5, 8, 9);
		// The panels are hidden only after their containers and icons exist. The engine's Active
		// walk skips an inactive object and everything below it, so none of these is found or
		// updated until its panel is set active.
		four.panel_type[0].SetActive (false);
		four.panel_type[1].SetActive (false);
		four.fries_array = Prefabs ("Fries", 9);
		four.glasses = Prefabs ("Glass", 9);
		Make ("CollectFries");
		Make ("CollectGlass");
		Button ("NextBtn", scene, "NextButton", 2.4f, 7);
		Chefs ();
		Pause (scene);
		Sounds ("BtnSound1", "BtnSound2", "PlaySound");
		Particles ("EndParticls1", "EndParticls2", "EndParticls3");
	}

	static void SceneFive ()
	{
		GameObject scene = Common ("Scene_5");
		scene.AddComponent<SceneFive> ();
		scene.AddComponent<FinalScene> ();
		GameObject drink = Make ("Drink", 2.5f, -1);
		drink.AddComponent<tk2dSprite> ();
		Make ("DrinkMask", 0.05f, 0.6f, drink);
		Make ("DepthMask", 0, -8);
		Make ("Text", 0.07f, 8);
		Button ("RateBtn", scene, "RateButton", 2.14f, -7);
		Button ("HomeBtn", scene, "HomeButton", 0.2f, -7);
		Button ("ReplayBtn", scene, "ReplayButton", -1.64f, -7);
		Chefs ();
		Sounds ("EatSound", "DrinkSound", "PlaySound");
		Particles ("EndParticls1", "EndParticls2", "EndParticls3");
	}

	/// <summary>
	/// What every level holds: its camera, the tap particles and the object that carries the level's script.
	/// </summary>
	static GameObject Common (string scene)
	{
		// Made first, so this is the first root with a Camera component, which is the one
		// Camera.main returns.
		Make ("tk2dCamera").AddComponent<Camera> ();
		Particles ("EatParticls");
		return Make (scene);
	}

	static void Chefs ()
	{
		Make ("D_Chef", -4, -2);
		Make ("Chef", 4, -2);
	}

	/// <summary>
	/// The pause button and the pause panel with its close, home, back and restart buttons.
	/// </summary>
	static void Pause (GameObject scene)
	{
		Button ("Paused_Menu", scene, "Paused_Fun", 5.5f, 4.2f);
		// The panel starts at scale zero; the four buttons after the pause button are its
		// children, placed relative to it.
		GameObject panel = Small (Make ("P_Bg"));
		// Only the close button's tk2dButton starts disabled; the other three stay enabled.
		Button ("P_Resume_X", scene, "Resume_Fun", 2, 2, panel).GetComponent<tk2dButton> ().enabled = false;
		Button ("P_Home", scene, "Home_Fun", -1.5f, 0, panel);
		Button ("P_Back", scene, "Back_Fun", 0, 0, panel);
		Button ("P_Restart", scene, "Restart_Fun", 1.5f, 0, panel);
	}

	/// <summary>
	/// The GameObject constructor adds the Transform and a root entry. The parent is set before the
	/// position so that x and y stay local: the parent setter keeps the world position by rewriting
	/// localPosition, which the next line then overwrites with (x, y).
	/// </summary>
	static GameObject Make (string name, float x = 0, float y = 0, GameObject parent = null)
	{
		GameObject o = new GameObject (name);
		if (parent != null)
			o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3 (x, y, 0);
		return o;
	}

	static GameObject Small (GameObject o)
	{
		o.transform.localScale = new Vector3 (0, 0, 0);
		return o;
	}

	/// <summary>
	/// targetObject gets the given scene object and messageName the method name string exactly as
	/// passed.
	/// </summary>
	static GameObject Button (string name, GameObject target, string message, float x, float y, GameObject parent = null)
	{
		GameObject o = Make (name, x, y, parent);
		tk2dButton button = o.AddComponent<tk2dButton> ();
		button.targetObject = target;
		button.messageName = message;
		return o;
	}

	static void Sounds (params string[] names)
	{
		foreach (string name in names)
			Make (name).AddComponent<AudioSource> ();
	}

	static void Particles (params string[] names)
	{
		foreach (string name in names)
			Make (name).AddComponent<ParticleSystem> ();
	}

	/// <summary>
	/// Prefabs, name1 to nameN, each with a Renderer. They wait under an inactive holder, out of play, as assets
	/// wait outside a scene.
	/// </summary>
	static GameObject[] Prefabs (string name, int count)
	{
		// Prefabs ("Bun", 7) gives a holder named BunPrefabs with children Bun1 to Bun7, with Bun1
		// at index 0; a count of 0 gives an empty array and an empty holder. Only the holder is
		// inactive, so Find and scripts skip the whole set, while each child keeps activeSelf true
		// and a copy made at the root starts active.
		GameObject holder = Make (name + "Prefabs");
		holder.SetActive (false);
		GameObject[] prefabs = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			prefabs[i] = Make (name + (i + 1), 0, 0, holder);
			prefabs[i].AddComponent<Renderer> ();
		}
		return prefabs;
	}

	/// <summary>
	/// The ad icons on the locked items of a panel, in the order of their ids.
	/// </summary>
	static GameObject[] Icons (string name, GameObject panel, params int[] ids)
	{
		// The ids appear only in the names, and the array is packed by position: ids 1, 4, 5, 7, 9
		// give SaladAd1, SaladAd4, SaladAd5, SaladAd7 and SaladAd9 at indexes 0 to 4. No ids give
		// an empty array.
		GameObject[] icons = new GameObject[ids.Length];
		for (int i = 0; i < ids.Length; i++)
			icons[i] = Make (name + ids[i], 0, 0, panel);
		return icons;
	}
}
