/*
 * Timed steps for a per-object queue: the owner calls Begin when a step reaches the head, Animate
 * each frame until it returns true, then End. The base times itself from construction, so a step's
 * clock runs while it waits in the queue; PlaySound and PlayAnimation instead finish when their
 * audio or animation stops. Skip marks instant steps the queue runs through without waiting a
 * frame.
 */
using UnityEngine;

class ScriptedAnimation {
	public readonly GameObject MyGameObject;
	public readonly float Length;
	public readonly float InitTime;
	public bool Skip;
	
	public ScriptedAnimation(GameObject gObj, float length) {
		MyGameObject = gObj;
		InitTime = Time.timeSinceLevelLoad;
		Length = length;
	}

	public virtual bool Animate()
	{
		return isDone;
	}

	public float TotalTime
	{ get {
			return Time.timeSinceLevelLoad - InitTime;
		}
	}

	public virtual bool isDone
	{get {
			return TotalTime >= Length;
		}
	}

	public virtual void Begin()
	{
		return;
	}

	public virtual void End() 
	{ 
		return;
	}

}


[SerializeField]
class MoveRect : ScriptedAnimation {
	public readonly Rect RectInit, RectDest;
	public readonly Vector2 Direction;
	public readonly float Distance;
	
	public MoveRect(GameObject gObj, Rect initRect, Rect destinationRect, float length) : base(gObj, length) {
		RectInit = initRect;
		RectDest = destinationRect;
		Direction = new Vector2(RectDest.x-RectInit.x, RectDest.y-RectInit.y);
		Distance = Direction.magnitude;
		// Distance is taken before normalising, so Direction becomes a unit vector while Distance
		// keeps the full length.
		Direction.Normalize();
	}
	
	public MoveRect(GameObject gObj, Rect initRect, Rect destinationRect) : this(gObj, initRect, destinationRect, 1f) { }
	
	public override bool Animate()
	{
		MyGameObject.guiTexture.pixelInset = RectPosition;
		return isDone;
	}

	public Rect RectPosition {
		get {
			Rect r = new Rect(RectInit);
			// Lerp clamps the fraction to 1, so the rect stops on the destination once Length has
			// passed; e.g. from (0,0) to (30,40), Distance is 50 and at half time the offset is
			// (15,20).
			Vector2 v = Direction * Mathf.Lerp(0, Distance, TotalTime/Length);
			r.x += v.x;
			r.y += v.y;
			return r;
		}
	}

}


class SetTopText : ScriptedAnimation {
	public readonly string Text;
	
	public SetTopText(GameObject gObj, string text) : base(gObj, 0) {
		Text = text;
		Skip = true;
	}
	
	public override bool Animate() {
		return isDone;
	}
	
	public override void Begin() {
		GameManager.topText.SetText(Text);
	}
}



class PlaySound : ScriptedAnimation {
	/// <summary>
	/// Reads the clip length, so the object needs a non-null clip.
	/// </summary>
	public PlaySound(GameObject gObj) : base(gObj, gObj.audio.clip.length) { }

	public override bool Animate()
	{
		return isDone;
	}
	
	public override bool isDone
	{
		get {
			return !MyGameObject.audio.isPlaying;
		}
	}
	
	public override void Begin() {
		MyGameObject.audio.Play();
	}
}


class PlayAnimation : ScriptedAnimation {
	public readonly string AnimationName;
	public PlayAnimation(GameObject gObj, string animationName) : base(gObj, gObj.animation[animationName].length) {
		AnimationName = animationName;
	}
	
	public override bool Animate()
	{
		return isDone;
	}
	
	public override bool isDone
	{
		get {
			return !MyGameObject.animation.IsPlaying(AnimationName);
		}
	}
	
	public override void Begin() {
		MyGameObject.animation.Play(AnimationName);
	}
}

class CallFunction : ScriptedAnimation {
	OnSolution Function;
	/// <summary>
	/// No game object and zero length: it does its work in Begin and is skipped straight on.
	/// </summary>
	public CallFunction(OnSolution func) : base(null, 0f) {
		Function = func;
		Skip = true;
	}

	public override bool Animate()
	{
		return isDone;
	}
	
	public override void Begin() {
		Function();
	}
}
