/*
 * Builds path strings under Art/ for puzzle and option images. The puzzle paths put
 * Pref_Keys.Letter into the folder name on each access, so they follow the current letter, while
 * the option icon paths are fixed.
 */
using UnityEngine;

public class Art_Paths : MonoBehaviour
{
    public static string LetterPath
    {
        // For example, a letter of "b" gives "Art/b_puzzle/letter".
        get { return "Art/" + Pref_Keys.Letter + "_puzzle/letter"; }
    }

    public static string ModeColor
    {
        get { return "Art/" + Pref_Keys.Letter + "_puzzle/5_color_up"; }
    }

    public static string ModeLine
    {
        get { return "Art/" + Pref_Keys.Letter + "_puzzle/5_line_up"; }
    }

    public static string ModeOutline
    {
        get { return "Art/" + Pref_Keys.Letter + "_puzzle/5_sh_down"; }
    }

    public static string Sound_Girl
    {
        get { return "Art/Options/girl"; }
    }
    public static string Sound_Boy
    {
        get { return "Art/Options/boy"; }
    }
    public static string Sound_Mute
    {
        get { return "Art/Options/mute_icon"; }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
