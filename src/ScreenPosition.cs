using UnityEngine;

public enum ScreenDataType {
	Width,
	Height
}

[RequireComponent(typeof(GUIText))]
public class ScreenPosition : MonoBehaviour {
	
	public float x;
	public float y;

	// Use this for initialization
	void Start () {
		// x and y are screen fractions, the viewport units a GUIText is placed in. The z already on
		// the transform is kept.
		Vector3 v = new Vector3(x, y, transform.position.z);
		guiText.transform.position = v;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public Rect ScreenRect {
		get {
			// Only the position is used, so the size is zero.
			return new Rect(Screen.width * x, Screen.height * y, 0, 0);
		}
	}

}
