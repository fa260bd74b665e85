/*
 * Concrete menu button that swaps its texture on press and release and, on press, loads a scene
 * chosen by its type and stores a chosen letter in PlayerPrefs. Start calls Init before adding
 * ChangeTexture behaviours so myTexture is already filled from the GUITexture component. Update
 * forwards to the base MyUpdate, which drives the hover, press and release hooks.
 */
using UnityEngine;

class ButtonFoRealz : Button
{
	
   /// <summary>
   /// Chosen per instance in the inspector; Letter and Logo have no case in OnPress, so pressing
   /// them loads no scene.
   /// </summary>
   public enum TypeOfButton
	{
		Start,
		Options,
		Type,
		Letter,
		Gender,
		Logo,
		Credits,
		LetterBtn,
	}
	
	/// <summary>
	/// None is the first member and so the default, and a button left unset writes no letter.
	/// </summary>
	public enum TheLetter
	{
		None,
		A,
		B,
		C,
		D,
		E,
		F,
		G,
		H,
		I,
		J,
		K,
		L,
		M,
		N,
		O,
		P,
		Q,
		R,
		S,
		T,
		U,
		V,
		W,
		X,
		Y,
		Z,
	}
	public Texture textureNormal;
	public Texture texturePressed;
	public ButtonFoRealz.TypeOfButton type;
    public ButtonFoRealz.TheLetter letterType;
	
	public void Start()
	{
		// Init must run first, because the ChangeTexture behaviours below capture myTexture, which
		// may still be null until Init fetches the component.
		Init ();
			
		// The press list swaps to the pressed texture and the release list restores the normal
		// one; the base class queues them in event order.
		onPressBehaviours.Add (new ChangeTexture(gameObject, myTexture, texturePressed));
		onReleaseBehaviours.Add (new ChangeTexture(gameObject, myTexture, textureNormal));
	}
	
	public void Update()
	{
		MyUpdate();
		
	}
	
	/// <summary>
	/// Called when the mouse moves over the button
	/// </summary>
	protected override void OnHover ()
	{
	}

	protected override void OnPress ()
	{
		
		// Both switches run on one press, so a LetterBtn can load the Mode scene and also record
		// its letter.
		switch(type){
		case TypeOfButton.Start:
			Application.LoadLevel("2DScene");
			break;
		case TypeOfButton.Credits:
			Application.LoadLevel("Credits");
			break;
		case TypeOfButton.Gender:
			Application.LoadLevel("Sound");
			break;
		case TypeOfButton.Type:
			Application.LoadLevel("Mode");
			break;
		case TypeOfButton.Options:
			Application.LoadLevel("Options");
			break;
        case TypeOfButton.LetterBtn:
            Application.LoadLevel("Mode");
            break;
		}
		
		// The key is GameLetter followed by the CurrentPlayer integer from PlayerPrefs; for
		// example, player 2 pressing the C button stores c under GameLetter2. If CurrentPlayer was
		// never set, GetInt returns 0, giving the key GameLetter0.
		switch(letterType){
			case TheLetter.A:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "a");
			break;
			case TheLetter.B:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "b");
			break;
			case TheLetter.C:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "c");
			break;
			case TheLetter.D:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "d");
			break;
			case TheLetter.E:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "e");
			break;
			case TheLetter.F:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "f");
			break;
			case TheLetter.G:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "g");
			break;
			case TheLetter.H:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "h");
			break;
			case TheLetter.I:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "i");
			break;
			case TheLetter.J:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "j");
			break;
			case TheLetter.K:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "k");
			break;
			case TheLetter.L:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "l");
			break;
			case TheLetter.M:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "m");
			break;
			case TheLetter.N:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "n");
			break;
			case TheLetter.O:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "o");
			break;
			case TheLetter.P:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "p");
			break;
			case TheLetter.Q:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "q");
			break;
			case TheLetter.R:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "r");
			break;
			case TheLetter.S:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "s");
			break;
			case TheLetter.T:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "t");
			break;
			case TheLetter.U:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "u");
			break;
			case TheLetter.V:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "v");
			break;
			case TheLetter.W:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "w");
			break;
			case TheLetter.X:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "x");
			break;
			case TheLetter.Y:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "y");
			break;
			case TheLetter.Z:
			PlayerPrefs.SetString("GameLetter" +  
			PlayerPrefs.GetInt ("CurrentPlayer").ToString() , "z");
			break;
		}
	
	}
	/// <summary>
	/// Release needs no extra action here; the texture change back comes from onReleaseBehaviours
	/// queued in the base class.
	/// </summary>
	protected override void OnRelease ()
	{
		
	}

	/// <summary>
	/// Leaving the button runs no code here and queues the empty unhover list.
	/// </summary>
	protected override void OnUnHover ()
	{
	}
}
