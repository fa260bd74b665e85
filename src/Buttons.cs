/*
 * Draws one IMGUI menu button, chosen by btns, with its rect given as fractions of the screen
 * size. Some buttons load a scene. Others open a full-screen window for picking the game mode,
 * gender or letter, or for scrolling credits. These choices are written to PlayerPrefs keys made
 * from a base name plus the CurrentPlayer int. Cached copies of the mode and gender drive the
 * image drawn on the button, and Update moves the credits scroll.
 */
using UnityEngine;

public class Buttons : MonoBehaviour {

	/// <summary>
	/// Each value selects one branch of the switch in OnGUI.
	/// </summary>
	public enum buttons {Start, Options, Type, Letter, Gender, Logo, Credits, Basic_Main};
	/// <summary>
	/// x, y, width and height are fractions of the screen, not pixels; x of 0.5 on a 1024-wide
	/// screen puts the button at 512.
	/// </summary>
	public float x;
	public float y;
	public float width;
	public float height;
	public GUIStyle guiSkin;
	public GUIStyle guiWindows;
	public GUIStyle okayButton;
	/// <summary>
	/// Index 0 stands for letter "a" and index 1 for "b"; LetterSelect rewrites their normal
	/// backgrounds to mark the stored letter.
	/// </summary>
	public GUIStyle[] letterButtons;
	
	public buttons btns;
	
	/// <summary>
	/// showWindow is the mode window, showWindow1 the gender window, showWindow2 the letter window
	/// and showWindow3 the credits window; each stays set across frames until that window's okay
	/// button clears it.
	/// </summary>
	private bool showWindow;
	private bool showWindow1;
	private bool showWindow2;
	private bool showWindow3;
	
	/// <summary>
	/// These are cached from prefs in Awake, on the matching window's okay button, or by Refresh;
	/// the button image is drawn from the cache, not from the prefs.
	/// </summary>
	private int currentMode;
	private int currentGender;
	
	/// <summary>
	/// Each array holds x, y, width and height as screen fractions for one window item; its y also
	/// places the selection marker beside that item.
	/// </summary>
	public float[] itemOnePosition = new float[4];
	public float[] itemTwoPosition = new float[4];
	public float[] itemThreePosition = new float[4];
	
	/// <summary>
	/// The mode window uses slots 0-2 as choices and slot 3 as the marker; the gender window uses
	/// slots 0-1 as choices and slot 2 as the marker.
	/// </summary>
	public Texture2D[] windowTypeTextures = new Texture2D[4];
	/// <summary>
	/// Indexed by currentMode or currentGender; the Letter case overwrites slot 0 with the loaded
	/// letter art on every OnGUI call.
	/// </summary>
	public Texture[] ModeTextures = new Texture[3];
	private Vector2 creditScroll;
	private bool animateCredits;
	public Texture2D creditsTexture;
	/// <summary>
	/// A texture-coordinate rect into creditsTexture: full width, 0.12 of its height, starting at y
	/// 0.9, which Update lowers to scroll the text.
	/// </summary>
	private Rect creditsPosition;
	
	private void Awake()
	{
		creditsPosition = new Rect(0.0f,0.9f,1.0f,0.12f);
		// Player 2 reads "Mode2"; a key never saved reads as 0, the first choice.
		currentMode = PlayerPrefs.GetInt("Mode" + PlayerPrefs.GetInt("CurrentPlayer").ToString());
		currentGender = PlayerPrefs.GetInt("BoyOrGirl" + PlayerPrefs.GetInt("CurrentPlayer").ToString());
	}
	
