using UnityEngine;

public class QuitHelper : MonoBehaviour {

	/// <summary>
	/// A pause quits, so the app never resumes from the background; the resume message does not.
	/// </summary>
	void OnApplicationPause(bool aPaused) {
		if (aPaused)
			Application.Quit();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
