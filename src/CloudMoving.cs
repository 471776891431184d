/*
 * After a 0.3 second delay, records the start position, then slides the object from there to
 * pointB over 13 seconds. It repeats forever, jumping back to the start at each new cycle.
 */
using UnityEngine;
using System.Collections;

public class CloudMoving : MonoBehaviour {
	
	public Vector3 pointB;
	public Vector3 pointC;

	IEnumerator Start() {
		yield return new WaitForSeconds(0.3f);
		Vector3 pointA = transform.position;
		
		while (true) {
			yield return StartCoroutine(MoveObject(transform, pointA, pointB, 13f));
		}
	}
	
	IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		var i= 0.0f;
		var rate= 1.0f/time;
		while (i < 1.0f) {
			// With time 13 the rate is about 0.077 per second, so i passes 1 after about 13
			// seconds. Vector3.Lerp clamps any overshoot to pointB.
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
}
