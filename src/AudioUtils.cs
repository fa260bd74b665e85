using UnityEngine;

public class AudioUtils : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// //---Plays AUDIO, CAPS it at 0 if we are MUTE
    /// </summary>
    static public bool PlayAudio(AudioSource audio)
    {
        bool happened = false;

        // Returns false only for a null source; otherwise it always plays.
        if (audio == null) { return happened; }

        // Any earlier volume is overwritten, 0 when muted and 1 otherwise.
        if (Pref_Keys.BoyOrGirl == Settings_Data.GenderType.Mute)
        {
            audio.volume = 0f;
        }
        else
        {
            audio.volume = 1f;
        }
        audio.Play();

        happened = true;

        return happened;
    }
}
