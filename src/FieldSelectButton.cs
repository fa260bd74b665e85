/*
 * A button for one FieldsCount option. When pressed, it moves the Target marker to line up with
 * itself and saves the choice to Pref_Keys.FieldsCount.
 */
using UnityEngine;

[RequireComponent (typeof(GUITexture))]
class FieldSelectButton : Button 
{
	public Settings_Data.FieldsCount FieldsCount;
	public GUITexture Target;
	public float YOffset;
	
	private bool mFirstUpdate = false;

	// Use this for initialization
	void Start ()
	{
		mFirstUpdate = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		MyUpdate ();
		
		// On the first frame, only the button whose value matches the saved preference moves the
		// marker, so the marker shows the stored choice when the screen opens.
		if(mFirstUpdate)
		{
			if((int)FieldsCount == Pref_Keys.FieldsCount)
			{
				MoveTarget();
			}
			mFirstUpdate = false;
		}
	}
	
	private void MoveTarget()
	{
		if( Target != null )
		{
			float y = guiTexture.pixelInset.y;

			Rect tPixelInset = Target.pixelInset;
			// The marker's y becomes this button's inset y plus YOffset, for example 120 + 10 =
			// 130; its x and size stay unchanged.
			tPixelInset.y = y + YOffset;
			Target.pixelInset = tPixelInset;
		}
	}

	protected override void OnPress ()
	{
		MoveTarget();

		Pref_Keys.FieldsCount = (int)FieldsCount;
	}

	protected override void OnRelease ()
	{
	}

	protected override void OnHover ()
	{
	}

	protected override void  OnUnHover()
	{
	}
		
}
