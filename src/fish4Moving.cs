/*
 * After 0.7 seconds, records the start position, then slides the object to pointB over 7 seconds.
 * It repeats forever, jumping back to the start at each new cycle.
 */
using UnityEngine;
using System.Collections;

public class fish4Moving : MonoBehaviour {
	
	public Vector3 pointB;
	public Vector3 pointC;
	
	IEnumerator Start() {
		yield return new WaitForSeconds(0.7f);
		Vector3 pointA = transform.position;
		
		while (true) {
			yield return StartCoroutine(MoveObject(transform, pointA, pointB, 7f));
			
		}
	}
	
	IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		var i= 0.0f;
		var rate= 1.0f/time;
		while (i < 1.0f) {
			// rate is 1/time, so 7 seconds gives about 0.143 per second.
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
}
