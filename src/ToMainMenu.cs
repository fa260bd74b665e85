/*
 * Draws a MainMenu button sized from screen fractions once in Start; pressing it loads the first
 * scene in the build.
 */
using UnityEngine;

public class ToMainMenu : MonoBehaviour {

	public float x;
	public float y;
	public float width;
	public float height;
	
	private	Rect pixelInset;
	// Use this for initialization
	void Start () {
		pixelInset = new Rect(Screen.width*x,Screen.height*y,Screen.width*width, Screen.height*height);
	}

	void OnGUI() {
		if(GUI.Button(pixelInset, "MainMenu")) {
			Application.LoadLevel( 0 );

		}
	}
}
