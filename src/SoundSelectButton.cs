/*
 * Button for choosing the voice setting. Pressing it moves the shared Target marker beside this
 * button, turns sound off or on through the scene's AudioSourceCtrl when switching to or from
 * Mute, and stores its SoundType. On the first Update, the button matching the stored setting
 * positions the marker.
 */
using UnityEngine;

class SoundSelectButton : Button
{
    public Settings_Data.GenderType SoundType;
    public GUITexture Target;
    public float XScalarOffset;

    private bool mFirstUpdate;

    private AudioSourceCtrl mGlobalAudioSource;

    void Start()
    {
        this.mFirstUpdate = true;
        this.mGlobalAudioSource = (AudioSourceCtrl)GameObject.FindObjectOfType(typeof(AudioSourceCtrl));
    }

    protected override void OnPress()
    {
        MoveTarget();
        // MuteLogic compares against the setting still stored, so it must run before
        // Pref_Keys.BoyOrGirl is updated.
        MuteLogic();
        Pref_Keys.BoyOrGirl = SoundType;
    }

    void Update()
    {
        MyUpdate();

        if (mFirstUpdate)
        {
            if (SoundType == Pref_Keys.BoyOrGirl)
            {
                MoveTarget();
            }
            mFirstUpdate = false;
        }
    }

    private void MoveTarget()
    {
        if (Target != null)
        {
            Rect r = this.guiTexture.pixelInset;
            Rect t = this.Target.pixelInset;
            // Places the marker to the right of this button with a gap scaled by screen width,
            // e.g. x 100, width 50, screen 1000 and offset 0.02 give 170.
            t.x = r.x + r.width + (Screen.width * XScalarOffset);
            t.y = r.y;
            Target.pixelInset = t;
        }
    }

    private void MuteLogic()
    {
        // Only a change across the Mute boundary touches the audio source; switching between Girl
        // and Boy leaves it alone.
        if (this.SoundType == Settings_Data.GenderType.Mute)
        {
            if (Pref_Keys.BoyOrGirl != Settings_Data.GenderType.Mute)
            {
                this.mGlobalAudioSource.ForceSoundOff();
            }
        }
        else
        {
            if (Pref_Keys.BoyOrGirl == Settings_Data.GenderType.Mute)
            {
                this.mGlobalAudioSource.TurnSoundOn();
            }
        }
    }

    protected override void OnRelease()
    {
    }

    protected override void OnHover()
    {
    }

    protected override void OnUnHover()
    {
    }
}
