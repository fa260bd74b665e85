/*
 * A puzzle piece drawn as a GUITexture that loads its art, name and clip from its object name and
 * slides into its slot when solved. OnSolutionStart fills a queue of ScriptedAnimation steps that
 * Update runs one at a time: move to slot.guiTexture.pixelInset, show the name, play the clip and
 * ScaleDown, then OnSolutionEnd marks it solved and frees GameManager.ActivePeice. OnSelect and
 * OnWin lift the piece to depth 10 and share mPrevDepth with OnDeselect and EndWin, which restore
 * it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public delegate void OnSolution();

interface ISelectable {
	void OnSelect();
	void OnDeselect();
}

interface ILock {
	void Lock();
	void Unlock();
	bool IsLocked
	{ get; }
}

interface ISolvable {
	void OnSolution();
	void OnSolutionStart();
	void OnSolutionEnd();
	bool isSolved {get; }
	void OnFailure();
}

public interface IWin {
	void OnWin();
	bool IsWinDone();
	void EndWin();
	void StopWin();
}

public class PeiceScript : MonoBehaviour, ILock, ISelectable, IWin {

	/// <summary>
	/// Pending solution steps; only the head runs, polled every frame by Update.
	/// </summary>
	private Queue<ScriptedAnimation> anims = new Queue<ScriptedAnimation>(8);
	
	private float mInitX;
	private float mInitY;
	private int mIndex;
	public SlotScript slot;
	private bool mLocked;
	
	private bool mSolved;
	/// <summary>
	/// One saved depth shared by OnSelect and OnWin, so lifting twice before restoring would save
	/// 10 instead of the real depth.
	/// </summary>
	private float mPrevDepth;
	
	private string mName;
	public float moveTime = 0.5f;
	
	public bool LeaveTextUpAfter;

	// Use this for initialization
	void Start () {
		// Everything after the fifth character of the object name must parse as an integer or
		// int.Parse throws; it becomes mIndex and keys the art and audio loads.
		string peiceNo = name.Substring(5);
		mIndex = int.Parse(peiceNo);
		guiTexture.texture = LoadUtility.LoadArt(peiceNo, GameManager.letter, GameManager.mode, true);
		mName = LoadUtility.LoadName(GameManager.letter, mIndex, GameManager.peiceNames, false);
		audio.clip = LoadUtility.LoadAudio(GameManager.letter, peiceNo, GameManager.voiceMode);

		if (audio.clip == null) {
			print ("Audio clip is null. " + GameManager.letter + ", " + peiceNo);

		}
		mInitX = guiTexture.pixelInset.x;
		mInitY = guiTexture.pixelInset.y;

		mSolved = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (anims.Count > 0) {
			if (anims.Peek().Animate()) {
				NextAnimation();
			}
		}
	}
	
	/// <summary>
	/// Recursing lets Skip steps begin and drop within one call; e.g. after the move ends,
	/// OnSolution and SetTopText run and PlaySound begins before Update returns. Begin is only
	/// called here, so a step enqueued into an empty queue never gets Begin.
	/// </summary>
	public void NextAnimation() {
		anims.Dequeue().End();
		if (anims.Count > 0) {
			anims.Peek().Begin();
			if (anims.Peek().Skip) {
				NextAnimation();
			}
		}
	}
	
	public void ResetPosition() {
		// Reset position to inital generated position
		
		guiTexture.pixelInset = new Rect(mInitX, mInitY, guiTexture.pixelInset.width, guiTexture.pixelInset.height);
	}

	#region IWin

	public void OnWin() {
		Vector3 pos = transform.position;
		mPrevDepth = pos.z;
		pos.z = 10f;
		transform.position = pos;
		animation.Play("Win");
	}
	
	public void PlaySound() {
		audio.Play();
	}
	
	public bool IsWinDone() {
		// Finished only when both the Win animation and the clip have stopped.
		return !animation.IsPlaying("Win") && !audio.isPlaying;
	}
	
	public void StopWin() {
		animation.Stop("Win");
		// Zero scale leaves pixelInset alone to size the GUITexture, undoing any growth the
		// animation added.
		transform.localScale = Vector3.zero;
		EndWin();

	}
	
	public void CenterPeice() {
		Rect tmp = guiTexture.pixelInset;
		Vector2 middleSlot = GameSettings.SLOT_POSITIONS[(int)SlotPosition.TopMidde];
		tmp.x = middleSlot.x*Screen.width;
		tmp.y = middleSlot.y*Screen.height;
		// Example: TopMidde at (0.4, 0.6) and BottomMiddle y 0.2 on a 1000x500 screen give x 400
		// and y 300 - 50 = 250.
		tmp.y -= GameSettings.SLOT_POSITIONS[(int)SlotPosition.BottomMiddle].y*Screen.height/2;
		guiTexture.pixelInset = tmp;
	}
	
	public void EndWin() {
		Vector3 pos = transform.position;
		pos.z = mPrevDepth;
		transform.position = pos;
		guiTexture.pixelInset = slot.guiTexture.pixelInset;
		
		
	}

	#endregion

	public System.Int32 Index {
		get { 
			return mIndex;
		}
		set { 
			if (mIndex >= 0)
				mIndex = value;
		}
	}

	#region ILock
	
	public void Lock() {
		mLocked = true;
	}
	
	public void Unlock() {
		mLocked = false;
	}
	
	public bool IsLocked {
		get {
			return mLocked;
		}
	}

	#endregion
	
	public void OnSelect() {
		Vector3 pos = transform.position;
		mPrevDepth = pos.z;
		pos.z = 10f;
		transform.position = pos;
		animation.Play("ScaleUp");
	}
	
	public void OnDeselect() {
		Vector3 pos = transform.position;
		pos.z = mPrevDepth;
		transform.position = pos;
		transform.localScale = Vector3.zero;
		animation.Stop("ScaleUp");
	}
	
	public void OnSolution() {
	}

	public void OnSolutionStart() {
		// The move starts from wherever the piece is now; PlaySound is only queued when a clip
		// exists because its constructor reads the clip length.
		anims.Enqueue(new MoveRect(this.gameObject, guiTexture.pixelInset, slot.guiTexture.pixelInset, moveTime));
		anims.Enqueue(new CallFunction(OnSolution));
		anims.Enqueue(new SetTopText(this.gameObject, Name));
		if (gameObject.audio.clip != null) {
			anims.Enqueue(new PlaySound(this.gameObject));
		} else {
			print("!!! AUDIO MISSING: " + Name);
		}
		anims.Enqueue(new PlayAnimation(this.gameObject, "ScaleDown"));
		anims.Enqueue(new CallFunction(OnSolutionEnd));
		GameManager.ActivePeice.Lock();
	}
	
	public void OnSolutionEnd() {
		mSolved = true;
		GameManager.ActivePeice.Unlock();
		GameManager.ActivePeice.Peice = null;
		if (!LeaveTextUpAfter)
			GameManager.topText.SetText(string.Empty);
		OnDeselect();
	}
	
	public bool isSolved {
		get { 
			return mSolved;
		}
		set {
			mSolved = value;
		}
	}

	
	public void OnFailure() {
	}
	
	public void Reset() {
		ResetPosition();
		mSolved = false;
		mLocked = false;

	}
	
	public string Name {
		get { 
			return mName;
		}
		set {
			mName = value;
		}
	}

	public void SetInitXY(int x, int y) {
		mInitX = x;
		mInitY = y;
	}
	
	public void SetInitXY(int x, int y, bool apply) {
		mInitX = x;
		mInitY = y;
		Rect r = guiTexture.pixelInset;
		r.x = x;
		r.y = y;
		guiTexture.pixelInset = r;
	}
	
	
}
