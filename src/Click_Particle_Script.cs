/*
 * On each left-click, moves the object named EatParticls to the clicked world point and replays
 * its particle system.
 */
using UnityEngine;

public class Click_Particle_Script : MonoBehaviour {
	private Vector2 mouseposition;
	// Use this for initialization
	void Start () {
		// Kept across scene loads, so the click effect carries into later levels.
		DontDestroyOnLoad (this.gameObject);
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			mouseposition = Camera.main.ScreenToWorldPoint (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
			GameObject.Find("EatParticls").transform.localPosition = mouseposition;
			GameObject.Find("EatParticls").GetComponent<ParticleSystem>().Play();
		}
	}
}
