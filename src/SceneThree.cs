/*
 * Runs a burger-building scene: the player picks a bun, then stacks sauces, salads and meats on
 * it. Each item is spawned at the pointer's position and jumps to a fixed spot on the stack. The
 * selection methods check a PlayerPrefs unlock flag for certain item numbers. They either spawn
 * the item through the matching _Call method or ask AdsHandler for a video ad, whose true result
 * sets the flag and hides the lock icons. One topping count on GameManager.Instance is shared by
 * all three topping kinds and picks each topping's landing point, its sorting order and, in
 * NextButton, the bun top's height.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Advertisements;

public class SceneThree : MonoBehaviour
{
	/// <summary>
	/// Topping lists shown one at a time by ToppingSelection: index 0 for type 1 (alongside
	/// SauceObj), 1 for type 2 (SaladObj), 2 for type 3 (MeatObj).
	/// </summary>
	public GameObject[] topingObjAry;
	public GameObject panelObj;
	public GameObject canvasObj;
	public GameObject basePanel;
	/// <summary>
	/// Lock overlays for ad-gated items, in ascending item-number order; for example sauces 3, 5, 6
	/// and 8 map to indices 0 to 3, as RemoveIcon_Sauce reads them.
	/// </summary>
	public GameObject[] AdsICon_sauce;
	public GameObject[] AdsICon_salad;
	public GameObject[] AdsICon_meat;
	public GameObject[] AdsICon_burger;
	/// <summary>
	/// Prefab arrays indexed by item number minus one, so item 1 spawns element 0; an item number
	/// of 0 or one above the array length would throw IndexOutOfRangeException.
	/// </summary>
	public GameObject[] Salad_Objts;
	public GameObject[] Meat_Objts;
	public GameObject[] Sauce_Objts;
	public GameObject[] burgerArray;

	/// <summary>
	/// Depth and offset added to the pointer position when it is turned into a world point for each
	/// spawned item.
	/// </summary>
	private Vector3 screenPoint;
	private Vector3 offset;

	GameObject CurrPref;

	/// <summary>
	/// Last pointer position in screen space, rewritten by every spawn method just before it is
	/// converted.
	/// </summary>
	public Vector3 curScreenPoint;

	/// <summary>
	/// Shows only the chef chosen on GameManager. Chef 1 shows D_Chef mirrored horizontally (x
	/// scale -1) and hides Chef by scaling it to zero; chef 2 does the opposite at normal scale.
	/// The 0.01 s tweens make the swap look instant, and any other value leaves both chefs as
	/// placed in the scene.
	/// </summary>
	void Awake()
	{
		if(GameManager.Instance.chef_num==1)
		{
			iTween.ScaleTo(GameObject.Find("D_Chef"),iTween.Hash("x",-1f,"y",1f,"time",0.01f,"islocal",true,"easetype",iTween.EaseType.linear));
			iTween.ScaleTo(GameObject.Find("Chef"),iTween.Hash("x",0f,"y",0f,"time",0.01f,"islocal",true,"easetype",iTween.EaseType.linear));
		}
		if(GameManager.Instance.chef_num==2)
		{
			iTween.ScaleTo(GameObject.Find("Chef"),iTween.Hash("x",1f,"y",1f,"time",0.01f,"islocal",true,"easetype",iTween.EaseType.linear));
			iTween.ScaleTo(GameObject.Find("D_Chef"),iTween.Hash("x",0f,"y",0f,"time",0.01f,"islocal",true,"easetype",iTween.EaseType.linear));
		}
	}

	// Use this for initialization
	IEnumerator Start ()
	{
		yield return new WaitForSeconds(0.0f);

			// Both selection panels start hidden until a base or topping icon is pressed.
			panelObj.SetActive(false);
			basePanel.SetActive(false);
			GameObject.Find("EndParticls1").GetComponent <ParticleSystem>().Play();
			GameObject.Find("EndParticls2").GetComponent <ParticleSystem>().Play();
			GameObject.Find("EndParticls3").GetComponent <ParticleSystem>().Play();

			// The topping count lives on the shared GameManager, so it is reset here; a count left
			// from an earlier visit would send new toppings to the wrong landing spots and sorting
			// orders.
			GameManager.Instance.topng_indexCount=0;
			// After a short pause the move sound plays and every lock icon whose unlock flag is
			// already stored is hidden, so items unlocked in earlier sessions show as free.
			yield return new WaitForSeconds(0.65f);
			GameObject.Find ("MoveSound").GetComponent<AudioSource>().Play();
			RemoveIcon_Sauce();
			RemoveIcon_Salad();
			RemoveIcon_Meat();
			RemoveIcon_Burger();
	}

	/// <summary>
	/// Opens the topping panel for type 1, 2 or 3, shows only that type's list and bounces its
	/// object up and back down. For type 1, SauceObj rises to y 311.5 over 0.2 s, then after a 0.3
	/// s delay moves to -311.5. Any other type still opens the panel and disables the base icon but
	/// changes no list.
	/// </summary>
	void ToppingSelection(int topingType)
	{
		panelObj.SetActive(true);
		basePanel.SetActive(false);
		// The base icon is disabled and dimmed to half alpha while the topping panel is open.
		GameObject.Find("BasceIcon").GetComponent <tk2dButton>().enabled=false;
		GameObject.Find("BasceIcon").GetComponent <tk2dSprite>().color=new Color(1.0f,1.0f,1.0f,0.5f);

		switch(topingType)
			{
			case 1:
				topingObjAry[0].SetActive(true);
				topingObjAry[1].SetActive(false);
				topingObjAry[2].SetActive(false);

				iTween.MoveTo(GameObject.Find("SauceObj"),iTween.Hash("x",0f,"y",311.5009,"time",0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
				iTween.MoveTo(GameObject.Find("SauceObj"),iTween.Hash("x",0f,"y",-311.5009f,"time",0.2f,"delay",0.3f,"islocal",true,"easetype",iTween.EaseType.linear));
				break;

			case 2:
				topingObjAry[0].SetActive(false);
				topingObjAry[1].SetActive(true);
				topingObjAry[2].SetActive(false);

				iTween.MoveTo(GameObject.Find("SaladObj"),iTween.Hash("x",0f,"y",373f,"time",0.3f,"islocal",true,"easetype",iTween.EaseType.linear));
				iTween.MoveTo(GameObject.Find("SaladObj"),iTween.Hash("x",0f,"y",-373f,"time",0.3f,"delay",0.35f,"islocal",true,"easetype",iTween.EaseType.linear));
				break;

			case 3:
				topingObjAry[0].SetActive(false);
				topingObjAry[1].SetActive(false);
				topingObjAry[2].SetActive(true);

				iTween.MoveTo(GameObject.Find("MeatObj"),iTween.Hash("x",0f,"y",362.2503f,"time",0.3f,"islocal",true,"easetype",iTween.EaseType.linear));
				iTween.MoveTo(GameObject.Find("MeatObj"),iTween.Hash("x",0f,"y",-362.2503f,"time",0.3f,"delay",0.35f,"islocal",true,"easetype",iTween.EaseType.linear));
				break;
			}
		GameObject.Find ("BtnSound2").GetComponent<AudioSource>().Play();
	}


	/// <summary>
	/// Shows the base panel and toggles BaseBurgerObj's slide. If it sits below y 0 it moves up to
	/// 219.5, otherwise down to -219.5, so repeated presses alternate.
	/// </summary>
	void BaseICon_Btn()
	{
		basePanel.SetActive(true);
		panelObj.SetActive(false);
		if(GameObject.Find("BaseBurgerObj").transform.localPosition.y < 0f)
		{
		
			iTween.MoveTo(GameObject.Find("BaseBurgerObj"),iTween.Hash("x",0f,"y",219.5004f,"time",0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		}
		else
		{
	
			iTween.MoveTo(GameObject.Find("BaseBurgerObj"),iTween.Hash("x",0f,"y",-219.5004f,"time",0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		}

	}


	//Select the Base of Burger
	public void Creat_Burger(int burgr)
	{
		// The bun number is stored first because both Creat_Burger_Call and the ad callback in
		// ShowResult read it from GameManager. Buns 2, 4, 5 and 7 need the key "Type1_Burger" plus
		// the number (e.g. "Type1_Burger4") to equal 1. PlayerPrefs.GetInt returns 0 for a missing
		// key, so a bun never unlocked goes to ShowResult and is not spawned; every other number
		// spawns directly.
		GameManager.Instance.burgr_num=burgr;

		switch (GameManager.Instance.burgr_num) 
		{
			case 2:
			case 4:
			case 5:
			case 7:
			Debug.Log ("add call");
			if(PlayerPrefs.GetInt("Type1_Burger"+GameManager.Instance.burgr_num)==1)
			{
				Creat_Burger_Call();
				Debug.Log ("add call 2");
			}
			else
				ShowResult();
			
			break;

		default:
			Creat_Burger_Call();
			Debug.Log ("default add call");
			break;
		}
	}
	//Called to Place Burger Base in Front of the Player
	public void Creat_Burger_Call()
	{

		// Spawns the chosen bun and lays out the topping icons. The bun top sprite is named from
		// the number, so bun 3 uses "burger-top-3" and spawns burgerArray[2].
		GameObject.Find("BurgerTop").GetComponent <tk2dSprite>().SetSprite ("burger-top-"+GameManager.Instance.burgr_num);

		// The new bun starts at the pointer's world position with z forced to 0, then jumps to its
		// fixed place, so it appears to fly from the press point.
		curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint + offset);

		GameObject obj;
		// If a bun is already under BurgerBase, its last child is scheduled for removal and the
		// new bun takes its place; with none, the bun is simply added.
		if (GameObject.Find ("BurgerBase").transform.childCount >= 1)
		{
			// The old bun is destroyed 0.25 s later, so it is still visible while the new one
			// starts its jump. The last child is the newest bun; earlier ones are already going.
			Destroy (GameObject.Find ("BurgerBase").transform.GetChild (GameObject.Find ("BurgerBase").transform.childCount - 1).gameObject,0.25f);
			obj = Instantiate(burgerArray[GameManager.Instance.burgr_num-1])as GameObject;
			obj.transform.parent=GameObject.Find ("BurgerBase").transform;
			obj.transform.position=new Vector3(curPosition.x,curPosition.y,0);

		}
		else
		{
			obj=Instantiate(burgerArray[GameManager.Instance.burgr_num-1])as GameObject;
			obj.transform.parent=GameObject.Find ("BurgerBase").transform;
			obj.transform.position=new Vector3(curPosition.x,curPosition.y,0);
		}
		// DOJump to the bun's resting point with jump power 3, one jump, over 0.5 s, while iTween
		// brings it to unit scale over the same time.
		obj.transform.DOJump(new Vector3(-0.13f,-1.637444f,0), 3, 1, 0.5f, false).SetEase(DG.Tweening.Ease.Linear);
		iTween.ScaleTo(obj,iTween.Hash("x",1f,"y",1f,"time",0.5f,"islocal",true,"easetype",iTween.EaseType.linear));

		// Slides the three topping icons into a row at y -3.9, 1.6 units apart (x -0.8, 0.8, 2.4),
		// then shakes each with a punch rotation.
		iTween.MoveTo(GameObject.Find("Souce_Icon"),iTween.Hash("x",-0.8f,"y",-3.9f,"time",0.5f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("Salad_Icon"),iTween.Hash("x",0.8f,"y",-3.9f,"time",0.5f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("Meat_Icon"),iTween.Hash("x",2.4f,"y",-3.9f,"time",0.5f,"islocal",true,"easetype",iTween.EaseType.linear));

		GameObject.Find("Meat_Icon").transform.DOPunchRotation(new Vector3(20f,5f,-5f),2,10,0);
		GameObject.Find("Salad_Icon").transform.DOPunchRotation(new Vector3(20f,5f,-5f),2,10,0);
		GameObject.Find("Souce_Icon").transform.DOPunchRotation(new Vector3(20f,5f,-5f),2,10,0);

		GameObject.Find ("BtnSound1").GetComponent<AudioSource>().Play();
	}


	//Meats
	public void Creat_Meat(int mtobj)
	{
		// Same gate as Creat_Burger, here for meats 3, 5, 6 and 8 with keys such as "Type1_Meat6".
		// The number is stored first so ShowResult unlocks the right key.
		GameManager.Instance.meatObjct = mtobj;

		switch (GameManager.Instance.meatObjct) 
		{
		case 3:
		case 5:
		case 6:
		case 8:
			Debug.Log ("add call");
			if(PlayerPrefs.GetInt("Type1_Meat"+GameManager.Instance.meatObjct)==1)
			{
				Creat_Meat_Call();
				Debug.Log ("add call 2");
			}
			else
				ShowResult();

			break;

		default:
			Creat_Meat_Call();
			Debug.Log ("default add call");
			break;
		}
	}
	//Calls the Meat to the Front of the Player
	public void Creat_Meat_Call()
	{
		// Counts this topping before spawning, so the count equals the number of toppings placed,
		// this one included. Count n jumps child n - 1 to the n-th landing point and gives it
		// sorting order 10 + n. The count is shared with salads and sauces, so slots fill in press
		// order whatever the kind.
		GameManager.Instance.topng_indexCount=GameManager.Instance.topng_indexCount+1;


		curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint + offset);
		GameObject topping;
		if (GameObject.Find ("ToppingCollect").transform.childCount >= 1)
		{
			// Meat 2 spawns Meat_Objts[1]. The topping is parented under ToppingCollect and placed
			// in sibling order by the count, where GetChild(count - 1) below is expected to find
			// it.
			topping=Instantiate(Meat_Objts[GameManager.Instance.meatObjct-1])as GameObject;
			topping.transform.parent=GameObject.Find ("ToppingCollect").transform;
			topping.transform.position=new Vector3(curPosition.x,curPosition.y,0);
			topping.transform.SetSiblingIndex(GameManager.Instance.topng_indexCount);
			print ("topng_indexCount : " + GameManager.Instance.topng_indexCount);
		}
		else 
		{
				topping=Instantiate(Meat_Objts[GameManager.Instance.meatObjct-1])as GameObject;
				topping.transform.parent=GameObject.Find("ToppingCollect").transform;
				topping.transform.position=new Vector3(curPosition.x,curPosition.y,0);
				topping.transform.SetSiblingIndex(GameManager.Instance.topng_indexCount);
				print ("topng_indexCount : " + GameManager.Instance.topng_indexCount);
		}
		// Scales the topping to 1 over 1 s, the same length as its landing jump.
		iTween.ScaleTo(topping,iTween.Hash("x",1f,"y",1f,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));

		// First topping: it lands at the bottom of the stack with sorting order 11. The Next and
		// Reset buttons drop into view after 0.2 s, with Reset spinning one turn, so they appear
		// only once the stack holds a topping.
		if(GameManager.Instance.topng_indexCount==1)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(0).DOJump(new Vector3(-0.05F, -1.49F,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (0).GetComponent<Renderer>().sortingOrder = 11;
		
			iTween.MoveTo(GameObject.Find("NextBtn"),iTween.Hash("x",2.5f,"y",3.33f,"time",0.2f,"delay",0.2f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));
			iTween.MoveTo(GameObject.Find("ResetBtn"),iTween.Hash("x",1.4f,"y",3.33f,"time",0.2f,"delay",0.2f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));
			iTween.RotateBy(GameObject.Find("ResetBtn"),iTween.Hash("z",-360f,"speed",100f,"islocal",true,"easetype",iTween.EaseType.easeInOutBounce));
		}	
		// Slots 2 to 10 each have a fixed landing point. The meat's second slot differs from the
		// one salads and sauces use (-0.26, -1.25). For example, the fifth topping lands at (0.24,
		// -0.72) with sorting order 15, drawn over the four before it.
		if(GameManager.Instance.topng_indexCount==2)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(1).DOJump(new Vector3(-0.08794403F, -0.8363925f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (1).GetComponent<Renderer>().sortingOrder = 12;
		}
		if(GameManager.Instance.topng_indexCount==3)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(2).DOJump(new Vector3(0.2397469F,-1.118487F,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (2).GetComponent<Renderer>().sortingOrder = 13;
		}
		if(GameManager.Instance.topng_indexCount==4)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(3).DOJump(new Vector3(-0.3126046F,-0.8028579F,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (3).GetComponent<Renderer>().sortingOrder = 14;
		}
		if(GameManager.Instance.topng_indexCount==5)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(4).DOJump(new Vector3(0.2397469F,-0.7239505f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (4).GetComponent<Renderer>().sortingOrder = 15;
		}
		if(GameManager.Instance.topng_indexCount==6)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(5).DOJump(new Vector3(0.08f, -0.65F,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (5).GetComponent<Renderer>().sortingOrder = 16;
		}
		if(GameManager.Instance.topng_indexCount==7)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(6).DOJump(new Vector3(-0.4197469F,-0.3589074f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (6).GetComponent<Renderer>().sortingOrder = 17;
		}
		if(GameManager.Instance.topng_indexCount==8)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(7).DOJump(new Vector3(0.1589075f, -0.3589074f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (7).GetComponent<Renderer>().sortingOrder = 18;
		}
		if(GameManager.Instance.topng_indexCount==9)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(8).DOJump(new Vector3(-0.2093272F,-0.17f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (8).GetComponent<Renderer>().sortingOrder = 19;


		}
		// The tenth topping ends the stacking: the panel closes and the three topping icons shrink
		// to zero scale. A count above 10 matches no branch, so such a topping gets neither a
		// landing jump nor a sorting order.
		if(GameManager.Instance.topng_indexCount==10)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(9).DOJump(new Vector3(0.05369818F,-0.1173943f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (9).GetComponent<Renderer>().sortingOrder = 20;

			panelObj.SetActive(false);

			iTween.ScaleTo(GameObject.Find("Souce_Icon"),iTween.Hash("x",0f,"y",0f,"time",0.2f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));
			iTween.ScaleTo(GameObject.Find("Salad_Icon"),iTween.Hash("x",0f,"y",0f,"time",0.2f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));
			iTween.ScaleTo(GameObject.Find("Meat_Icon"),iTween.Hash("x",0f,"y",0f,"time",0.2f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));


		}
		GameObject.Find ("BtnSound1").GetComponent<AudioSource>().Play();
	}


	//Salad
	public void Creat_Salad(int salad)
	{
		// Salads 1, 4, 5, 7 and 9 are the gated ones, five in all, matching the five overlays
		// RemoveIcon_Salad clears; the rest spawn directly.
		GameManager.Instance.saladObj = salad;

			switch (GameManager.Instance.saladObj) 
			{
				case 1:
				case 4:
				case 5:
				case 7:
				case 9:
				Debug.Log ("add call");
				if(PlayerPrefs.GetInt("Type1_Salad"+GameManager.Instance.saladObj)==1)
				{
					Creat_Salad_Call();
					Debug.Log ("add call 2");
				}
				else
					ShowResult();

				break;

				default:
					Creat_Salad_Call();
					Debug.Log ("default add call");
					break;
				
			}
	}
	/// <summary>
	/// Same flow as Creat_Meat_Call, for salads. The shared count is raised, Salad_Objts[saladObj -
	/// 1] spawns at the pointer under ToppingCollect, and the count picks the landing point and
	/// sorting order.
	/// </summary>
	public void Creat_Salad_Call()
	{
		GameManager.Instance.topng_indexCount = GameManager.Instance.topng_indexCount+1;


		print ("Obj Index : " + GameManager.Instance.saladObj);


		curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint + offset);
		GameObject topping;
		if (GameObject.Find ("ToppingCollect").transform.childCount >= 1)
		{
			topping=Instantiate(Salad_Objts[GameManager.Instance.saladObj-1])as GameObject;
			topping.transform.parent=GameObject.Find ("ToppingCollect").transform;
			topping.transform.position=new Vector3(curPosition.x,curPosition.y,0);

		
		for (int i=0; i<GameObject.Find("ToppingCollect").transform.childCount; i++)
		{

		topping.transform.SetSiblingIndex(GameManager.Instance.topng_indexCount);
		}

		}
		else
		{
			topping=Instantiate(Salad_Objts[GameManager.Instance.saladObj-1])as GameObject;
			topping.transform.parent=GameObject.Find ("ToppingCollect").transform;
			topping.transform.position=new Vector3(curPosition.x,curPosition.y,0);
			topping.transform.SetSiblingIndex(GameManager.Instance.topng_indexCount);


		}
		iTween.ScaleTo(topping,iTween.Hash("x",1f,"y",1f,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));

		// Landing points and sorting orders match Creat_Sauces_Call slot for slot, so a salad and
		// a sauce in the same slot land on the same spot.
		if(GameManager.Instance.topng_indexCount==1)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(0).DOJump(new Vector3(-0.05F, -1.49F,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (0).GetComponent<Renderer>().sortingOrder = 11;
		
			iTween.MoveTo(GameObject.Find("NextBtn"),iTween.Hash("x",2.5f,"y",3.33f,"time",0.2f,"delay",0.2f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));
			iTween.MoveTo(GameObject.Find("ResetBtn"),iTween.Hash("x",1.4f,"y",3.33f,"time",0.2f,"delay",0.2f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));
			iTween.RotateBy(GameObject.Find("ResetBtn"),iTween.Hash("z",-360f,"speed",100f,"islocal",true,"easetype",iTween.EaseType.easeInOutBounce));

		}	
		if(GameManager.Instance.topng_indexCount==2)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(1).DOJump(new Vector3(-0.26F, -1.25f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (1).GetComponent<Renderer>().sortingOrder = 12;
		}
		if(GameManager.Instance.topng_indexCount==3)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(2).DOJump(new Vector3(0.2397469F,-1.118487F,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (2).GetComponent<Renderer>().sortingOrder = 13;
		}
		if(GameManager.Instance.topng_indexCount==4)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(3).DOJump(new Vector3(-0.3126046F,-0.8028579F,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (3).GetComponent<Renderer>().sortingOrder = 14;
		}
		if(GameManager.Instance.topng_indexCount==5)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(4).DOJump(new Vector3(0.2397469F,-0.7239505f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (4).GetComponent<Renderer>().sortingOrder = 15;
		}
		if(GameManager.Instance.topng_indexCount==6)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(5).DOJump(new Vector3(0.08f, -0.65F,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (5).GetComponent<Renderer>().sortingOrder = 16;
		}
		if(GameManager.Instance.topng_indexCount==7)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(6).DOJump(new Vector3(-0.4197469F,-0.3589074f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (6).GetComponent<Renderer>().sortingOrder = 17;
		}
		if(GameManager.Instance.topng_indexCount==8)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(7).DOJump(new Vector3(0.1589075f, -0.3589074f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (7).GetComponent<Renderer>().sortingOrder = 18;
		}
		if(GameManager.Instance.topng_indexCount==9)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(8).DOJump(new Vector3(-0.2093272F,-0.17f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (8).GetComponent<Renderer>().sortingOrder = 19;

		}
		if(GameManager.Instance.topng_indexCount==10)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(9).DOJump(new Vector3(0.05369818F,-0.1173943f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (9).GetComponent<Renderer>().sortingOrder = 20;
			panelObj.SetActive(false);

			iTween.ScaleTo(GameObject.Find("Souce_Icon"),iTween.Hash("x",0f,"y",0f,"time",0.2f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));
			iTween.ScaleTo(GameObject.Find("Salad_Icon"),iTween.Hash("x",0f,"y",0f,"time",0.2f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));
			iTween.ScaleTo(GameObject.Find("Meat_Icon"),iTween.Hash("x",0f,"y",0f,"time",0.2f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));


		}

		GameObject.Find ("BtnSound1").GetComponent<AudioSource>().Play();
	}


	//Sauces
	public void Creat_Sauces(int sauce_obj)
	{
		// Sauces 3, 5, 6 and 8 need their "Type1_Sauce" flag set to 1. S_Objct is stored first so
		// the ad callback unlocks the right one.
		GameManager.Instance.S_Objct = sauce_obj;

			switch (GameManager.Instance.S_Objct) 
			{
				case 3:
				case 5:
				case 6:
				case 8:
					Debug.Log ("add call");
					if(PlayerPrefs.GetInt("Type1_Sauce"+GameManager.Instance.S_Objct)==1)
					{
						Creat_Sauces_Call();
						Debug.Log ("add call 2");
					}
					else
						ShowResult();

				break;

				default:
					Creat_Sauces_Call();
					Debug.Log ("default add call");
					break;
				
			}
	}
	/// <summary>
	/// Spawns a sauce from Sauce_Objts[S_Objct - 1] and moves it to its slot just as
	/// Creat_Salad_Call does. Because the count is shared, a sauce pressed after two salads becomes
	/// the third topping and lands in slot 3.
	/// </summary>
	public void Creat_Sauces_Call()
	{
		GameManager.Instance.topng_indexCount=GameManager.Instance.topng_indexCount+1;

		print ("Obj Index : " + GameManager.Instance.S_Objct);

		curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint + offset);
		GameObject topping;
		if (GameObject.Find ("ToppingCollect").transform.childCount == 1)
		{
			topping=Instantiate(Sauce_Objts[GameManager.Instance.S_Objct-1])as GameObject;
			topping.transform.parent=GameObject.Find ("ToppingCollect").transform;
			topping.transform.position=new Vector3(curPosition.x,curPosition.y,0);
			topping.transform.SetSiblingIndex(GameManager.Instance.topng_indexCount);
		}
		else
		{
			topping=Instantiate(Sauce_Objts[GameManager.Instance.S_Objct-1])as GameObject;
			topping.transform.parent=GameObject.Find ("ToppingCollect").transform;
			topping.transform.position=new Vector3(curPosition.x,curPosition.y,0);
			topping.transform.SetSiblingIndex(GameManager.Instance.topng_indexCount);
		}
		iTween.ScaleTo(topping,iTween.Hash("x",1f,"y",1f,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));

		if(GameManager.Instance.topng_indexCount==1)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(0).DOJump(new Vector3(-0.05F, -1.49F,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (0).GetComponent<Renderer>().sortingOrder = 11;
		
			
			iTween.MoveTo(GameObject.Find("NextBtn"),iTween.Hash("x",2.5f,"y",3.33f,"time",0.2f,"delay",0.2f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));
			iTween.MoveTo(GameObject.Find("ResetBtn"),iTween.Hash("x",1.4f,"y",3.33f,"time",0.2f,"delay",0.2f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));
		
			iTween.RotateBy(GameObject.Find("ResetBtn"),iTween.Hash("z",-360f,"speed",100f,"islocal",true,"easetype",iTween.EaseType.easeInOutBounce));

		}	
		if(GameManager.Instance.topng_indexCount==2)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(1).DOJump(new Vector3(-0.26F, -1.25f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (1).GetComponent<Renderer>().sortingOrder = 12;
		}
		if(GameManager.Instance.topng_indexCount==3)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(2).DOJump(new Vector3(0.2397469F,-1.118487F,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (2).GetComponent<Renderer>().sortingOrder = 13;
		}
		if(GameManager.Instance.topng_indexCount==4)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(3).DOJump(new Vector3(-0.3126046F,-0.8028579F,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (3).GetComponent<Renderer>().sortingOrder = 14;
		}
		if(GameManager.Instance.topng_indexCount==5)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(4).DOJump(new Vector3(0.2397469F,-0.7239505f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (4).GetComponent<Renderer>().sortingOrder = 15;
		}
		if(GameManager.Instance.topng_indexCount==6)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(5).DOJump(new Vector3(0.08f, -0.65F,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (5).GetComponent<Renderer>().sortingOrder = 16;
		}
		if(GameManager.Instance.topng_indexCount==7)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(6).DOJump(new Vector3(-0.4197469F,-0.3589074f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (6).GetComponent<Renderer>().sortingOrder = 17;
		}
		if(GameManager.Instance.topng_indexCount==8)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(7).DOJump(new Vector3(0.1589075f, -0.3589074f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (7).GetComponent<Renderer>().sortingOrder = 18;
		}
		if(GameManager.Instance.topng_indexCount==9)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(8).DOJump(new Vector3(-0.2093272F,-0.17f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (8).GetComponent<Renderer>().sortingOrder = 19;

		}
		// The tenth topping closes the panel and hides the icons, as in the other two topping
		// methods.
		if(GameManager.Instance.topng_indexCount==10)
		{
			GameObject.Find("ToppingCollect").transform.GetChild(9).DOJump(new Vector3(0.05369818F,-0.1173943f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
			GameObject.Find ("ToppingCollect").transform.GetChild (9).GetComponent<Renderer>().sortingOrder = 20;

			panelObj.SetActive(false);

			iTween.ScaleTo(GameObject.Find("Souce_Icon"),iTween.Hash("x",0f,"y",0f,"time",0.2f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));
			iTween.ScaleTo(GameObject.Find("Salad_Icon"),iTween.Hash("x",0f,"y",0f,"time",0.2f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));
			iTween.ScaleTo(GameObject.Find("Meat_Icon"),iTween.Hash("x",0f,"y",0f,"time",0.2f,"islocal",true,"easetype",iTween.EaseType.easeOutBounce));
		}
		GameObject.Find ("BtnSound1").GetComponent<AudioSource>().Play();
	}


	//Paused Fun
	void Paused_Fun()
	{
		// Opens the pause menu. P_Bg scales to full size after 0.5 s with an overshooting ease,
		// and the pause button is disabled while the resume button is enabled, so only one of them
		// responds. The canvas is then hidden and an ad is requested through AdsHandler.
		Debug.Log("Paused Fun Activate");
		iTween.ScaleTo(GameObject.Find("P_Bg"),iTween.Hash("scale",new Vector3(1f,1f,1f),"time",0.5f,"easeType",iTween.EaseType.easeOutBack,"delay",0.5f));
		GameObject.Find("Paused_Menu").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("P_Resume_X").GetComponent<tk2dButton>().enabled=true;
		canvasObj.SetActive(false);
		AdsHandler.Instance.ShowUnityAd();
	}

	//Resume_Fun
	void Resume_Fun()
	{
		// Reverses Paused_Fun: the menu shrinks to zero after 0.5 s, the two buttons swap back and
		// the canvas is shown again.
		Debug.Log("Resume Fun Activate");
		iTween.ScaleTo(GameObject.Find("P_Bg"),iTween.Hash("scale",new Vector3(0f,0f,0f),"time",0.5f,"easeType",iTween.EaseType.easeInBack,"delay",0.5f));
		GameObject.Find("Paused_Menu").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("P_Resume_X").GetComponent<tk2dButton>().enabled=false;
		canvasObj.SetActive(true);
	}

	//Home_Fun
	IEnumerator Home_Fun()
	{
		// Waits 1 s, then loads the MainMenu scene by name.
		Debug.Log("Go to the Home Screen (MainMenu)");

		yield return new WaitForSeconds(1f);
		Application.LoadLevel("MainMenu");
	}

	//Back_Fun

	IEnumerator Back_Fun()
	{
		// Requests an ad, waits 1 s and loads the scene one build index lower, so it depends on
		// the previous step sitting just before this scene in the build order.
		Debug.Log("Go to the Previous Page ");
		AdsHandler.Instance.ShowChartbost();
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(Application.loadedLevel-1);
	}

	//Restart_Fun


	IEnumerator Restart_Fun()
	{
		// Requests an ad, waits 1 s and reloads this scene by build index. That rebuilds its
		// objects and runs Awake and Start again, which resets the topping count.
		AdsHandler.Instance.ShowChartbost();

		Debug.Log("Reload the Current Scene ");
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Reloads the scene at once; Start in the reloaded scene resets the topping count.
	/// </summary>
	void ResetButton()
	{
		Application.LoadLevel(Application.loadedLevel);
		GameObject.Find ("PlaySound").GetComponent<AudioSource>().Play();
	}

	//Next Button Function
	void NextButton()
	{
		// Finishes the burger. BurgerBase is marked to survive the scene load, and BurgerTop jumps
		// to a height set by the topping count, rising from y -0.88 for one topping to 0.68 for
		// ten so it lands on the stack. With a count of 0 no branch matches and the top stays
		// where it is; WaitForNext then does the hand-over.
		DontDestroyOnLoad(GameObject.Find("BurgerBase"));

		GameObject.Find ("PlaySound").GetComponent<AudioSource>().Play();

		if(GameManager.Instance.topng_indexCount==1)
		{
			GameObject.Find("BurgerTop").transform.DOJump(new Vector3(-0.05780792F, -0.8778297f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
		}
		if(GameManager.Instance.topng_indexCount==2)
		{
			GameObject.Find("BurgerTop").transform.DOJump(new Vector3(-0.05780792F, -0.66f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
		}
		if(GameManager.Instance.topng_indexCount==3)
		{
			GameObject.Find("BurgerTop").transform.DOJump(new Vector3(-0.05780792F, -0.4f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
		}
		if(GameManager.Instance.topng_indexCount==4)
		{
			GameObject.Find("BurgerTop").transform.DOJump(new Vector3(-0.01F, -0.44F,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
		}
		if(GameManager.Instance.topng_indexCount==5)
		{
			GameObject.Find("BurgerTop").transform.DOJump(new Vector3(-0.05780792F, -0.17F,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
		}
		if(GameManager.Instance.topng_indexCount==6)
		{
			GameObject.Find("BurgerTop").transform.DOJump(new Vector3(-0.05780792F, 0.07f,0),  3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
		}
		if(GameManager.Instance.topng_indexCount==7)
		{
			GameObject.Find("BurgerTop").transform.DOJump(new Vector3(-0.05780792F, 0.27f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
		}
		if(GameManager.Instance.topng_indexCount==8)
		{
			GameObject.Find("BurgerTop").transform.DOJump(new Vector3(-0.08136988F, 0.45f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
		}
		if(GameManager.Instance.topng_indexCount==9)
		{
			GameObject.Find("BurgerTop").transform.DOJump(new Vector3(-0.08136988F, 0.62f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
		}
		if(GameManager.Instance.topng_indexCount==10)
		{
			GameObject.Find("BurgerTop").transform.DOJump(new Vector3(-0.08136988F, 0.68f,0), 3, 1, 1, false).SetEase(DG.Tweening.Ease.Linear);
		}
		StartCoroutine("WaitForNext");
	}

	/// <summary>
	/// The 1.4 s wait outlasts the 1 s top jump. The stacked toppings and the bun top are then
	/// parented under BurgerBase so they go with it into the next build index, and after the load
	/// is requested an interstitial ad is shown.
	/// </summary>
	IEnumerator WaitForNext()
	{
		yield return new WaitForSeconds(1.4f);
		GameObject.Find("ToppingCollect").transform.parent=GameObject.Find("BurgerBase").transform;
		GameObject.Find("BurgerTop").transform.parent=GameObject.Find("BurgerBase").transform;
		Application.LoadLevel(Application.loadedLevel+1);
		AdsHandler.Instance.ShowIntestitial();
	}

	public delegate void Callback<T>(T value);
	/// <summary>
	/// Plays a video through AdsHandler. When the callback's result is true, each of the four
	/// unlock keys built from the numbers last stored on GameManager that is still 0 is set to 1,
	/// and the matching lock icons are hidden. The item is not spawned here: pressing it again lets
	/// the gate in its selection method pass.
	/// </summary>
	public void ShowResult()
	{
		AdsHandler.PlayUnityVideoAd((result) =>
			{
				if(result && PlayerPrefs.GetInt("Type1_Sauce"+GameManager.Instance.S_Objct)==0)
				{
					PlayerPrefs.SetInt("Type1_Sauce"+GameManager.Instance.S_Objct,1);
					RemoveIcon_Sauce();
				}
				if(result && PlayerPrefs.GetInt("Type1_Salad"+GameManager.Instance.saladObj)==0)
				{
					PlayerPrefs.SetInt("Type1_Salad"+GameManager.Instance.saladObj,1);
					RemoveIcon_Salad();
				}
				if(result && PlayerPrefs.GetInt("Type1_Meat"+GameManager.Instance.meatObjct)==0)
				{
					PlayerPrefs.SetInt("Type1_Meat"+GameManager.Instance.meatObjct,1);
					RemoveIcon_Meat();
				}

				if(result && PlayerPrefs.GetInt("Type1_Burger"+GameManager.Instance.burgr_num)==0)
				{
					PlayerPrefs.SetInt("Type1_Burger"+GameManager.Instance.burgr_num,1);
					RemoveIcon_Burger();
				}

			});
	}

	/// <summary>
	/// Hides the overlay of each sauce whose flag is 1: sauce 3 uses AdsICon_sauce[0], 5 uses [1],
	/// 6 uses [2] and 8 uses [3]. It runs at scene start and after an unlock, so flags stored
	/// earlier stay shown.
	/// </summary>
	void RemoveIcon_Sauce()
	{
		if(PlayerPrefs.GetInt("Type1_Sauce3")==1)
		{
			AdsICon_sauce[0].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Type1_Sauce5")==1)
		{
			AdsICon_sauce[1].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Type1_Sauce6")==1)
		{
			AdsICon_sauce[2].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Type1_Sauce8")==1)
		{
			AdsICon_sauce[3].SetActive(false);
		}
	}
	/// <summary>
	/// Same check for salads: salads 1, 4, 5, 7 and 9 map to AdsICon_salad[0] through [4], so this
	/// array needs at least five entries.
	/// </summary>
	void RemoveIcon_Salad()
	{
		if(PlayerPrefs.GetInt("Type1_Salad1")==1)
		{
			AdsICon_salad[0].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Type1_Salad4")==1)
		{
			AdsICon_salad[1].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Type1_Salad5")==1)
		{
			AdsICon_salad[2].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Type1_Salad7")==1)
		{
			AdsICon_salad[3].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Type1_Salad9")==1)
		{
			AdsICon_salad[4].SetActive(false);
		}
	}
	/// <summary>
	/// Meats 3, 5, 6 and 8 map to AdsICon_meat[0] through [3], the same numbers Creat_Meat gates.
	/// </summary>
	void RemoveIcon_Meat()
	{
		if(PlayerPrefs.GetInt("Type1_Meat3")==1)
		{
			AdsICon_meat[0].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Type1_Meat5")==1)
		{
			AdsICon_meat[1].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Type1_Meat6")==1)
		{
			AdsICon_meat[2].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Type1_Meat8")==1)
		{
			AdsICon_meat[3].SetActive(false);
		}
	}
	/// <summary>
	/// Buns 2, 4, 5 and 7 map to AdsICon_burger[0] through [3], the same numbers Creat_Burger
	/// gates.
	/// </summary>
	void RemoveIcon_Burger()
	{
		if(PlayerPrefs.GetInt("Type1_Burger2")==1)
		{
			AdsICon_burger[0].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Type1_Burger4")==1)
		{
			AdsICon_burger[1].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Type1_Burger5")==1)
		{
			AdsICon_burger[2].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Type1_Burger7")==1)
		{
			AdsICon_burger[3].SetActive(false);
		}
	}

	/// <summary>
	/// Escape, which Android reports for its back button, loads the scene one build index lower,
	/// like Back_Fun but with no ad and no delay.
	/// </summary>
	void Update()
	{
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel-1);
		}
	}
}
