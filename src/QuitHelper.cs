using UnityEngine;

public class QuitHelper : MonoBehaviour {

	/// <summary>
	/// Any pause event quits, so the app never resumes from the background.
	/// </summary>
	void OnApplicationPause() {
		Application.Quit();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