	void OnGUI()
	{
        // Rebuilt on each OnGUI call, so the button follows changes in screen size.
        Rect buttonPos = new Rect(
                                   ((float)Screen.width) * x,
                                   ((float)Screen.height) * y,
                                   ((float)Screen.width) * width,
                                   ((float)Screen.height) * height
                                   );
    	switch (btns)
		{
		case buttons.Options:
			if(GUI.Button(buttonPos,string.Empty,guiSkin))
			{				
				BuildConfigurations.LoadLevel(BuildConfigurations.SceneTypes.Options);
			}
			break;
		case buttons.Start:
			if(GUI.Button(buttonPos,string.Empty,guiSkin))
			{
				BuildConfigurations.LoadLevel(BuildConfigurations.SceneTypes.PuzzleType);
			}
			break;
		case buttons.Type:
			if(GUI.Button(buttonPos,string.Empty,guiSkin))
			{
				showWindow = true;
			}
			// The three branches differ only in texture index; a mode outside 0-2 draws nothing.
			if(currentMode == 0)
				GUI.DrawTexture(new Rect(
	                  ((float)Screen.width)*0.170898f,
	                  ((float)Screen.height)*0.377604f,
	                  ((float)Screen.width)*0.178222f,
	                  ((float)Screen.height)*0.2311979f),ModeTextures[0]);
			if(currentMode == 1)
				GUI.DrawTexture(new Rect(
	                  ((float)Screen.width)*0.170898f,
	                  ((float)Screen.height)*0.377604f,
	                  ((float)Screen.width)*0.178222f,
	                  ((float)Screen.height)*0.2311979f),ModeTextures[1]);
			if(currentMode == 2)
				GUI.DrawTexture(new Rect(
	                  ((float)Screen.width)*0.170898f,
	                  ((float)Screen.height)*0.377604f,
	                  ((float)Screen.width)*0.178222f,
	                  ((float)Screen.height)*0.2311979f),ModeTextures[2]);
			break;
		case buttons.Letter:
			if(GUI.Button(buttonPos,string.Empty,guiSkin))
			{
				showWindow2 = true;
			}
			// Has the same form as Art_Paths.LetterPath but is built from the GameLetter pref:
			// letter "b" loads "Art/b_puzzle/letter", and Resources.Load returns null for a path
			// with no asset.
			ModeTextures[0] = (Texture)Resources.Load("Art/" + PlayerPrefs.GetString("GameLetter" + PlayerPrefs.GetInt("CurrentPlayer").ToString()) + "_puzzle/letter");
			GUI.DrawTexture(new Rect(
				                ((float)Screen.width)*0.43162190f,
				                ((float)Screen.height)*0.36766040f,
				                ((float)Screen.width)*0.20556640f,
				                ((float)Screen.height)*0.27018100f),ModeTextures[0]);
			break;
		case buttons.Gender:
			if(GUI.Button(buttonPos,string.Empty,guiSkin))
			{
				showWindow1 = true;
			}
			// The two gender images use slightly different rects.
			if(currentGender == 0)
				GUI.DrawTexture(new Rect(
					((float)Screen.width)*0.71162190f,
					((float)Screen.height)*0.36766040f,
					((float)Screen.width)*0.20556640f,
					((float)Screen.height)*0.27018100f),ModeTextures[0]);
			if(currentGender == 1)
				GUI.DrawTexture(new Rect(
	                  ((float)Screen.width)*0.7115234f,
	                  ((float)Screen.height)*0.35076943f,
	                  ((float)Screen.width)*0.20259766f,
	                  ((float)Screen.height)*0.27679688f),ModeTextures[1]);
			break;
		case buttons.Logo:
			if(GUI.Button(buttonPos,string.Empty,guiSkin))
			{
			}
			break;
		case buttons.Credits:
			if(GUI.Button(buttonPos,string.Empty,guiSkin))
			{
				showWindow3 = true;
			}
			break;
		case buttons.Basic_Main:
			if(GUI.Button(buttonPos,string.Empty,guiSkin))
			{
				BuildConfigurations.LoadLevel(BuildConfigurations.SceneTypes.MainMenu);
			}
			break;
		}
		// Windows are drawn after the button on every pass while their flag is set. Each covers
		// the screen and has its own id from 0 to 3, which SelectGameType checks.
		if(showWindow == true)
		{
			GUI.Window(0,new Rect(0,0,Screen.width,Screen.height),SelectGameType,"",guiWindows);
		}
		//below, show gender window
		if(showWindow1 == true)
		{
			GUI.Window(1,new Rect(0,0,Screen.width,Screen.height),SelectGender,"",guiWindows);
		}
		if(showWindow2 == true)
		{
			GUI.Window(2,new Rect(0,0,Screen.width,Screen.height),LetterSelect,"",guiWindows);
		}
		if(showWindow3 == true)
		{
			GUI.Window(3,new Rect(0,0,Screen.width,Screen.height),ShowCreditsWindow,"",guiWindows);
		}
	}
	
