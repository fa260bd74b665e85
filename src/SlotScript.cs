/*
 * A target slot whose art is chosen by its object name past the fourth character and the current
 * player's saved letter and mode.
 */
using UnityEngine;

public enum SlotPosition {
	TopLeft,
	TopMidde,
	TopRight,
	BottomLeft,
	BottomMiddle,
	BottomRight,
}

public class SlotScript : MonoBehaviour {
	private int mIndex;

	// Use this for initialization
	void Start () {
		guiTexture.texture = LoadUtility.LoadArt(name.Substring(4), PlayerPrefs.GetString("GameLetter" + PlayerPrefs.GetInt("CurrentPlayer")),
		                                         (GameMode) PlayerPrefs.GetInt("Mode" + PlayerPrefs.GetInt("CurrentPlayer")), false);
	}

	public int Index {
		get { 
			return mIndex;
		}
		set {
			// Only 1 through 5 are stored; other values leave the index unchanged.
			if(value > 0 && value < 6)
				mIndex = value;
		}
	}
}
