/*
 * Runs the patty cooking scene. Start plays the intro and brings PikerBack in. Drag calls
 * BakingFunc when the patty is dropped, which wobbles the patty and starts the progress bar.
 * Update moves bar_Paty each frame while GameManager.barcheck or brvalue1 is set. When the first
 * pass ends, Patty becomes tappable. PattyChange resets the bar and swaps Patty's sprite for a
 * second pass, whose end sends PikerBack2 in. Drag then calls PattyBaked, which plates the patty
 * and places NextBtn, and NextButton loads the next level.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class SceneTwo : MonoBehaviour {

	public GameObject bar;

	private IEnumerator Start () 
	{
		// A zero-second wait still defers the rest of Start by one frame.
		yield return new WaitForSeconds (0.0f);
		// Both bar flags are cleared so Update does not move the bar before baking begins.
		GameManager.Instance.barcheck = false;
		GameManager.Instance.brvalue1 = false;
		GameObject.Find ("FireParticls").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Plate").transform.DOJump (new Vector3 (0.9717233f , 1.497629f, 0), 3f, 1, 0.75f, false).SetEase (Ease.Linear);

		iTween.MoveTo (GameObject.Find ("PikerBack"), iTween.Hash ("x", 1.414143f, "y", 2.249743f, "time", 0.3f, "delay", 1f, "islocal", true, "easetype", iTween.EaseType.spring));
		// Patty cannot be tapped until the first bar pass completes in Update.
		GameObject.Find ("Patty").GetComponent<tk2dButton> ().enabled = false;
		bar.SetActive (false);
		GameObject.Find ("EndParticls1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("EndParticls2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("EndParticls3").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (0.65f);
		GameObject.Find ("MoveSound").GetComponent<AudioSource>().Play();
	}

	public void BakingFunc ()
	{
		StartCoroutine ("WaitForBake");
	}

	IEnumerator WaitForBake ()
	{
		// After 1 second the bar appears and Patty starts a looping wobble. The bar only begins
		// moving 0.5 seconds later, when barcheck becomes true.
		yield return new WaitForSeconds (1f);
		bar.SetActive (true);
		iTween.ScaleTo (GameObject.Find ("Patty"), iTween.Hash ("x", 0.92f, "y", 0.91f, "time", 0.3f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.spring, "loopType", iTween.LoopType.pingPong));
		iTween.RotateTo (GameObject.Find ("Patty"), iTween.Hash ("z", 10f, "time", 0.3f, "islocal", true, "easetype", iTween.EaseType.spring, "loopType", iTween.LoopType.pingPong));
		yield return new WaitForSeconds (0.5f);
		GameManager.Instance.barcheck = true;
		GameObject.Find ("ClockSound").GetComponent<AudioSource> ().Play ();
	}

	void PattyChange ()
	{
		// Moves the indicator aside and clears barcheck. After WaitMove's 0.7 second wait, Patty
		// takes sprite patty-3, drops back down, and brvalue1 starts the second bar pass.
		GameObject.Find("Indicator").transform.position = new Vector2 (5.39f, -2.369673f);
		GameManager.Instance.barcheck = false;
		iTween.MoveTo (GameObject.Find ("Patty"), iTween.Hash ("x", 0f, "y", -0.62f, "time", 0.4f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));
		GameObject.Find ("Patty").GetComponent<tk2dButton> ().enabled = false;
		// bar_Paty is snapped to local x -2.21, so the second pass starts from the left end.
		iTween.MoveTo (GameObject.Find ("bar_Paty"), iTween.Hash ("x", -2.21f, "y", 0.16f, "time", 0.01f,"islocal", true, "easetype", iTween.EaseType.linear));
		GameObject.Find ("ClockSound2").GetComponent<AudioSource>().Play();
		StartCoroutine ("WaitMove");
	}

	IEnumerator WaitMove ()
	{
		yield return new WaitForSeconds (0.7f);
		GameObject.Find ("Patty").GetComponent<tk2dSprite> ().SetSprite ("patty-3");
		iTween.MoveTo (GameObject.Find ("Patty"), iTween.Hash ("x", 0f, "y", -1.74f, "time", 0.7f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
		GameManager.Instance.brvalue1 = true;
		GameObject.Find ("ClockSound").GetComponent<AudioSource>().Play();
	}

	public void PattyBaked ()
	{
		bar.SetActive (false);
		StartCoroutine ("WaitForPatty");
	}

	IEnumerator WaitForPatty ()
	{
		// The two 0.3 second waits set the order: Patty is parented to Plate first, so it rides
		// the plate tween, then the picker leaves, then NextBtn is placed and the plate moves.
		yield return new WaitForSeconds (0.3f);
		GameObject.Find ("Patty").transform.parent = GameObject.Find ("Plate").transform;
		iTween.MoveTo (GameObject.Find ("PikerBack2"), iTween.Hash ("x", 5.932316f, "y", 2.306412f, "time", 0.3f, "delay", 0.45f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));

		yield return new WaitForSeconds (0.3f);
		GameObject.Find ("NextBtn").transform.position = new Vector2 (2.38f, -3.95f);
		iTween.MoveTo (GameObject.Find ("Plate"), iTween.Hash ("x", 0.04989514f, "y", 1.323699f, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));

	}

	void NextButton ()
	{
		StartCoroutine ("WaitForNext");
		GameObject.Find ("PlaySound").GetComponent<AudioSource>().Play();
	}

	IEnumerator WaitForNext ()
	{
		// Gives PlaySound 0.7 seconds before LoadLevel requests build index loadedLevel + 1; the
		// ad call follows in the same frame.
		yield return new WaitForSeconds (0.7f);
		Application.LoadLevel (Application.loadedLevel + 1);
		AdsHandler.Instance.ShowUnityAd ();
	}
		
	void Update ()
	{
		// GetKey is true on every frame the key is held, so holding Escape requests the previous
		// build index each frame.
		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel (Application.loadedLevel - 1);
		}
		// Each frame adds 0.01 to bar_Paty's local x and fixes y at 0.14. From -2.21 to 2.25 that
		// takes 446 frames, about 7.4 seconds at 60 frames per second. The duration depends on
		// frame rate, because the step is per frame.
		if (GameManager.Instance.barcheck) {
			GameObject.Find ("bar_Paty").transform.localPosition = new Vector2 (GameObject.Find ("bar_Paty").transform.localPosition.x + 0.01f , 0.14f);
			if (GameObject.Find ("bar_Paty").transform.localPosition.x >= 2.25f) {
				// Reaching 2.25 ends the first pass. Patty becomes tappable with sprite patty-2,
				// the indicator moves, the clock sound stops, and barcheck is cleared so this
				// block runs once.
				GameObject.Find ("Patty").GetComponent<tk2dButton> ().enabled = true;
				GameObject.Find ("Patty").GetComponent<tk2dSprite> ().SetSprite ("patty-2");
				GameObject.Find ("Indicator").transform.position = new Vector2 (-0.2404019f, -2.369673f);
				GameObject.Find ("ClockSound").GetComponent<AudioSource>().Stop();
				GameObject.Find ("ClockSound2").GetComponent<AudioSource>().Play();
				GameManager.Instance.barcheck = false;
			}
		}
		// Second pass, set by WaitMove. At its end PikerBack2 springs in for Drag to pick up
		// Patty, and brvalue1 is cleared.
		if (GameManager.Instance.brvalue1) {
			GameObject.Find ("bar_Paty").transform.localPosition = new Vector2 (GameObject.Find ("bar_Paty").transform.localPosition.x + 0.01f, 0.14f);
			if (GameObject.Find ("bar_Paty").transform.localPosition.x >= 2.25f) {
				iTween.MoveTo (GameObject.Find ("PikerBack2"), iTween.Hash ("x", 1.066669f, "y", -1.031035f, "time", 0.4f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.spring));
				GameManager.Instance.brvalue1 = false;
				GameObject.Find ("ClockSound").GetComponent<AudioSource>().Stop();
				GameObject.Find ("ClockSound2").GetComponent<AudioSource>().Play();
			}
		}
	}
}
