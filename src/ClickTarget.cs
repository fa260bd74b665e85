using UnityEngine;
// Forwards mouse clicks to a Clickable object.
public class ClickTarget : MonoBehaviour
{
	public Clickable ClickableObject;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Unity calls this only for objects with a collider or a GUI element. With no ClickableObject
	/// set, the click is only logged.
	/// </summary>
	void OnMouseDown ()
	{		
		Debug.Log("Click Target on MouseDown");
		if( ClickableObject != null )
		{
			Debug.Log("Clickable Object not null");
			ClickableObject.Click();
		}
	}
}