	void SelectGameType(int windowID)
	{
		// OnGUI passes id 0 only for the mode window.
		if(windowID==0)
		{            
			if(GUI.Button(new Rect(
	                                    ((float)Screen.width)*itemOnePosition[0], 
	                                    ((float)Screen.height)*itemOnePosition[1], 
	                                    ((float)Screen.width)*itemOnePosition[2],  
	                                    ((float)Screen.height)*itemOnePosition[3]),windowTypeTextures[0],string.Empty))
			{
				// Writes the pref at once; currentMode, and so the image on the Type button,
				// changes only when okay is pressed.
				PlayerPrefs.SetInt("Mode" + PlayerPrefs.GetInt("CurrentPlayer").ToString(),0);
			}
			if(GUI.Button(new Rect(
	                                    ((float)Screen.width)*itemTwoPosition[0], 
	                                    ((float)Screen.height)*itemTwoPosition[1], 
	                                    ((float)Screen.width)*itemTwoPosition[2],  
	                                    ((float)Screen.height)*itemTwoPosition[3]),windowTypeTextures[1],string.Empty))
			{
				PlayerPrefs.SetInt("Mode" + PlayerPrefs.GetInt("CurrentPlayer").ToString(),1);
			}
			if(GUI.Button(new Rect(
	                                    ((float)Screen.width)*itemThreePosition[0], 
	                                    ((float)Screen.height)*itemThreePosition[1], 
	                                    ((float)Screen.width)*itemThreePosition[2],  
	                                    ((float)Screen.height)*itemThreePosition[3]),windowTypeTextures[2],string.Empty))
			{
                PlayerPrefs.SetInt("Mode" + PlayerPrefs.GetInt("CurrentPlayer").ToString(), 2);
			}
			// Read after the buttons, so a click in this pass already moves the marker; "Mode"
			// plus an int builds the same key as with ToString.
			int mode = PlayerPrefs.GetInt("Mode" + PlayerPrefs.GetInt("CurrentPlayer"));
			if(mode == 0)
			{
				// The marker's x and size are fixed, and its y follows the chosen item's row.
				GUI.DrawTexture(new Rect(
	                              ((float)Screen.width)* 0.7068359f,
	                                   ((float)Screen.height)*itemOnePosition[1],
	                                   ((float)Screen.width)*0.12207031f,
	                                   ((float)Screen.height)*0.16927083f),windowTypeTextures[3],ScaleMode.ScaleToFit);
			}
			if(mode == 1)
			{
				GUI.DrawTexture(new Rect(
					((float)Screen.width)* 0.7068359f,
					((float)Screen.height)*itemTwoPosition[1],
					((float)Screen.width)*0.12207031f,
					((float)Screen.height)*0.16927083f),windowTypeTextures[3],ScaleMode.ScaleToFit);
			}
			if(mode == 2)
			{
				GUI.DrawTexture(new Rect(
					((float)Screen.width)* 0.7068359f,
					((float)Screen.height)*itemThreePosition[1],
					((float)Screen.width)*0.12207031f,
					((float)Screen.height)*0.16927083f),windowTypeTextures[3],ScaleMode.ScaleToFit);
			}
			// Closing copies the stored mode into currentMode so the Type button shows the new
			// choice.
			if(GUI.Button(new Rect(((float)Screen.width)*0.4378500f,((float)Screen.height)*0.7161458f,((float)Screen.width)*0.12304688f,((float)Screen.height)*0.1640625f),string.Empty,okayButton))
			{
				showWindow = false;
				currentMode = PlayerPrefs.GetInt("Mode" + PlayerPrefs.GetInt("CurrentPlayer").ToString());
			}
			// A blank button over the whole window, drawn last; it takes clicks that none of the
			// window's earlier controls used.
			if(GUI.Button(new Rect(0,0,Screen.width,Screen.height),string.Empty,string.Empty))
			{
			}
		}
	}
	/// <summary>
	/// Rereads the pref for a Gender or Type button and redraws its image; the updated cache is
	/// what OnGUI draws from afterwards.
	/// </summary>
	public void Refresh()
	{
		switch (btns)
		{
		case buttons.Gender:
			currentGender = PlayerPrefs.GetInt("BoyOrGirl" + PlayerPrefs.GetInt("CurrentPlayer").ToString());
			if(currentGender == 0)
				GUI.DrawTexture(new Rect(
				                ((float)Screen.width)*0.71162190f,
				                ((float)Screen.height)*0.36766040f,
				                ((float)Screen.width)*0.20556640f,
				                ((float)Screen.height)*0.27018100f),ModeTextures[0]);
			if(currentGender == 1)
				GUI.DrawTexture(new Rect(
				                ((float)Screen.width)*0.7115234f,
				                ((float)Screen.height)*0.35076943f,
				                ((float)Screen.width)*0.20259766f,
				                ((float)Screen.height)*0.27679688f),ModeTextures[1]);
			break;
		case buttons.Letter:
			// The Letter button loads its art from the pref on every pass, so there is nothing
			// cached to refresh.
			break;
		case buttons.Type:
			currentMode = PlayerPrefs.GetInt("Mode" + PlayerPrefs.GetInt("CurrentPlayer").ToString());
			if(currentMode == 0)
				GUI.DrawTexture(new Rect(
	                  ((float)Screen.width)*0.170898f,
	                  ((float)Screen.height)*0.377604f,
	                  ((float)Screen.width)*0.178222f,
	                  ((float)Screen.height)*0.2311979f),ModeTextures[0]);
			if(currentMode == 1)
				GUI.DrawTexture(new Rect(
	                  ((float)Screen.width)*0.170898f,
	                  ((float)Screen.height)*0.377604f,
	                  ((float)Screen.width)*0.178222f,
	                  ((float)Screen.height)*0.2311979f),ModeTextures[1]);
			if(currentMode == 2)
				GUI.DrawTexture(new Rect(
	                  ((float)Screen.width)*0.170898f,
	                  ((float)Screen.height)*0.377604f,
	                  ((float)Screen.width)*0.178222f,
	                  ((float)Screen.height)*0.2311979f),ModeTextures[2]);
			break;
		}
	}
	/// <summary>
	/// Unlike SelectGameType, this ignores windowID. Each letter style's normal background becomes
	/// its focused background when that letter is stored, and its onNormal background otherwise.
	/// The styles are changed in place, so the look persists outside this window.
	/// </summary>
	void LetterSelect(int windowID)
	{
		if(PlayerPrefs.GetString("GameLetter" + PlayerPrefs.GetInt("CurrentPlayer").ToString()) == "a")
		{
			letterButtons[0].normal.background = letterButtons[0].focused.background;
		}
		else
		{
			letterButtons[0].normal.background = letterButtons[0].onNormal.background;
		}
		if(PlayerPrefs.GetString("GameLetter" + PlayerPrefs.GetInt("CurrentPlayer").ToString()) == "b")
		{
			letterButtons[1].normal.background = letterButtons[1].focused.background;
		}
		else
		{
			letterButtons[1].normal.background = letterButtons[1].onNormal.background;
		}
		if(GUI.Button(new Rect(
			((float)Screen.width)*0.146484375f,
			((float)Screen.height)*0.302734375f,
			((float)Screen.width)*0.08056641f,
			((float)Screen.height)*0.07486979f),string.Empty,letterButtons[0]))
		{
			PlayerPrefs.SetString("GameLetter" + PlayerPrefs.GetInt("CurrentPlayer").ToString(),"a");
		}
		if(GUI.Button(new Rect(
			((float)Screen.width)*0.2440162500f,
			((float)Screen.height)*0.302734375f,
			((float)Screen.width)*0.08056641f,
			((float)Screen.height)*0.07486979f),string.Empty,letterButtons[1]))
		{
			PlayerPrefs.SetString("GameLetter" + PlayerPrefs.GetInt("CurrentPlayer").ToString(),"b");
		}
		// No cache is refreshed on close, since the Letter button reads the pref itself.
		if(GUI.Button(new Rect(((float)Screen.width)*0.4678500f,((float)Screen.height)*0.7161458f,((float)Screen.width)*0.12304688f,((float)Screen.height)*0.1640625f),string.Empty,okayButton))
		{
			showWindow2 = false;
		}
		if(GUI.Button(new Rect(0,0,Screen.width,Screen.height),string.Empty,string.Empty))
		{
		}
	}
	
