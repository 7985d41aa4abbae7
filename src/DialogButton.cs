using UnityEngine;

/// <summary>
/// A touchable button; needs a collider. A touch going down on it raises TouchDown_Click_Event, one
/// released on it TouchUp_Click_Event, and each handler gets the button's GameObject.
/// </summary>
public class DialogButton : MonoBehaviour {

	public event System.Action<GameObject> TouchDown_Click_Event;
	public event System.Action<GameObject> TouchUp_Click_Event;

	void OnMouseDown ()
	{
		if (TouchDown_Click_Event != null)
			TouchDown_Click_Event (gameObject);
	}

	void OnMouseUpAsButton ()
	{
		if (TouchUp_Click_Event != null)
			TouchUp_Click_Event (gameObject);
	}
}
