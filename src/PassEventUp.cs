using UnityEngine;

public class PassEventUp : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Unity calls this on a click on this object's collider or GUI element; it only logs.
    /// </summary>
    void OnMouseDown()
    {
        Debug.Log("On MouseDown");
    }
}