	/// <summary>
	/// Same pattern as the mode window but with two choices. The okay button is checked before the
	/// marker is drawn, and the marker reads the pref after any click in this pass.
	/// </summary>
	void SelectGender(int windowID)
	{
		if(GUI.Button(new Rect(
                                    ((float)Screen.width)*itemOnePosition[0], 
                                    ((float)Screen.height)*itemOnePosition[1], 
                                    ((float)Screen.width)*itemOnePosition[2],  
                                    ((float)Screen.height)*itemOnePosition[3]),windowTypeTextures[0],string.Empty))
		{
			PlayerPrefs.SetInt("BoyOrGirl" + PlayerPrefs.GetInt("CurrentPlayer").ToString(),0);
		}
		if(GUI.Button(new Rect(
                                    ((float)Screen.width)*itemTwoPosition[0], 
                                    ((float)Screen.height)*itemTwoPosition[1], 
                                    ((float)Screen.width)*itemTwoPosition[2],  
                                    ((float)Screen.height)*itemTwoPosition[3]),windowTypeTextures[1],string.Empty))
		{
			PlayerPrefs.SetInt("BoyOrGirl" + PlayerPrefs.GetInt("CurrentPlayer").ToString(),1);
		}
		if(GUI.Button(new Rect(((float)Screen.width)*0.705f,((float)Screen.height)*0.7161458f,((float)Screen.width)*0.12304688f,((float)Screen.height)*0.1640625f),string.Empty,okayButton))
		{
			showWindow1 = false;
			// Updates the cache so the Gender button shows the new choice once the window closes.
			currentGender = PlayerPrefs.GetInt("BoyOrGirl" + PlayerPrefs.GetInt("CurrentPlayer").ToString());
		}
		int gender = PlayerPrefs.GetInt("BoyOrGirl" + PlayerPrefs.GetInt("CurrentPlayer").ToString());	
		if(gender == 0)
		{
			// Unlike the mode window, the marker's x differs per choice, while y follows the item
			// row.
			GUI.DrawTexture(new Rect(
	                              ((float)Screen.width)* 0.15938500f,
	                                   ((float)Screen.height)*itemOnePosition[1],
	                                   ((float)Screen.width)*0.14207031f,
	                                   ((float)Screen.height)*0.23250000f),windowTypeTextures[2],ScaleMode.ScaleToFit);
		}
		if(gender == 1)
		{
			GUI.DrawTexture(new Rect(
				((float)Screen.width)*0.7002820f,
				((float)Screen.height)*itemTwoPosition[1],
				((float)Screen.width)*0.14207031f,
				((float)Screen.height)*0.23250000f),windowTypeTextures[2],ScaleMode.ScaleToFit);
		}
		if(GUI.Button(new Rect(0,0,Screen.width,Screen.height),string.Empty,string.Empty))
		{
		}
	}
	
