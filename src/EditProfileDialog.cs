using UnityEngine;

public class EditProfileDialog : MonoBehaviour 
{
	public ProfileTable Table;
	public GUISkin Skin;
	
	public Rect DialogBounds;
	public Rect TitleBounds;
	public Rect TextFieldBounds;
	public Rect B1Bounds;
	public Rect B2Bounds;
	
	public float TitleTextSizeMultiplier;
	public string TitleText;
	
	public float EditTextSizeMultiplier;
	public string EditText;
	
	public Texture Button1Texture;
	public Texture Button2Texture;
	
	// We were running into resolution issues, so we are going to take the same approach 
	// that the TextManager is using, and try to do everything relative to the width.
	private Rect mBounds;
	private Rect mTitleBounds;
	private Rect mTextFieldBounds;
	private Rect mB1Bounds;
	private Rect mB2Bounds;
	
	private int mTitleTextSize;
	private int mEditTextSize;
	private int mButtonTextSize;
	
	public enum Buttons
	{
		NONE = 0,
		B1,
		B2,
		B3
	};
	
	private string mStartEditText;
	private Buttons mLastClicked;
	
	void Start()
	{
		ReInit ();
	}
	
	/// <summary>
	/// aBounds holds fractions of aRelativeTo. With aRelativeTo (100,50,400,200) and aBounds
	/// (0.1,0.2,0.5,0.25), the result is (140,90,200,50).
	/// </summary>
	private Rect CreateRelativeRect(Rect aBounds, Rect aRelativeTo)
	{
		Rect newRect = new Rect();
		
		newRect.width = aRelativeTo.width * aBounds.width;
		newRect.height = aRelativeTo.height * aBounds.height;
		
		newRect.x = aRelativeTo.x + (aRelativeTo.width * aBounds.x);
		newRect.y = aRelativeTo.y + (aRelativeTo.height * aBounds.y);
		
		return newRect;
	}
	
	public void ReInit()
	{
		mBounds = new Rect();
		
		// Centres the dialog on screen. On a 1280x720 screen at 0.5 by 0.5, it is 640x360 at
		// (320,180).
		mBounds.width = Screen.width * DialogBounds.width;
		mBounds.height = Screen.height * DialogBounds.height;
		mBounds.x = (int)((Screen.width * 0.5f) - (mBounds.width * 0.5f));
		mBounds.y = (int)((Screen.height * 0.5f) - (mBounds.height * 0.5f));
	
		mTitleBounds = CreateRelativeRect(TitleBounds, mBounds);
		mTextFieldBounds = CreateRelativeRect(TextFieldBounds, mBounds);
		mB1Bounds = CreateRelativeRect(B1Bounds, mBounds);
		mB2Bounds = CreateRelativeRect(B2Bounds, mBounds);
		
		// Text size scales with screen width only. ReInit must run again after a resolution change
		// or an edit to these fields.
		mTitleTextSize = (int) (Screen.width * TitleTextSizeMultiplier);
		mEditTextSize = (int) (Screen.width * EditTextSizeMultiplier);
		
		mStartEditText = EditText;
		mLastClicked = Buttons.NONE;
	}
	
	void Update ()
	{	
		return;
	}
	
	public Buttons LastClicked()
	{
		return mLastClicked;
	}

    /// <summary>
    /// This method is used to handle the UI within this class.  It handles UI layout 
    /// and input for the buttons within this GUI instance.
    /// </summary>
	void OnGUI()
	{
		GUI.skin = Skin;
		
		GUI.Box(mBounds, string.Empty);
		GUI.Label(mTitleBounds, ScaledTextUtil.GenString(TitleText, mTitleTextSize, null, true, false));
		
		// Input is capped at 64 characters.
		EditText = GUI.TextField(mTextFieldBounds, EditText, 64);
		
		// Skin needs at least two custom styles. mLastClicked is set before EditDialogClosed, so
		// the table can read LastClicked() inside that call.
		if(GUI.Button(mB1Bounds, Button1Texture, Skin.customStyles[0]))
		{
			mLastClicked = Buttons.B1;
			Table.EditDialogClosed();
		}
		
		if(GUI.Button(mB2Bounds, Button2Texture, Skin.customStyles[1]))
		{
			mLastClicked = Buttons.B2;
			Table.EditDialogClosed();
		}
	}
}
