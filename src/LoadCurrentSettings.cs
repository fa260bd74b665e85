/*
 * Sets this object's GUITexture to the image for one saved setting, picked by the inspector field
 * setting: the letter, the game mode or the voice.
 */
using UnityEngine;

public class LoadCurrentSettings : MonoBehaviour {

	public enum Settings
	{
		Sound,
		Mode,
		Letter
		
	};
	public Settings setting;
	
	// Use this for initialization
	public void Start () {
        switch (setting)
        {
            #region Letter setting
            case Settings.Letter:
                Debug.Log("Letter Path: " + Art_Paths.LetterPath);
                guiTexture.texture = (Texture)Resources.Load(Art_Paths.LetterPath);
                break;
            #endregion

            #region Mode setting
            case Settings.Mode:
                // The three checks are separate ifs, so a saved mode that matches none of them
                // leaves the texture as it was.
                if (Pref_Keys.Mode == Settings_Data.ModeType.ColoredToColored)
                    guiTexture.texture = (Texture)Resources.Load(Art_Paths.ModeColor);

                if (Pref_Keys.Mode == Settings_Data.ModeType.LineToLine)
                    guiTexture.texture = (Texture)Resources.Load(Art_Paths.ModeLine);

                if (Pref_Keys.Mode == Settings_Data.ModeType.ColoredToSilhouette)
                    guiTexture.texture = (Texture)Resources.Load(Art_Paths.ModeOutline);
                break;
            #endregion

            #region Sound setting
            case Settings.Sound:
                // Girl, Boy and Mute each have an image; any other gender value leaves the texture
                // unchanged.
                Settings_Data.GenderType gender = Pref_Keys.BoyOrGirl;

                if (gender == Settings_Data.GenderType.Girl)
                {
                    Debug.Log("Sound Path: " + Art_Paths.Sound_Girl);
                    guiTexture.texture = (Texture)Resources.Load(Art_Paths.Sound_Girl);
                }

                if (gender == Settings_Data.GenderType.Boy)
                    guiTexture.texture = (Texture)Resources.Load(Art_Paths.Sound_Boy);

                if (gender == Settings_Data.GenderType.Mute)
                    guiTexture.texture = (Texture)Resources.Load(Art_Paths.Sound_Mute);
                break;
            #endregion
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
