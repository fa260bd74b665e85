using UnityEngine;

public class GUIWAction : MonoBehaviour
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
	/// Base actions do nothing and return 0; GWidget ignores the return values.
	/// </summary>
	public virtual int Action()
	{
		return 0;
	}
	
	public virtual int NoAction()
	{
		return 0;
	}
}
