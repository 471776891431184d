using UnityEngine;

public class Rotation : MonoBehaviour {

	public float rotationvalue = -15;
	public float time = 0.5f;
	// Use this for initialization
	void Start () {
		// Rotate is relative. With the default -15 this first turns the object by +15, so the
		// ping-pong swings across the whole range.
		gameObject.transform.Rotate(new Vector3(0,0,-rotationvalue));
		
		iTween.RotateTo (gameObject, iTween.Hash ("z", rotationvalue, "time", time, "looptype", "pingpong", "easetype", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
