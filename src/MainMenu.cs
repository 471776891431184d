/*
 * Plays the main menu intro. It alternates the looping background track and asks AdsHandler for an
 * ad, then starts staggered tweens that bring the counter, food items, title text and play button
 * into place. PlayBtnFunc and WaitForPlay load the next scene after a click sound, and
 * PrivacyButton opens a web page.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class MainMenu : MonoBehaviour {

	IEnumerator Start()
	{
		// The "sound" pref flips on every menu load, so BgSound2 and BgSound take turns. A stored
		// 1 starts BgSound2 and saves 2; any other value, including the default 0, starts BgSound
		// and saves 1. The other track is stopped only when the chosen one was not already
		// playing.
		if(PlayerPrefs.GetInt("sound",0)==1)
		{
			if (!GameObject.Find("BgSound2").GetComponent<AudioSource>().isPlaying)
			{
				GameObject.Find("BgSound2").GetComponent<AudioSource>().Play();	
				GameObject.Find("BgSound").GetComponent<AudioSource>().Stop();	

			}
			PlayerPrefs.SetInt("sound",2);	
		}
		else{
			if (!GameObject.Find("BgSound").GetComponent<AudioSource>().isPlaying)
			{
				GameObject.Find("BgSound").GetComponent<AudioSource>().Play();	
				GameObject.Find("BgSound2").GetComponent<AudioSource>().Stop();	


			}
				PlayerPrefs.SetInt("sound",1);	
			}

		// Even a zero-second wait ends the current frame, so the ad call and the tweens begin on a
		// later frame.
		yield return new WaitForSeconds(0f);
		AdsHandler.Instance.ShowChartbost();

		GameObject.Find("BubbleParticls1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("BubbleParticls2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("BubbleParticls21").GetComponent<ParticleSystem>().Play();
		GameObject.Find("BubbleParticls3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("BubbleParticls4").GetComponent<ParticleSystem>().Play();

		// The waits add up: the counter arrives at 0.8 s, the burger at 1.8 s, the fries at 2.1 s,
		// the drink at 2.4 s, and the text and play button at 3.0 s. The endless loops begin at
		// 3.6 s.
		yield return new WaitForSeconds(0.8f);
		GameObject.Find("Counter_Top").transform.DOMove(new Vector3(0.02409384f, 2.805884f, 0f),2).SetEase(Ease.OutQuint);
		GameObject.Find("Counter_Top").transform.DOScale(new Vector3(1,1,0),2).SetEase(Ease.OutBounce);

		yield return new WaitForSeconds(1f);
		GameObject.Find("Burger").transform.DOLocalMove(new Vector3(-1.163987f,-3.964585f,0f),1).SetEase(Ease.OutQuint);

		GameObject.Find("Burger").transform.DOScale(new Vector3(1,1,0),1).SetEase(Ease.OutQuint);

		yield return new WaitForSeconds(.3f);
		GameObject.Find("Fries").transform.DOLocalMove(new Vector3(0.8566023f, -4.159527f, 0f),1).SetEase(Ease.OutQuint);

		GameObject.Find("Fries").transform.DOScale(new Vector3(1,1,0),1).SetEase(Ease.OutQuint);
		
		yield return new WaitForSeconds(.3f);
		GameObject.Find("Drink").transform.DOLocalMove(new Vector3(2.068551f,-3.580672f,0f),1).SetEase(Ease.OutQuint);

		GameObject.Find("Drink").transform.DOScale(new Vector3(1,1,0),1).SetEase(Ease.OutQuint);

		yield return new WaitForSeconds(0.6f);
		GameObject.Find("Text").transform.DOMove(new Vector3(0.1761522f,3.11f,0f),1).SetEase(Ease.OutElastic);

	GameObject.Find("PlayBtn").transform.DOScale(new Vector3(1,1,0),0.5f).SetEase(Ease.OutQuint);

		yield return new WaitForSeconds(0.6f);

		// SetLoops(-1) makes the button shake and the text bob repeat indefinitely.
		GameObject.Find("PlayBtn").transform.DOShakeScale(0.98f,0.96f,1,90).SetEase(Ease.OutQuint).SetLoops(-1);
		GameObject.Find("Text").transform.DOBlendableMoveBy(new Vector3(0.1767751f,0.380295f,0f),1).SetLoops(-1, LoopType.Yoyo);
	}
	
	void PlayBtnFunc()
	{
		GameObject.Find("PlaySound").GetComponent<AudioSource>().Play();	
		StartCoroutine("WaitForPlay");
	}
	IEnumerator WaitForPlay()
	{
		// The one-second delay lets PlaySound be heard before the next scene in build order
		// replaces this one.
		yield return new WaitForSeconds(1);
	
		Application.LoadLevel(Application.loadedLevel+1);
	}
	
		void PrivacyButton()
	{
		Application.OpenURL("http://www.kidsgames.example/Privacy_Policy.html");
	}
	
	
	void Update () {
	
	
		}
}
