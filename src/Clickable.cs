using UnityEngine;
// Simple baseclass for other clickble objects.
public class Clickable : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Subclasses override this to react; the base version only logs.
	/// </summary>
	public virtual void Click()
	{
		Debug.Log("Parent Clickable triggered");
	}
}
