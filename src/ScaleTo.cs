/*
 * On start, iTween loops a bouncing pingpong toward scale (scaleValue, scaleValue, 0), using the
 * time and delay fields.
 */
using UnityEngine;

public class ScaleTo : MonoBehaviour {
	
	public float scaleValue = 1.1f;
	public float time =1;
	public float delay;
	void Start () 
	{
		iTween.ScaleTo (this.gameObject, 
		                iTween.Hash ("scale", new Vector3(scaleValue,scaleValue,0), "Time",time, 
		             "Delay",delay, "easetype",iTween.EaseType.easeOutBounce, "looptype",iTween.LoopType.pingPong));
	}
}
