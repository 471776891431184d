/*
 * Lets the user drag the object with the mouse while keeping the grab offset, hides the cursor
 * during the drag, and raises down, move and up events. Objects named PikerBack and PikerBack2 get
 * extra steps. Grabbing one parents Patty under it. Dragging it into its drop rectangle places
 * Patty, removes this Drag component and calls SceneTwo's BakingFunc or PattyBaked. Releasing it
 * elsewhere springs the picker back to its rest position.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour {

	/// <summary>
	/// screenPoint is not written in this class, so its z stays 0 and every ScreenToWorldPoint call
	/// here uses that depth.
	/// </summary>
	private Vector3 screenPoint;
	private Vector3 offset;

	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;

	private void OnMouseDown()
	{
		// The offset between object and pointer is stored so the object keeps its grab point
		// instead of snapping its centre to the pointer.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		Cursor.visible = false;
		
		if (ActionDownEvent != null)
			ActionDownEvent ();

		if (transform.name == "PikerBack") {
			// While parented to the picker, Patty follows it through the drag.
			GameObject.Find ("Patty").transform.parent = GameObject.Find ("PikerBack").transform;
			Debug.Log ("Picker down");
		}
		if (transform.name == "PikerBack2") {
			GameObject.Find ("Patty").transform.parent = GameObject.Find ("PikerBack2").transform;
			// Stops the pingpong scale and rotation tweens that SceneTwo.WaitForBake started on
			// Patty, so they do not run while Patty is carried.
			iTween.Stop (GameObject.Find ("Patty"), "ScaleTo");
			iTween.Stop (GameObject.Find ("Patty"), "RotateTo");
		}
	}

	private void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		transform.position = curPosition;

		if (transform.name == "PikerBack") {
			// PikerBack's drop rectangle is x in (-2.9, 2.71) and y in (-2.72, -0.65). Inside it,
			// Patty is moved under Scene_2 and bounced to local (0.03, -1.80), and the picker
			// leaves after a 0.6 second delay.
			if (gameObject.transform.position.x > -2.9f)
			{
				if (gameObject.transform.position.x < 2.71f)
				{
					if (gameObject.transform.position.y > -2.72f) 
					{
						if (gameObject.transform.position.y < -0.65f) 
						{
							GameObject.Find ("Patty").transform.parent = GameObject.Find ("Scene_2").transform;
							iTween.MoveTo (GameObject.Find ("Patty"), iTween.Hash ("x", 0.03045714f, "y", -1.796962f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
							// Removing this Drag ends the drag, so the drop runs once.
							Destroy (GameObject.Find ("PikerBack").GetComponent <Drag> ());
							// OnMouseUp no longer reaches the removed Drag, so the cursor is shown here.
							Cursor.visible = true;
							iTween.MoveTo (GameObject.Find ("PikerBack"), iTween.Hash ("x", 5.932316f, "y", 2.306412f, "time", 0.5f, "delay", 0.6f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
							GameObject.Find ("Scene_2").GetComponent<SceneTwo> ().BakingFunc ();
						}
					}
				}
			}
		}
		if (transform.name == "PikerBack2")
		{
			// PikerBack2's drop rectangle is x in (-0.51, 2.3) and y in (1.19, 2.73). Entering it
			// calls PattyBaked and snaps Patty back to scale 1 and rotation 0 within 0.01 seconds.
			if (gameObject.transform.position.x > -0.51f)
			{
				if (gameObject.transform.position.x < 2.3f)
				{
					if (gameObject.transform.position.y > 1.19f) 
					{
						if (gameObject.transform.position.y < 2.73f) 
						{
							Destroy (GameObject.Find ("PikerBack2").GetComponent<Drag> ());
							Cursor.visible = true;
							iTween.MoveTo (GameObject.Find ("PikerBack2"), iTween.Hash ("x", 2.088258f, "y", 2.310987f, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
							GameObject.Find ("Scene_2").GetComponent<SceneTwo> ().PattyBaked ();
							iTween.ScaleTo (GameObject.Find ("Patty"), iTween.Hash ("x", 1f, "y", 1f, "time", 0.01f, "islocal", true, "easetype", iTween.EaseType.spring));
							iTween.RotateTo (GameObject.Find ("Patty"), iTween.Hash ("z", 0f, "time", 0.01f, "islocal", true, "easetype", iTween.EaseType.spring));
						}
					}
				}
			}
		}
		if (ActionMoveEvent != null) 
			ActionMoveEvent ();
	}

	private void OnMouseUp () 
	{
		Cursor.visible = true;

		if (ActionUpEvent != null)
			ActionUpEvent ();

		// A release outside the drop rectangle springs each picker back to its local rest
		// position.
		if (transform.name == "PikerBack") 
		{
			iTween.MoveTo (gameObject, iTween.Hash ("x", 1.414143f, "y", 2.249743f, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.spring));
		}
		if (transform.name == "PikerBack2") {
			iTween.MoveTo (gameObject, iTween.Hash ("x", 1.066669f, "y", -1.031035f, "time", 0.1f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.spring));
		}
	}
}
