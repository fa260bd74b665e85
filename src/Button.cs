/*
 * Base for screen buttons that poll the mouse each frame and play queued scripted animations. A
 * subclass calls Init, then MyUpdate every frame; DoButtonStuff tests the mouse against
 * ScreenRect, fires the abstract hooks and appends the matching behaviour list to one shared
 * queue. The front item runs until Animate returns true, then NextAnimation ends it and begins the
 * next.
 */
using UnityEngine;
using System.Collections.Generic;

abstract class Button : MonoBehaviour{
	
	protected abstract void OnHover();
	protected abstract void OnUnHover();
	protected abstract void OnPress();
	protected abstract void OnRelease();
	/// <summary>
	/// Remembers whether the mouse was inside last frame, so OnHover and OnUnHover fire once per
	/// entry and exit.
	/// </summary>
	private bool hovering;
	
	protected List<ScriptedAnimation> hoverBehaviours = new List<ScriptedAnimation>();
	protected List<ScriptedAnimation> unHoverBehaviours = new List<ScriptedAnimation>();
	protected List<ScriptedAnimation> onPressBehaviours = new List<ScriptedAnimation>();
	protected List<ScriptedAnimation> onReleaseBehaviours = new List<ScriptedAnimation>();
	protected Queue<ScriptedAnimation> currentBehaviours = new Queue<ScriptedAnimation>();
	
	public GUITexture myTexture;
	
	public virtual Rect ScreenRect{
		get{return myTexture.pixelInset;}
	}

	public virtual void Init () {
		if (myTexture == null)
		{
			myTexture = GetComponent<GUITexture>();
		}
	}
	
	public virtual void MyUpdate()
	{
		if (enabled){
			DoButtonStuff ();
			if(currentBehaviours != null && currentBehaviours.Count > 0 )
			{
				if(currentBehaviours.Peek ().Animate ())
				{
					NextAnimation ();
				}
			}
		}
	}
	
	public void NextAnimation()
	{
		// Ends the finished front item; a following item whose Skip is set after Begin is passed
		// over by recursion.
		currentBehaviours.Dequeue ().End ();
		if(currentBehaviours.Count > 0)
		{
			currentBehaviours.Peek().Begin ();
			if(currentBehaviours.Peek().Skip)
				NextAnimation ();
		}
	}
	protected virtual void DoButtonStuff()
	{
		if(ScreenRect.Contains (Input.mousePosition))
		{
			//do hover stuff
			if(!hovering)
			{
				OnHover();
				SetCurrentBehaviours (hoverBehaviours);
			}
			hovering = true;
			//do click stuff
			if(Input.GetMouseButtonDown(0))
			{
				OnPress();
				SetCurrentBehaviours (onPressBehaviours);
			}
			
			if(Input.GetMouseButtonUp (0))
			{
				OnRelease();
				SetCurrentBehaviours (onReleaseBehaviours);
			}
		}
		else if(hovering)
		{
			OnUnHover();
			SetCurrentBehaviours (unHoverBehaviours);
			hovering = false;
		}
	}
	protected virtual void SetCurrentBehaviours(List<ScriptedAnimation> behaviours)
	{

		if(behaviours != null)
		{
			// New lists are appended behind running items rather than replacing them, so only an
			// empty queue needs its new front begun here.
			bool wasIdle = currentBehaviours.Count == 0;
			foreach (ScriptedAnimation b in behaviours)
			{
				currentBehaviours.Enqueue (b);
			}
			// An idle queue begins its new front here, as NextAnimation would.
			if(wasIdle && currentBehaviours.Count > 0)
			{
				currentBehaviours.Peek().Begin ();
				if(currentBehaviours.Peek().Skip)
					NextAnimation ();
			}
		}
	}
}
