/*
 * Lets the player pick a fries item and a drink glass. Choose_Refrshmnt switches between the two
 * panels. Creat_Fries and Creat_Glass gate some items behind a rewarded video, and the _Call
 * methods spawn the chosen prefab under CollectFries or CollectGlass and record the choice in
 * GameManager. Update reveals the Next button once both flags are set, and NextButton keeps
 * BurgerBase with the fries alive across the load. Pause, resume, home, back and restart handlers
 * complete the scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class SceneFour : MonoBehaviour {
	
	/// <summary>
	/// Index 0 is the fries panel and index 1 the glasses panel, as Choose_Refrshmnt uses them.
	/// </summary>
	public GameObject[] panel_type;
	/// <summary>
	/// glasses and fries_array are indexed by item number minus one, so item 1 is element 0.
	/// </summary>
	public GameObject[] glasses;
	public GameObject[] fries_array;
	
	public GameObject canvasObj;
	/// <summary>
	/// Each icon array needs at least four entries, matched to the locked items in RemoveIcon_Fries
	/// and RemoveIcon_Glass.
	/// </summary>
	public GameObject[] AdsICon_fries;
	public GameObject[] AdsICon_glass;
	
	private Vector3 screenPoint;    
	private Vector3 offset;  
	public Vector3 curScreenPoint;
	
	/// <summary>
	/// Uses the same chef setup as the final scene: chef_num 1 shows a mirrored D_Chef, and 2 shows
	/// Chef.
	/// </summary>
	void Awake()
	{
		if(GameManager.Instance.chef_num==1 )
		{
			iTween.ScaleTo(GameObject.Find("D_Chef"),iTween.Hash("x",-1f,"y",1f,"time",0.01f,"islocal",true,"easetype",iTween.EaseType.linear));
			iTween.ScaleTo(GameObject.Find("Chef"),iTween.Hash("x",0f,"y",0f,"time",0.01f,"islocal",true,"easetype",iTween.EaseType.linear));
		}
		if(GameManager.Instance.chef_num==2 )
		{
			iTween.ScaleTo(GameObject.Find("Chef"),iTween.Hash("x",1f,"y",1f,"time",0.01f,"islocal",true,"easetype",iTween.EaseType.linear));
			iTween.ScaleTo(GameObject.Find("D_Chef"),iTween.Hash("x",0f,"y",0f,"time",0.01f,"islocal",true,"easetype",iTween.EaseType.linear));
		}
	}
	
	void Start () {
		// Clearing the choices and flags here keeps the Next button hidden until both a fries item
		// and a glass are picked again.
		GameManager.Instance.chose_Refresh = 0;
		GameManager.Instance.fries_num=0;
		GameManager.Instance.glas_num=0;
		GameManager.Instance.friesbol =false;
		GameManager.Instance.glasbol =false;
		GameManager.Instance.bolcheck =false;

		GameObject.Find("EndParticls1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("EndParticls2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("EndParticls3").GetComponent<ParticleSystem>().Play();

		canvasObj.SetActive(true);
		// Hides the lock icons of items already unlocked in earlier sessions.
		RemoveIcon_Glass();
		RemoveIcon_Fries();
	}
	
	void Choose_Refrshmnt(int r_type )
	{
		// r_type 1 opens the fries panel and 2 opens the glasses panel. Any other value is stored
		// but switches no panel.
		GameManager.Instance.chose_Refresh = r_type;

		switch(r_type)
		{
		case 1:
			panel_type[0].SetActive(true);
			panel_type[1].SetActive(false);

			// The container is sent to +x over 0.4 s and, after a 0.3 s delay, back to -x.
			iTween.MoveTo(GameObject.Find("FriesContainer"),iTween.Hash("x",579.5515f,"y",5.459785E-05f,"time",0.4f,"islocal",true,"easetype",iTween.EaseType.linear));

			iTween.MoveTo(GameObject.Find("FriesContainer"),iTween.Hash("x",-579.5515f,"y",5.459785E-05f,"time",0.4f,"delay",0.3f,"islocal",true,"easetype",iTween.EaseType.linear));
			break;
		case 2: 
			panel_type[0].SetActive(false);
			panel_type[1].SetActive(true);
			iTween.MoveTo(GameObject.Find("GlassesContainer"),iTween.Hash("x",413.5001f,"y",3.051758E-05f,"time",0.4f,"islocal",true,"easetype",iTween.EaseType.linear));
			
			iTween.MoveTo(GameObject.Find("GlassesContainer"),iTween.Hash("x",-413.5001f,"y",3.051758E-05f,"time",0.4f,"delay",0.3f,"islocal",true,"easetype",iTween.EaseType.linear));
			break;
		}
		
		GameObject.Find("BtnSound2").GetComponent<AudioSource>().Play();	
	}
	public void Creat_Glass(int G_obj)
	{
		GameManager.Instance.glas_num = G_obj;
		
		switch(GameManager.Instance.glas_num)
		{
		// Glasses 3, 5, 8 and 9 stay locked until their "Type1_Glass" pref is 1; for example,
		// glas_num 5 reads "Type1_Glass5". A locked choice plays a video through ShowResult
		// instead of spawning.
		case 3:
		case 5:
		case 8:
		case 9:
			Debug.Log("add call");
			if(PlayerPrefs.GetInt("Type1_Glass"+GameManager.Instance.glas_num)==1)
			{
				Creat_Glass_Call();
				Debug.Log("add call 2");
			}
			else
			{
				ShowResult();
			}
			break;
		default:
			Creat_Glass_Call();
			Debug.Log("default add call");
			break;
		}
	}
	
	
		public void Creat_Glass_Call()
		{
			
			
			// The spawn point is the current pointer position. screenPoint.z gives the depth
			// ScreenToWorldPoint uses, and the resulting z is then flattened to 0.
			curScreenPoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y, screenPoint.z);
			GameObject glasobj;
			
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint + offset);
			
			// An existing glass is destroyed after 0.25 s while the new one jumps in. A second tap
			// inside that window sees two children, so the else branch runs, and the pending
			// destroy still removes the first glass.
			if(GameObject.Find("CollectGlass").transform.childCount==1)
			{
				Destroy(GameObject.Find("CollectGlass").transform.GetChild(0).gameObject,0.25f);
				
				// glas_num is 1-based and must lie between 1 and glasses.Length.
				glasobj = (GameObject.Instantiate(glasses[GameManager.Instance.glas_num-1])) as GameObject;
				glasobj.transform.SetParent(GameObject.Find("CollectGlass").transform); 
				glasobj.transform.position = new Vector3(curPosition.x,curPosition.y,0);
			}
			else
			{
				glasobj = (GameObject.Instantiate(glasses[GameManager.Instance.glas_num-1])) as GameObject;
				glasobj.transform.SetParent(GameObject.Find("CollectGlass").transform); 
				glasobj.transform.position = new Vector3(curPosition.x,curPosition.y,0);
			}
			// The glass jumps to its fixed slot while growing to full scale over 0.5 s.
			glasobj.transform.DOJump(new Vector3(2.542417f, -0.96934f, 0f), 3.0f, 1, 0.5f).SetEase(Ease.Linear);
			iTween.ScaleTo(glasobj,iTween.Hash("x",1,"y",1,"time",.5f,"islocal",true,"easetype",iTween.EaseType.linear));
			GameManager.Instance.glasbol =true;
			GameObject.Find("BtnSound1").GetComponent<AudioSource>().Play();	
			
		}
	public void Creat_Fries(int fries_obj)
	{
		
		GameManager.Instance.fries_num = fries_obj;
		
		switch(GameManager.Instance.fries_num)
		{
		// Fries 4, 7, 8 and 9 use the "Type1_Fries" prefs in the same way the locked glasses use
		// theirs.
		case 4:
		case 7:
		case 8:
		case 9:
			Debug.Log("add call");
			if(PlayerPrefs.GetInt("Type1_Fries"+GameManager.Instance.fries_num)==1)
			{
				Creat_Fries_Call();
				Debug.Log("add call 2");
			}
			else
			{
				ShowResult();
			}
			break;
		default:
			Creat_Fries_Call();
			Debug.Log("default add call");
			break;
		}
	}
		public void Creat_Fries_Call()
		{
			
			
			curScreenPoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y, screenPoint.z);
			GameObject friesObj;
			
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint + offset);
		
			if(GameObject.Find("CollectFries").transform.childCount==1)
			{
				Destroy(GameObject.Find("CollectFries").transform.GetChild(0).gameObject,0.25f);

				friesObj = (GameObject.Instantiate(fries_array[GameManager.Instance.fries_num-1])) as GameObject;
				friesObj.transform.SetParent(GameObject.Find("CollectFries").transform); 
				friesObj.transform.position = new Vector3(curPosition.x,curPosition.y,0);
			}
			else
			{
				friesObj = (GameObject.Instantiate(fries_array[GameManager.Instance.fries_num-1])) as GameObject;
				friesObj.transform.SetParent(GameObject.Find("CollectFries").transform); 
				friesObj.transform.position = new Vector3(curPosition.x,curPosition.y,0);
			}
			// Fries land in their own fixed slot on the left, opposite the glass slot.
			friesObj.transform.DOJump(new Vector3(-2.4f,-1.621073f,0), 3.0f, 1, 0.5f).SetEase(Ease.Linear);
			iTween.ScaleTo(friesObj,iTween.Hash("x",1,"y",1,"time",.5f,"islocal",true,"easetype",iTween.EaseType.linear));

			GameManager.Instance.friesbol =true;
			GameObject.Find("BtnSound1").GetComponent<AudioSource>().Play();	
		}

	
	
	
	
	void Paused_Fun()
	{
		Debug.Log("Paused Fun Activate");
		// The pause panel grows in after 0.5 s. Swapping which tk2dButton is enabled blocks a
		// second pause while paused, and Resume_Fun reverses each step.
		iTween.ScaleTo(GameObject.Find("P_Bg"),iTween.Hash("scale",new Vector3(1f, 1f, 1f),"time",0.5f,"easeType",iTween.EaseType.easeOutBack,"delay",0.5f));
		GameObject.Find("Paused_Menu").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("P_Resume_X").GetComponent<tk2dButton>().enabled=true;
		canvasObj.SetActive(false);
		AdsHandler.Instance.ShowUnityAd();
	}
	
	void Resume_Fun()
	{
		Debug.Log("Resume Fun Activate");
		iTween.ScaleTo(GameObject.Find("P_Bg"),iTween.Hash("scale",new Vector3(0f, 0f, 0f),"time",0.5f,"easeType",iTween.EaseType.easeInBack,"delay",0.5f));
		
		GameObject.Find("Paused_Menu").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("P_Resume_X").GetComponent<tk2dButton>().enabled=false;
		canvasObj.SetActive(true);
	}
	
	IEnumerator Home_Fun()
	{	
		Debug.Log("Go to the Home Screen (MainMenu)");
		yield return new WaitForSeconds(1);
		
		Application.LoadLevel("MainMenu");
		Destroy(GameObject.Find("BurgerBase"));
	}
	
	IEnumerator Back_Fun()
	{
		Debug.Log("Go to the Previous Page ");
		AdsHandler.Instance.ShowChartbost();
		yield return new WaitForSeconds(1);
		// Back loads the previous scene in build order, while Restart_Fun reloads the current one.
		Application.LoadLevel(Application.loadedLevel-1);
		Destroy(GameObject.Find("BurgerBase"));
	}
	
	IEnumerator Restart_Fun()
	{
		
		AdsHandler.Instance.ShowChartbost();
		Debug.Log("Reload the Current Scene ");
		yield return new WaitForSeconds(1);
		Application.LoadLevel(Application.loadedLevel);
	}
	void NextButton()
	{
		// CollectFries is moved under BurgerBase so that DontDestroyOnLoad keeps both the burger
		// and the fries alive through the next load.
		GameObject.Find("CollectFries").transform.parent = GameObject.Find("BurgerBase").transform;
		DontDestroyOnLoad(GameObject.Find("BurgerBase"));
		GameObject.Find("PlaySound").GetComponent<AudioSource>().Play();	
		StartCoroutine("WaitForNext");
	}

	IEnumerator WaitForNext()
	{
		yield return new WaitForSeconds(0.7f);
		Application.LoadLevel(Application.loadedLevel+1);
		// The lines after LoadLevel still run within this call. The "Value" pref alternates the
		// ad: a stored 1 shows ShowUnityAd and saves 2, and any other value shows ShowChartbost
		// and saves 1.
		if(PlayerPrefs.GetInt("Value",0)==1)
		{
		AdsHandler.Instance.ShowUnityAd();
			PlayerPrefs.SetInt("Value",2);
		}
		else
		{
		AdsHandler.Instance.ShowChartbost();
			PlayerPrefs.SetInt("Value",1);
		}
	}

	public void ShowResult()
	{
		// When result is true, both the current fries number and the current glass number are
		// unlocked if their pref is still 0, so one video can set both keys. Nothing is spawned
		// here; the next tap finds the key set and spawns the item.
		AdsHandler.PlayUnityVideoAd (delegate(bool result) {
			if (result && PlayerPrefs.GetInt ("Type1_Fries" + GameManager.Instance.fries_num) == 0) {
				PlayerPrefs.SetInt ("Type1_Fries" + GameManager.Instance.fries_num, 1);
				RemoveIcon_Fries ();
			}
			if (result && PlayerPrefs.GetInt ("Type1_Glass" + GameManager.Instance.glas_num) == 0) {
				PlayerPrefs.SetInt ("Type1_Glass" + GameManager.Instance.glas_num, 1);
				RemoveIcon_Glass ();
			}
		});
	}


	void RemoveIcon_Fries()
	{
		// Maps fries 4, 7, 8 and 9 to icon slots 0 to 3. RemoveIcon_Glass maps glasses 3, 5, 8 and
		// 9 the same way.
		if(PlayerPrefs.GetInt("Type1_Fries4")==1)
		{
			AdsICon_fries[0].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Type1_Fries7")==1)
		{
			AdsICon_fries[1].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Type1_Fries8")==1)
		{
			AdsICon_fries[2].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Type1_Fries9")==1)
		{
			AdsICon_fries[3].SetActive(false);
		} 
	}
	
	void RemoveIcon_Glass()
	{
		if(PlayerPrefs.GetInt("Type1_Glass3")==1)
		{
			AdsICon_glass[0].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Type1_Glass5")==1)
		{
			AdsICon_glass[1].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Type1_Glass8")==1)
		{
			AdsICon_glass[2].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Type1_Glass9")==1)
		{
			AdsICon_glass[3].SetActive(false);
		} 
	}
	
	
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKey(KeyCode.Escape))
		{
		}
		
		// bolcheck makes this run only once: the Next button moves into view on the first frame
		// after both a glass and a fries item have been created.
		if(GameManager.Instance.glasbol  &&  GameManager.Instance.friesbol && !GameManager.Instance.bolcheck)
		{
			
			GameObject.Find("NextBtn").transform.position= new Vector2(2.396067f,  0.8908441f);
			GameManager.Instance.bolcheck=true;
		}
	}

	public delegate void Callback<T>(T value);
}
