/*
 * Wraps PlayerPrefs storage of the game settings (voice, mode, letter, field count) under keys
 * suffixed with the current player id. Start must run before the static properties are used,
 * because it builds the suffixed key names; until then those key strings are null. Start fixes the
 * player id at 0. It then writes the starting settings from the first StartSettingsPerBuildConfig
 * entry matching the current build, or hard-coded defaults when none matches.
 */
using System;
using UnityEngine;

public class Pref_Keys : MonoBehaviour {

    private static string Pref_BorG = "BoyOrGirl";
    private static string Pref_CPlayer = "CurrentPlayer";
    private static string Pref_Mode = "Mode";
    private static string Pref_Letter = "GameLetter";
    private static string Pref_Fields = "FieldCount";
    /// <summary>
    /// Full keys are the base key plus the player id, e.g. "Mode" + 0 gives "Mode0"; they are
    /// assigned in Start.
    /// </summary>
    private static string Pref_Full_BoG;
    private static string Pref_Full_Mode;
    private static string Pref_Full_Letter;
    private static string Pref_Full_Fields;

    public SettingsBuildConfData[] StartSettingsPerBuildConfig;

    [Serializable]
    public class SettingsBuildConfData
    {
        public BuildConfigurations.BuildConfigs BuildConfig;

        public Settings_Data.GenderType Voice;
        public Settings_Data.ModeType Mode;
        public Settings_Data.LetterType StartLetter;
        public Settings_Data.FieldsCount Fields;
    }

    static public string BoyOrGirlStr
    {
        get { return Pref_Full_BoG; }
    }

    static public string ModeStr
    {
        get { return Pref_Full_Mode; }
    }

    static public string LetterStr
    {
        get { return Pref_Full_Letter; }
    }

    /// <summary>
    /// Returns the unsuffixed base key, the same key PlayerId reads and writes.
    /// </summary>
    static public string PlayerStr
    {
        get { return Pref_CPlayer; }
    }

    static public string FieldStr
    {
        get { return Pref_Full_Fields; }
    }

    static public int PlayerId
    {
        get { return PlayerPrefs.GetInt(Pref_CPlayer); }
        set { PlayerPrefs.SetInt(Pref_CPlayer, value); }
    }

    static public Settings_Data.GenderType BoyOrGirl
    {
        get
        {
            return (Settings_Data.GenderType)PlayerPrefs.GetInt(Pref_Full_BoG);
        }

        set
        {
            PlayerPrefs.SetInt(Pref_Full_BoG, (int)value);
        }
    }

    static public Settings_Data.ModeType Mode
    {
        get
        {
            return (Settings_Data.ModeType)PlayerPrefs.GetInt(Pref_Full_Mode);
        }

        set
        {
            PlayerPrefs.SetInt(Pref_Full_Mode, (int)value);
        }
    }

    static public string Letter
    {
        get
        {
            return PlayerPrefs.GetString(Pref_Full_Letter);
        }

        set
        {
            PlayerPrefs.SetString(Pref_Full_Letter, value);
        }
    }

    static public int FieldsCount
    {
        get
        {
            return PlayerPrefs.GetInt(Pref_Full_Fields);
        }

        set
        {
            // Values outside 1 to 3 are ignored, leaving the stored count unchanged.
            if(value >= 1 && value <= 3)
            {
                PlayerPrefs.SetInt(Pref_Full_Fields, value);
            }
        }
    }

	// Use this for initialization
	void Start () {

        // The id is reset to 0 on every Start, so every full key ends in 0.
        PlayerId = 0;
        int pid = PlayerId;
        Pref_Full_BoG = Pref_BorG + pid;
        Pref_Full_Mode = Pref_Mode + pid; 
        Pref_Full_Letter = Pref_Letter + pid;
        Pref_Full_Fields = Pref_Fields + pid;

        // Each run of Start overwrites the stored settings, either from the matching build entry
        // or from the defaults below.
        if (!InitSettings())
        {
            BoyOrGirl = Settings_Data.GenderType.Girl;
            Mode = Settings_Data.ModeType.ColoredToColored;
            Letter = "a";
            FieldsCount = 1;
        }
	}

    private bool InitSettings()
    {
        bool result = false;
        BuildConfigurations.BuildConfigs currentBC = BuildConfigurations.CurrentBuildType;

        foreach (SettingsBuildConfData elem in StartSettingsPerBuildConfig)
        {
            if(elem.BuildConfig == currentBC)
            {
                Debug.Log("Found Configuration: " + elem.BuildConfig);
                BoyOrGirl = elem.Voice;
                Mode = elem.Mode;
                // Stores the start letter as a one-character lowercase string, e.g. LetterType.B
                // gives "b".
                Letter = Settings_Data.GetLetter(elem.StartLetter).ToString();
                // The FieldsCount enum values are 1 to 3, so the cast always passes the setter's
                // range check.
                FieldsCount = (int)elem.Fields;
                result = true;
                break;
            }
        }

        return result;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
