using UnityEngine;

/// <summary>
/// Has no behaviour of its own beyond MonoBehaviour.
/// </summary>
public class GUIWButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
