/*
 * Base widget holding a list of GUIWAction components. Subclasses override PreTrigger, Trigger and
 * PostTrigger and can call TriggerActions or TriggerNoActions to run Action or NoAction on every
 * entry; a null list is skipped.
 */
using UnityEngine;

public class GWidget : MonoBehaviour {
	public GUIWAction[] Actions;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	protected virtual void TriggerActions()
	{
		if( Actions != null )
		{
			foreach(GUIWAction a in Actions)
				a.Action();
		}
	}
	
	protected virtual void TriggerNoActions()
	{
		if( Actions != null )
		{
			foreach(GUIWAction a in Actions)
				a.NoAction();
		}
	}
	
	public virtual int PreTrigger()
	{
		return 0;
	}
	
	public virtual int Trigger()
	{
		return 0;
	}
	
	public virtual int PostTrigger()
	{
		return 0;
	}
}
