/*
 * Shows and cycles one stored setting (gender, mode or letter, chosen by current) on this object's
 * GUITexture. Awake reads all three values from Pref_Keys and picks the matching texture. Each
 * click, when AllowClickInput is set, advances the value, writes it back to Pref_Keys and swaps
 * the texture to match.
 */
using UnityEngine;

public class CurrentSettings : MonoBehaviour
{
	public Texture[] GenderTextures = new Texture[2]; 
	public Texture[] ModeTextures = new Texture[3]; 
	
	public Texture bLetter; 
	Settings_Data.GenderType BoyOrGirl; 
	Settings_Data.ModeType currentMode; 
	string currentLetter;
	public Settings_Data.SettingType current;

    public bool AllowClickInput;
	
	void Awake()
	{
		BoyOrGirl = Pref_Keys.BoyOrGirl; 
		currentMode = Pref_Keys.Mode; 
		currentLetter = Pref_Keys.Letter; 
        // GenderTextures and ModeTextures are indexed by the enum's integer value, so each needs
        // an entry for every value that can be stored.
        switch(current)
        {
            case Settings_Data.SettingType.Gender :
                guiTexture.texture = GenderTextures[(int)BoyOrGirl]; 
                break;
            case Settings_Data.SettingType.Mode :
                guiTexture.texture = ModeTextures [(int)currentMode]; 
                break;
            case Settings_Data.SettingType.Letter :
                guiTexture.texture = (Texture)Resources.Load(Art_Paths.LetterPath); 
                break;
            default :
                break; 
        }
	}
	
    void Update()
    {}
	
	void OnMouseDown()
	{
        if (!AllowClickInput)
        {
            return;
        }
        switch(current)
        {
        case Settings_Data.SettingType.Mode : 
            { 
                int temp = (int)currentMode;
                temp++;
                // Wraps by the texture count: with three mode textures, mode 2 becomes 3 % 3 = 0.
                temp %= ModeTextures.Length;
                currentMode = (Settings_Data.ModeType)temp;
                Pref_Keys.Mode = (Settings_Data.ModeType)temp;
                guiTexture.texture = ModeTextures [temp];
                break;
            }
        case Settings_Data.SettingType.Gender :
            {
                int temp = (int)BoyOrGirl;
                temp++;
                // Wraps by the number of GenderType names: with two names, 1 becomes 2 % 2 = 0.
                temp %= System.Enum.GetNames(typeof(Settings_Data.GenderType)).Length;
                BoyOrGirl = (Settings_Data.GenderType)temp;
                Pref_Keys.BoyOrGirl = BoyOrGirl;
                guiTexture.texture = GenderTextures [(int)BoyOrGirl];
                break;
            }
        case Settings_Data.SettingType.Letter :
            {
                string temp = Pref_Keys.Letter;
                // The stored letter must hold at least one character, and only the first is
                // advanced: 'c' becomes 'd'.
                char tempChar = temp[0];
                tempChar++;
                
                //use bounding to go back to the beginning
                if (tempChar == '{')
                    tempChar = 'a';
                Pref_Keys.Letter = tempChar.ToString();
                guiTexture.texture = (Texture)Resources.Load(Art_Paths.LetterPath); 
                break;
            }
        }
	}
}
