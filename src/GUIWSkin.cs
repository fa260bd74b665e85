using UnityEngine;

public class GUIWSkin : GWidget {
	public GUISkin Skin;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// GUI.skin applies to the GUI calls made after it in the same GUI pass.
	/// </summary>
	public override int Trigger()
	{
		GUI.skin = Skin;
		return 0;
	}
}
