/*
 * Each press inside the rectangle x in (-2.92, 1.71), y in (-2.03, 2.22) clones the DepthMask
 * object at the pressed point, adds one to GameManager.eatCount and plays EatSound. The cursor
 * stays hidden while the button is held.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
public class EatScript2 : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 tapPoint;
	int i = 0;

	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;

	private void OnMouseDown()
	{	
		
		// screenPoint is not set here, so its z of 0 is the depth used.
		tapPoint = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		if (tapPoint.x < 1.71f && tapPoint.x > -2.92f && tapPoint.y < 2.22f && tapPoint.y > -2.03f) {
			Instantiate (GameObject.Find ("DepthMask"), new Vector3(tapPoint.x, tapPoint.y, 0), Quaternion.identity);
			GameManager.Instance.eatCount++;
			GameObject.Find ("EatSound").GetComponent<AudioSource> ().Play ();
			Debug.Log ("eat Mask");
		}
		Cursor.visible = false;
		if (ActionDownEvent != null)
			ActionDownEvent ();
	}

	private void OnMouseUp ()
	{
		Cursor.visible = true;
	}
}
