/*
 * Draws the current player's name as a button that opens a full-screen window for picking one of
 * four player slots and editing their names. Every name typed is written straight to PlayerPrefs
 * under Player1 to Player4. The okay button closes the window, reloads the selected player's name
 * and refreshes the sound, mode and letter buttons. Awake resets the selected player and some
 * saved settings each time the object loads.
 */
using UnityEngine;

public class NameData : MonoBehaviour {

	public Buttons sound_button;
	public Buttons mode_button;
	public Buttons letter_button;

	/// <summary>
	/// Fractions of the screen size that place the name area.
	/// </summary>
	public float x;
	public float y;
	public float width;
	public float height;
	public string nameStr;
	public GUIStyle guiSkin;
	public GUIStyle guiWindow;
	public GUIStyle nameButton;
	public GUIStyle okayButton;

	private string playerOne;
	private string playerTwo;
	private string playerThree;
	private string playerFour;
	private bool showNameWindow;

	/// <summary>
	/// Each row holds x, y, width and height as screen fractions; the text field beside the button
	/// uses only y and height, with a fixed x and width.
	/// </summary>
	public float[] itemOnePosition = new float[4];
	public float[] itemTwoPosition = new float[4];
	public float[] itemThreePosition = new float[4];
	public float[] itemFourPosition = new float[4];
	
	void OnGUI () {
		Rect area = new Rect(0, 0, 0, 0);
		area.x = Screen.width * x;
		area.y = Screen.height * y;
		area.width = Screen.width * width;
		area.height = Screen.height * height;
		
		if(GUI.Button(area, string.Empty, nameButton))
		{
			showNameWindow = true;
		}
		// The returned text is not stored, so this field only shows nameStr over the button.
		GUI.TextField(area, nameStr, 15, guiSkin);

    
		if(showNameWindow)
		{
			// Window id 0 fills the screen and is drawn by NameWindow.
			GUI.Window(0,new Rect(0,0,Screen.width,Screen.height),NameWindow,string.Empty, guiWindow);
		}
	}
	
	void Start () 
	{
	}
	
	void NameWindow(int windowID) 
	{
		// Closes the window and reloads nameStr from the player selected with the row buttons
		// below.
		if(GUI.Button(new Rect(Screen.width * 0.40785f, Screen.height * 0.7461458f,Screen.width * 0.12304688f, Screen.height * 0.1640625f), string.Empty, okayButton))
		{
			showNameWindow = false;
			nameStr = PlayerPrefs.GetString("Player" + PlayerPrefs.GetInt("CurrentPlayer").ToString());
			sound_button.Refresh();
			mode_button.Refresh();
			letter_button.Refresh();
		}
		
		if(GUI.Button(new Rect(Screen.width * itemOnePosition[0], Screen.height * itemOnePosition[1],Screen.width * itemOnePosition[2], Screen.height * itemOnePosition[3]), string.Empty, nameButton))
		{
			PlayerPrefs.SetInt("CurrentPlayer",1);
		}
		// The name is saved on every call, so each edit is kept at once; names are limited to 12
		// characters.
		playerOne = GUI.TextField(new Rect(Screen.width * 0.33935547f, Screen.height * itemOnePosition[1]
			,Screen.width * 0.511751f, Screen.height * itemOnePosition[3]), playerOne, 12, guiSkin);
		PlayerPrefs.SetString("Player1",playerOne);
		
		if(GUI.Button(new Rect(Screen.width * itemTwoPosition[0], Screen.height * itemTwoPosition[1],Screen.width * itemTwoPosition[2], Screen.height * itemTwoPosition[3]), string.Empty, nameButton))
		{
			PlayerPrefs.SetInt("CurrentPlayer",2);
		}
		playerTwo = GUI.TextField(new Rect(Screen.width * 0.33935547f, Screen.height * itemTwoPosition[1]
			,Screen.width * 0.511751f, Screen.height * itemTwoPosition[3]), playerTwo, 12, guiSkin);
		PlayerPrefs.SetString("Player2",playerTwo);
		
		if(GUI.Button(new Rect(Screen.width * itemThreePosition[0], Screen.height * itemThreePosition[1],Screen.width * itemThreePosition[2], Screen.height * itemThreePosition[3]), string.Empty, nameButton))
		{
			PlayerPrefs.SetInt("CurrentPlayer",3);
		}
		playerThree = GUI.TextField(new Rect(Screen.width * 0.33935547f, Screen.height * itemThreePosition[1]
			,Screen.width * 0.511751f, Screen.height * itemThreePosition[3]), playerThree, 12, guiSkin);
		PlayerPrefs.SetString("Player3",playerThree);
		
		if(GUI.Button(new Rect(Screen.width * itemFourPosition[0], Screen.height * itemFourPosition[1],Screen.width * itemFourPosition[2], Screen.height * itemFourPosition[3]), string.Empty, nameButton))
		{
			PlayerPrefs.SetInt("CurrentPlayer",4);
		}
		playerFour = GUI.TextField(new Rect(Screen.width * 0.33935547f, Screen.height * itemFourPosition[1]
			,Screen.width * 0.511751f, Screen.height * itemFourPosition[3]), playerFour, 12, guiSkin);
		PlayerPrefs.SetString("Player4",playerFour);
		
		// Drawn last over the whole window, this button gets only the clicks that the controls
		// above did not use, and it does nothing with them.
		if(GUI.Button(new Rect(0,0,Screen.width,Screen.height), string.Empty, string.Empty))
		{
		}
	}
	
	void Awake()
	{
        // Each load selects player 0, sets that player's name to Default, the mode to 0 and the
        // GameLetter key to b, so nameStr below becomes Default.
        PlayerPrefs.SetInt("CurrentPlayer", 0);
        PlayerPrefs.SetString("Player0", "Default");
        PlayerPrefs.SetInt("Mode", 0);
        PlayerPrefs.SetString("GameLetter", "b");
		playerOne = PlayerPrefs.GetString("Player1");
		playerTwo = PlayerPrefs.GetString("Player2");
		playerThree = PlayerPrefs.GetString("Player3");
		playerFour = PlayerPrefs.GetString("Player4");
		if(PlayerPrefs.GetString("Player" + PlayerPrefs.GetInt("CurrentPlayer").ToString()) == string.Empty)
		{
			PlayerPrefs.SetString("Player" + PlayerPrefs.GetInt("CurrentPlayer").ToString(),"New Player");
		}
		nameStr = PlayerPrefs.GetString("Player" + PlayerPrefs.GetInt("CurrentPlayer").ToString());
	}
}
