using UnityEngine;

public class ParicleRendering : MonoBehaviour {

	public int sortingorder;
	// Use this for initialization
	void Start () {
		// Applied once at Start, so later changes to sortingorder have no effect.
		gameObject.GetComponent<Renderer>().sortingOrder = sortingorder;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
