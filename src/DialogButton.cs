using UnityEngine;

/// <summary>
/// A touchable button with a 2D box: raises its events with its own object on touch down and up.
/// </summary>
public class DialogButton : MonoBehaviour {

	public delegate void ClickHandler(GameObject sender);

	public event ClickHandler TouchDown_Click_Event;
	public event ClickHandler TouchUp_Click_Event;

	void OnMouseDown () {
		if (TouchDown_Click_Event != null)
			TouchDown_Click_Event (gameObject);
	}

	void OnMouseUp () {
		if (TouchUp_Click_Event != null)
			TouchUp_Click_Event (gameObject);
	}
}
