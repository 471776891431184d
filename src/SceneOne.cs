/*
 * Plays a timed intro cutscene. Awake shows one of two chef objects depending on
 * GameManager.Instance.chef_num. The Start coroutine then chains DOTween and iTween moves, sounds
 * and particles, with each wait sized to the tween before it. NextButton loads the next build
 * index after a short delay, and Update returns to the previous one on Escape. Every object is
 * looked up by name, so each name must exist in the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class SceneOne : MonoBehaviour
{
		void Awake ()
		{
				// Scaling over 0.01 seconds works as an instant toggle: chef 1 shows D_Chef
				// mirrored (x -1) and shrinks Chef to zero; values other than 1 or 2 change
				// neither.
				if (GameManager.Instance.chef_num == 1) {
						iTween.ScaleTo (GameObject.Find ("D_Chef"), iTween.Hash ("x", -1.0f, "y", 1.0f, "time", 0.01f, "islocal", true, "easetype", iTween.EaseType.linear));	
						iTween.ScaleTo (GameObject.Find ("Chef"), iTween.Hash ("x", 0.0f, "y", 0.0f, "time", 0.01f, "islocal", true, "easetype", iTween.EaseType.linear));
				}
	
				if (GameManager.Instance.chef_num == 2) {
						iTween.ScaleTo (GameObject.Find ("Chef"), iTween.Hash ("x", 1.0f, "y", 1.0f, "time", 0.01f, "islocal", true, "easetype", iTween.EaseType.linear));	
						iTween.ScaleTo (GameObject.Find ("D_Chef"), iTween.Hash ("x", 0.0f, "y", 0.0f, "time", 0.01f, "islocal", true, "easetype", iTween.EaseType.linear));
				}	
		}
		
		IEnumerator Start ()
		{
				yield return new WaitForSeconds (0);
				GameObject.Find ("Ship").transform.DOMove (new Vector3 (0.6932015f, 0.0954148f, 0.0f), 7).SetEase (Ease.Linear);
				GameObject.Find ("BoatSound").GetComponent<AudioSource> ().Play ();
				// The 7.2 second wait covers the 7 second move above with a small margin before
				// the bobbing starts.
				yield return new WaitForSeconds (7.2f);
				// A relative move with endless yoyo loops, so the ship drifts back and forth from
				// where it arrived until DOKill stops it.
				GameObject.Find ("Ship").transform.DOBlendableMoveBy (new Vector3 (-0.2692583f, 0.1309448f, 0f), 2.5f).SetEase (Ease.Linear).SetLoops (-1, LoopType.Yoyo);
				yield return new WaitForSeconds (0.5f);
				GameObject.Find ("BoatSound").GetComponent<AudioSource> ().Stop ();
				GameObject.Find ("Counter_containr").transform.DOScale (new Vector3 (1.0f, 1.0f, 0.0f), 4f).SetEase (Ease.OutQuint);
				yield return new WaitForSeconds (4f);
				// The bobbing tween is killed first, so it does not offset this move.
				GameObject.Find ("Ship").transform.DOKill ();
				GameObject.Find ("Ship").transform.DOMove (new Vector3 (2.791924f, 0.05982626f, 0.0f), 5).SetEase (Ease.Linear);
				yield return new WaitForSeconds (5.2f);
				// Hanger, rod and camera move together over the same 5 seconds, so the view pans
				// down with the hanger.
				iTween.MoveTo (GameObject.Find ("Hanger"), iTween.Hash ("x", 0.02f, "y", -3.74f, "time", 5.0f, "islocal", true, "easetype", iTween.EaseType.linear));	
				iTween.MoveTo (GameObject.Find ("Rod2"), iTween.Hash ("x", 0.0000002384186f, "y", -1.93f, "time", 5.0f, "islocal", true, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", 0f, "y", -9.6f, "time", 5.0f, "islocal", true, "easetype", iTween.EaseType.linear));
				yield return new WaitForSeconds (5.2f);
				// After reparenting, the later local-space moves of CountreEqlbrm are relative to
				// LowerBg2.
				GameObject.Find ("CountreEqlbrm").transform.parent = GameObject.Find ("LowerBg2").transform;	
				yield return new WaitForSeconds (0.5f);
				iTween.MoveTo (GameObject.Find ("Hanger"), iTween.Hash ("x", 0.02f, "y", -1.97f, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
				GameObject.Find ("CountreEqlbrm").transform.DOScale (new Vector3 (1.0f, 1.0f, 0.0f), 2f).SetEase (Ease.OutQuint);
				iTween.MoveTo (GameObject.Find ("CountreEqlbrm"), iTween.Hash ("x", 0.1782107f, "y", -0.6997452f, "time", 2.0f, "islocal", true, "easetype", 
				iTween.EaseType.easeOutBounce));
				GameObject.Find ("C_DropSound").GetComponent<AudioSource> ().Play ();
				yield return new WaitForSeconds (2f);
				GameObject.Find ("BubbleParticls1").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("BubbleParticls2").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("BubbleParticls3").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("BubbleParticls4").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("NextBtn").transform.position = new Vector2 (2.362329f, -13.25f);
		}
		
		void NextButton ()
		{
				StartCoroutine ("WaitForNext");	
				GameObject.Find ("PlaySound").GetComponent<AudioSource> ().Play ();
		}
		
		IEnumerator WaitForNext ()
		{
				yield return new WaitForSeconds (0.7f);	
				// Loads the scene one build index later.
				Application.LoadLevel (Application.loadedLevel + 1);	
				AdsHandler.Instance.ShowIntestitial ();
		}
		
		void Update ()
		{
				// GetKey is true on every frame the key is held.
				if (Input.GetKey (KeyCode.Escape)) {
						Application.LoadLevel (Application.loadedLevel - 1);
				}
		}
		
}
