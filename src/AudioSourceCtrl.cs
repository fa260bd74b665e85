/*
 * Switches one AudioSource between playing and silenced. It uses the optional fade-in and fade-out
 * faders when they are assigned, and otherwise falls back to a plain play or pause. Start points
 * both faders at Sound and records the intended state as playing. ToggleSound flips that recorded
 * state, while TurnSoundOn and TurnSoundOff set it directly. Starting one fade stops a running
 * opposite fade, so the two never drive the volume together.
 */
using UnityEngine;

public class AudioSourceCtrl : MonoBehaviour
{
	void Start()
	{
		if (FadeIn != null)
		{
			FadeIn.Target = Sound;
		}
		if (FadeOut != null)
		{
			FadeOut.Target = Sound;
		}
		// The state is assumed rather than read from Sound, so the first toggle after start fades
		// out.
		mIntendedSoundState = SoundStates.SHOULD_BE_PLAYING;
	}

	void Update()
	{

    }
	void BasicToggleLogic()
	{
		if (mIntendedSoundState == SoundStates.SHOULD_NOT_BE_PLAYING)
		{
			StartFadeIn();
			mIntendedSoundState = SoundStates.SHOULD_BE_PLAYING;
		}
		else if (mIntendedSoundState == SoundStates.SHOULD_BE_PLAYING)
		{
			StartFadeOut();
			mIntendedSoundState = SoundStates.SHOULD_NOT_BE_PLAYING;
		}
	}

	void StartFadeIn()
	{
		if (FadeIn != null)
		{
			//---NO SNIFFLE UP the nose on these methods! lol..
			if ((FadeOut != null) && (FadeOut.IsActive))
			{
				FadeOut.IsActive = false;
			}
			FadeIn.Trigger();
		}
		else
		{
			AudioUtils.PlayAudio(Sound);
		}
	}

	void StartFadeOut()
	{
		if (FadeOut != null)
		{
			if ((FadeIn != null) && (FadeIn.IsActive))
			{
				FadeIn.IsActive = false;
			}
			FadeOut.Trigger();
		}
		else
		{
			Sound.Pause();
		}
	}

	public void ToggleSound()
	{
		if (Sound != null)
		{
			BasicToggleLogic();
		}
	}

	public void TurnSoundOn()
	{
		if (Sound != null)
		{
			StartFadeIn();
			mIntendedSoundState = SoundStates.SHOULD_BE_PLAYING;
		}
	}

	public void TurnSoundOff()
	{
		if (Sound != null)
		{
			StartFadeOut();
			mIntendedSoundState = SoundStates.SHOULD_NOT_BE_PLAYING;
		}
	}

	public void ForceSoundOff()
	{
		if (Sound != null)
		{
			// Zeroes the volume without pausing or changing the recorded state, so a later toggle
			// still acts on the old state.
			Sound.volume = 0f;
		}
	}

	public void ApplyFader(int aIndex)
	{
	}

	public AudioSource Sound;
	public string SoundName;
	public AudioFader FadeIn;
	public AudioFader FadeOut;
	SoundStates mIntendedSoundState;

	enum SoundStates
	{
		SHOULD_BE_PLAYING,
		SHOULD_NOT_BE_PLAYING
	}
}
