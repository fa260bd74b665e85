/*
 * Defines the setting enums and converts between LetterType values and lowercase letters by their
 * offset from 'a'.
 */
using UnityEngine;

public class Settings_Data : MonoBehaviour {

    public enum GenderType
    { 
        Girl,
        Boy,
        Mute
    }
    public enum ModeType 
    {
        ColoredToColored,
        LineToLine,
        ColoredToSilhouette
    }

    public enum LetterType 
    { 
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
        Z
    }

    /// <summary>
    /// Values start at 1, matching the 1 to 3 range that Pref_Keys.FieldsCount accepts.
    /// </summary>
    public enum FieldsCount 
    {
        FC_1 = 1,
        FC_2 = 2,
        FC_3 = 3
    }; 

    public enum SettingType
    {
        Gender = 0,
        Mode,
        Letter
    }

    static public char GetLetter(LetterType lt)
    {
        // Adds the enum value to 'a', e.g. LetterType.D (3) gives 'd'.
        return (char)('a' + (int)lt);
    }

    static public LetterType GetLetterType(char c)
    {
        // 97 is the character code of 'a', so 'd' (100) gives offset 3, LetterType.D; characters
        // outside a to z produce values with no named member.
        int offset = (int)c - 97;
        return (LetterType)offset;
    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
