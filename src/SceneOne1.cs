/*
 * Spawns a prefab chosen by a button index at the pointer's world position, then makes it jump to
 * a random point.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
public class SceneOne1 : MonoBehaviour
{
		public GameObject[] M_Objts;
		public GameObject Obj_2;
		private Vector3 screenPoint ;
		private Vector3 offset;
		GameObject CurrPref;
		float PosX, PosY;
		
		void Start ()
		{
	
		}
	
		public Vector3 curScreenPoint;
		// Obj position
		public void Creat_Objs (int btn)
		{
		
				GameManager.Instance.i_isObj = btn;
				float rndx = Random.Range (1.38f, 4.39f);
				float rndy = Random.Range (1.5f, -1.5f);
		
				print ("Obj Index : " + GameManager.Instance.i_isObj);
				curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
				Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint + offset);
		
				// btn is 1-based: button 1 spawns M_Objts[0], while 0 or a value above the array
				// length throws.
				Obj_2 = GameObject.Instantiate (M_Objts [GameManager.Instance.i_isObj - 1]) as GameObject;
				Obj_2.transform.position = new Vector3 (curPosition.x, curPosition.y, 0);
		
				// One jump of power 3 lasting 1 second, landing at x 1.38 to 4.39 and y -1.5 to
				// 1.5.
				Obj_2.transform.DOJump (new Vector3 (rndx, rndy, 0f), 3, 1, 1f, false).SetEase (Ease.Linear);
		}
		
		IEnumerator Creat_Objs2 ()
		{
				yield return new WaitForSeconds (0.5f);	
		}
		
}
