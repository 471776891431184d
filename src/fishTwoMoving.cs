/*
 * After 0.7 seconds, records the start position and loops through three legs: start to pointB in 5
 * seconds, pointB to pointC in 5 seconds, and pointC to pointD in 6 seconds. It then jumps back to
 * the start.
 */
using UnityEngine;
using System.Collections;

public class fishTwoMoving : MonoBehaviour {
	
	public Vector3 pointB;
	public Vector3 pointC;
	public Vector3 pointD;
	
	IEnumerator Start() {
		yield return new WaitForSeconds(0.7f);
		Vector3 pointA = transform.position;
		
		while (true) {
			yield return StartCoroutine(MoveObject(transform, pointA, pointB, 5f));
			yield return StartCoroutine(MoveObject(transform, pointB, pointC, 5f));
			yield return StartCoroutine(MoveObject(transform, pointC, pointD, 6f));
		}
	}
	
	IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		var i= 0.0f;
		// rate is 1/time; 6 seconds gives about 0.167 per second.
		var rate= 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
}