	/// <summary>
	/// Scrolls only while the credits window has set animateCredits. y drops by a fixed 0.0005 per
	/// frame, not scaled by time, and wraps from -0.065 back to 0.9, so one loop takes 0.965 /
	/// 0.0005 = 1930 frames.
	/// </summary>
	void Update()
	{
		if(animateCredits)
		{
			creditsPosition.y-= 0.0005f;
			if(creditsPosition.y <= -0.065f)
				creditsPosition.y = 0.9f;
		}
	}
	
	/// <summary>
	/// Draws the current slice of creditsTexture into a fixed screen rect with alpha blending. It
	/// sets animateCredits on each draw, so scrolling runs only while the window is shown, and okay
	/// resets the slice to the start.
	/// </summary>
	void ShowCreditsWindow(int windowID)
	{
		GUI.DrawTextureWithTexCoords(new Rect(((float)Screen.width)*0.18089844f,((float)Screen.height)*0.2053125f,((float)Screen.width)*0.7080078f,((float)Screen.height)*0.4753125f),creditsTexture,creditsPosition,true);
		animateCredits = true;
		if(GUI.Button(new Rect(((float)Screen.width)*0.4678500f,((float)Screen.height)*0.7161458f,((float)Screen.width)*0.12304688f,((float)Screen.height)*0.1640625f),string.Empty,okayButton))
		{
			showWindow3 = false;
			creditsPosition.y = 0.9f;
			animateCredits = false;
		}
		if(GUI.Button(new Rect(0,0,Screen.width,Screen.height),string.Empty,string.Empty))
		{
		}
	}
}
