// Stand-in for 2D Toolkit's button (tk2dButton): when its object is clicked and the button is enabled, it sends its
// message to its target object.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;

	void OnMouseUp ()
	{
		if (enabled)
			targetObject.SendMessage (messageName);
	}
}
