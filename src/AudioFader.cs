using UnityEngine;

public class AudioFader : MonoBehaviour {

    /// <summary>
    /// //Fires when the fader is finished
    /// </summary>
    public delegate void OnInActiveEvent(AudioFader af);
    public event OnInActiveEvent OnInActive;

    public AudioSource Target;

    public float TimeToComplete;
    public float StartVolume;
    public float EndVolume;

    public bool PauseOnComplete;

    float mTimeCounter;
    float mDelta;

    bool mActive;

	// Use this for initialization
	void Start ()
    {
        mTimeCounter = 0f;
        // Fixed at Start, so changing StartVolume or EndVolume later keeps the old range.
        mDelta = EndVolume - StartVolume;
	}

    bool CanChangeVolume
    {
        get { return Pref_Keys.BoyOrGirl != Settings_Data.GenderType.Mute; }
    }

    public void Trigger()
    {
        mTimeCounter = 0f;
        mActive = true;
        if (CanChangeVolume)
        {
            Target.volume = StartVolume;
        }
        // A sound that is already playing is not restarted, so a fade can run over running audio.
        if (!Target.isPlaying)
        {
            AudioUtils.PlayAudio(Target);
        }
    }

    public bool IsActive
    {
        get { return mActive;  }
        set { mActive = value; }
    }

	// Update is called once per frame
	void Update () 
    {
        if (mActive)
        {
            // Linear fade. StartVolume 0, EndVolume 1 and TimeToComplete 2 give volume 0.25 after
            // 0.5 seconds. perVal is capped at 1, so the last step sets exactly EndVolume.
            float perVal = mTimeCounter/TimeToComplete;
            if (perVal > 1f) { perVal = 1f; }
            //---CHECK FOR MUTE, Cannot change volume if so, but, continue to play/pause as-needed though
            if (CanChangeVolume)
            {
                Target.volume = StartVolume + (mDelta * perVal);
            }

            mTimeCounter += Time.deltaTime;
            if (perVal >= 1f)
            {
                // Cleared before the event fires, so a handler may call Trigger again and restart
                // the fade.
                mActive = false;
                //Auto cleanup if we want
                if (PauseOnComplete) 
                {
                    Target.Pause();
                }
                //---FIRE OUR EVENT, WHICH COULD CHANGE OUR DELEGATES
                if (OnInActive != null)
                {
                    OnInActive(this);
                }
            }
        }
	}
}
