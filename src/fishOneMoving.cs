/*
 * After 0.7 seconds, records the start position and loops: start to pointB in 5 seconds, then
 * pointB to pointC in 7 seconds. It then jumps back to the start and repeats.
 */
using UnityEngine;
using System.Collections;

public class fishOneMoving : MonoBehaviour {
	
	public Vector3 pointB;
	public Vector3 pointC;
	    
	IEnumerator Start() {
		yield return new WaitForSeconds(0.7f);
		Vector3 pointA = transform.position;
		
		while (true) {
			yield return StartCoroutine(MoveObject(transform, pointA, pointB, 5f));
			yield return StartCoroutine(MoveObject(transform, pointB, pointC, 7f));
		}
	}
	
	IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		var i= 0.0f;
		// rate is 1/time. For example, time 5 gives 0.2 per second, so i reaches 1 after about 5
		// seconds.
		var rate= 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
}
