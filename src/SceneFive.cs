/*
 * Shows the finished meal. It dresses the scene from the GameManager choices, snaps the burger and
 * fries carried over from the previous scene into place, then adds EatScript2. Glass_Down and
 * Glass_Up toggle drinkbol, which Update uses to lower the drink mask, and the end buttons jump in
 * once eatCount reaches 15. The home and replay handlers destroy the carried BurgerBase before
 * loading.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class SceneFive : MonoBehaviour {
	
	void Awake()
	{
		// The sprite name is built from the chosen glass number; glas_num 5 gives "drink-5".
		GameObject.Find("Drink").GetComponent<tk2dSprite>().SetSprite("drink-" + GameManager.Instance.glas_num);

		// chef_num 1 shows D_Chef mirrored (x scale -1) and shrinks Chef to zero, and 2 does the
		// reverse. Any other value leaves both as placed. The 0.01 s tweens act as an immediate
		// set.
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
	
	IEnumerator Start () {

		yield return new WaitForSeconds(0f);
		GameManager.Instance.eatCount = 0;
		// BurgerBase and CollectFries come from the previous scene at whatever position they had,
		// so they are moved to fixed local spots here.
		iTween.MoveTo(GameObject.Find("BurgerBase"),iTween.Hash("x",0.23f,"y",0.3f,"time",0.01f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("CollectFries"),iTween.Hash("x",-0.15f,"y",0.28f,"time",0.01f,"delay",0.1f,"islocal",true,"easetype",iTween.EaseType.linear));

		GameObject.Find("EndParticls1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("EndParticls2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("EndParticls3").GetComponent<ParticleSystem>().Play();

		yield return new WaitForSeconds(.4f);
		GameObject.Find("Text").transform.DOMove(new Vector3(0.07041323f,3.07719f,0f),1).SetEase(Ease.Linear);

		yield return new WaitForSeconds(.6f);
		GameObject.Find("Text").transform.DOBlendableMoveBy(new Vector3(0.1767751f,0.380295f,0f),1).SetLoops(-1, LoopType.Yoyo);
		// EatScript2 is added only after the text starts bobbing, about 1 s after Start begins.
		GameObject.Find("Scene_5").AddComponent<EatScript2>();
		GameManager.Instance.drinkbol = false;
	}
	
	void HomeButton()
	{
		StartCoroutine("WaitForHome");
		GameObject.Find("PlaySound").GetComponent<AudioSource>().Play();	
		
	}
	
	IEnumerator WaitForHome()
	{
		yield return new WaitForSeconds(0.7f);
		// BurgerBase was marked to survive scene loads, so it has to be destroyed here or it would
		// remain in the loaded scene.
		Destroy(GameObject.Find("BurgerBase"));
		Application.LoadLevel(0);
	}
	
	void ReplayButton()
	{
		StartCoroutine("WaitForReplay");
		GameObject.Find("PlaySound").GetComponent<AudioSource>().Play();
		AdsHandler.Instance.ShowChartbost();
	}
	
	IEnumerator WaitForReplay()
	{
		yield return new WaitForSeconds(0.7f);
		Destroy(GameObject.Find("BurgerBase"));
		Application.LoadLevel(1);
	}
	
		void RateButton()
	{
			GameObject.Find("PlaySound").GetComponent<AudioSource>().Play();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.pelrozogames.superocean.chef.burger.maker");	
	}
	
	public void Glass_Down()
	{
		GameManager.Instance.drinkbol = true;
		GameObject.Find("DrinkSound").GetComponent<AudioSource>().Play();
	}
	public void Glass_Up()
	{
		GameManager.Instance.drinkbol = false;
		GameObject.Find("DrinkSound").GetComponent<AudioSource>().Stop();

	}
	
	void Update () {

			if(Input.GetKey(KeyCode.Escape))
		{
		}
		if(GameManager.Instance.drinkbol)
		{
			// While drinkbol is set, each frame pins DrinkMask's x and lowers its y by 0.005. For
			// example, from y 0.225 it takes 20 frames to reach the 0.1250002 floor, where
			// drinking stops. The speed therefore depends on frame rate.
			GameObject.Find("DrinkMask").transform.localPosition = new Vector2(0.04533434f, GameObject.Find("DrinkMask").transform.localPosition.y -0.005f);
			if(GameObject.Find("DrinkMask").transform.localPosition.y <= 0.1250002f)
			{
				GameManager.Instance.drinkbol = false;
			}
		}
		if(GameManager.Instance.eatCount == 15)
		{
			GameObject.Find("RateBtn").transform.DOJump(new Vector3(2.140846f,-3.252525f,0f),1f,1,0.5f).SetEase(Ease.Linear);
			GameObject.Find("HomeBtn").transform.DOJump(new Vector3(0.2009032f,-3.357957f,0f),1f,1,0.8f).SetEase(Ease.Linear);
			GameObject.Find("ReplayBtn").transform.DOJump(new Vector3(-1.644151f,-3.231439f,0f),1f,1,1f).SetEase(Ease.Linear);
			// Raising eatCount to 16 makes the button jump run only once.
			GameManager.Instance.eatCount = 16;
		}
	}
	

}
