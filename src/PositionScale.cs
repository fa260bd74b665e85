/*
 * Sizes and places a GUITexture from screen fractions, optionally squaring it; Start applies this
 * once, so a resolution change needs another UpdatePixeInset call.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class PositionScale : MonoBehaviour {

	public enum ForceScaleType {
		NONE,
		SquareOnMax,
		SquareOnMin,
		SquareOnWidth,
		SquareOnHeight,
	}

	public float x;
	public float y;
	public float width;
	public float height;
	public ForceScaleType ForceSquareOn;

	// Use this for initialization
	void Start () {
		UpdatePixeInset ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public Rect ScreenRect {
		get {
			float w_scale = Screen.width * width;
			float h_scale = Screen.height * height;
			// Example on 800x600 with width and height 0.5: 400x300 becomes 400x400 on Max and
			// 300x300 on Min; equal sides pass unchanged.
			if(ForceSquareOn == ForceScaleType.SquareOnMax)
			{
				if(w_scale > h_scale)
					h_scale = w_scale;
				else if(h_scale > w_scale)
					w_scale = h_scale;
			}
			else if(ForceSquareOn == ForceScaleType.SquareOnMin)
			{
				if(w_scale < h_scale)
					h_scale = w_scale;
				else if(h_scale < w_scale)
					w_scale = h_scale;
			}
			else if(ForceSquareOn == ForceScaleType.SquareOnWidth)
				h_scale = w_scale;
			else if(ForceSquareOn == ForceScaleType.SquareOnHeight)
				w_scale = h_scale;
			// Position scales independently of the squaring.
			return new Rect(Screen.width * x, Screen.height * y, w_scale,h_scale);
		}
	}

	public void UpdatePixeInset() {
		Rect r = ScreenRect;
		guiTexture.pixelInset = r;
	}
}
