/*
 * Draws a screen-relative button that opens a full-screen statistics window through Unity's
 * immediate-mode GUI. Each pass, OnGUI uses showDataWindow to decide whether to draw the window;
 * the button sets that flag and the window's okay button clears it. DataWindow draws a header, a
 * fixed set of row labels inside a scroll view, and up and down buttons that move scrollPos, the
 * only state carried between passes.
 */
using UnityEngine;

public class Data : MonoBehaviour 
{

	/// <summary>
	/// Fractions of the screen, not pixels: x = 0.5 on a 1024-pixel-wide screen puts the button's
	/// left edge at 512.
	/// </summary>
	public float x, y;
	public float width, height;
	public GUIStyle guiSkin;
	public GUIStyle guiWindow;
	public GUIStyle titleStyle;
	public GUIStyle dataStyle;
	public GUIStyle upButton;
	public GUIStyle downButton;
	public GUIStyle okayButton;
	private Vector2 scrollPos;
	private bool showDataWindow;


	void Start () 
	{
		scrollPos = Vector2.zero;
	}

	void OnGUI ()
	{
		Rect viewDataButtonPosition = new Rect(Screen.width * x, Screen.height * y, Screen.width * width, Screen.height * height);
		if (GUI.Button(viewDataButtonPosition, "", guiSkin)) 
		{
			showDataWindow = true;
		}
		
		if (showDataWindow == true)
		{
	    	// Window id 0 and a rect covering the whole screen, so the table hides everything else
	    	// while it is open.
	    	GUI.Window(0, new Rect(0, 0, Screen.width, Screen.height), DataWindow, "", guiWindow);
		}
	}

	void Update () 
	{
	}

	void DataWindow(int windowID) 
	{
		GUI.Label(new Rect(Screen.width * .1564766f, Screen.height * 0.32f, Screen.width * 0.56640625f, Screen.height * 0.3613281f), "Puzzle        Mode          Plays      Correct/Total", titleStyle);
		// The position BeginScrollView returns is discarded, so the view scrolls only through the
		// arrow buttons below, which change scrollPos directly.
		GUI.BeginScrollView(new Rect(Screen.width * 0.2364766f, Screen.height * 0.3852083f, Screen.width * 0.56640625f, Screen.height * 0.3613281f), scrollPos, new Rect(Screen.width * 0.2564766f, Screen.height * 0.3255208f, Screen.width * 0.56640625f, Screen.height * 0.9234230f), string.Empty, string.Empty);
       		GUI.Label(new Rect(Screen.width * .1564766f, Screen.height * 0.39f, Screen.width * 0.56640625f, Screen.height * 0.3613281f), "A", dataStyle);
       		GUI.Label(new Rect(Screen.width * 0.2564766f, Screen.height * 0.46f, Screen.width * 0.56640625f, Screen.height * 0.3613281f), "B                 7                    22/30", dataStyle);
       		GUI.Label(new Rect(Screen.width * 0.2564766f, Screen.height * 0.53f, Screen.width * 0.56640625f, Screen.height * 0.3613281f), "C                 7                    22/30", dataStyle);
       		GUI.Label(new Rect(Screen.width * 0.2564766f, Screen.height * 0.6f, Screen.width * 0.56640625f, Screen.height * 0.3613281f), "D                 7                    01/30", dataStyle);
       		GUI.Label(new Rect(Screen.width * 0.2564766f, Screen.height * 0.69f, Screen.width * 0.56640625f, Screen.height * 0.3613281f), "E                 7                    17/30", dataStyle);
       		GUI.Label(new Rect(Screen.width * 0.2564766f, Screen.height * 0.76f, Screen.width * 0.56640625f, Screen.height * 0.3613281f), "F                 7                    20/30", dataStyle);
       		GUI.Label(new Rect(Screen.width * 0.2564766f, Screen.height * 0.83f, Screen.width * 0.56640625f, Screen.height * 0.3613281f), "G                 7                    22/30", dataStyle);
		GUI.EndScrollView();
		
       	// RepeatButton reports true on each GUI pass while it is held, so holding an arrow moves
       	// the content 15 pixels per pass.
       	if (GUI.RepeatButton(new Rect(Screen.width * 0.8081055f, Screen.height * 0.2604167f, Screen.width * 0.1416016f, Screen.height * 0.1953125f), string.Empty, upButton))
		{
			if (scrollPos.y > 0)
           		scrollPos.y -= 15;
		}
	   	if (GUI.RepeatButton(new Rect(Screen.width * 0.8081055f, Screen.height * 0.5604167f, Screen.width * 0.1416016f, Screen.height * 0.1953125f), string.Empty, downButton))
		{
			// Stops where the content's end reaches the view's, as the up arrow stops at 0.
			if (scrollPos.y < Screen.height * (0.9234230f - 0.3613281f))
				scrollPos.y += 15;
		}
       	
       	// Closing also resets scrollPos, so the window reopens at the top.
       	if (GUI.Button(new Rect(Screen.width * 0.46785f, Screen.height * 0.7161458f, Screen.width * 0.1230469f, Screen.height * 0.1640625f), string.Empty, okayButton)) 
		{
			showDataWindow = false;
			scrollPos = Vector2.zero;
		}
		
       	// Drawn last over the whole window with no style; a click here does nothing.
       	if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty, string.Empty)) 
		{
		}
	}
}
