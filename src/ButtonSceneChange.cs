/*
 * A Button that, when pressed, can change the global audio state, saves data files in Therapist
 * builds, and then moves to LoadSceneIndex through BuildConfigurations.LoadLevel. Start registers
 * texture swaps for press and release in the base Button's behaviour lists. Update passes control
 * to the base class through MyUpdate.
 */
using UnityEngine;

class ButtonSceneChange : Button 
{
	public BuildConfigurations.SceneTypes LoadSceneIndex;
	
	public Texture NotPressedTexture;
	public Texture PressedTexture;
	
	public enum AudioBehaviors
	{
		IGNORE_AUDIO,
		TURN_AUDIO_ON,
		TURN_AUDIO_OFF,
		TOGGLE_AUDIO
	}
	
	public AudioBehaviors AudioBehavior;
	private AudioSourceCtrl mGlobalAudioSource;

	// Use this for initialization
	void Start ()
	{
		
		//Setup changing to colors pressed
		onPressBehaviours.Add(new ChangeTexture(this.gameObject, myTexture, PressedTexture));
		//Setup changing to default color on release
		onReleaseBehaviours.Add(new ChangeTexture(this.gameObject, myTexture, NotPressedTexture));
		
		// Takes the first AudioSourceCtrl found in the scene; if there is none, HandleAudio does
		// nothing.
		mGlobalAudioSource = (AudioSourceCtrl)FindObjectOfType(typeof(AudioSourceCtrl));
	}

	// Update is called once per frame
	void Update ()
	{
		MyUpdate();
	}
	
	private void HandleAudio()
	{
		if(mGlobalAudioSource != null)
		{
			// IGNORE_AUDIO matches no case and leaves audio unchanged.
			switch(AudioBehavior)
			{
			case AudioBehaviors.TURN_AUDIO_ON:
				mGlobalAudioSource.TurnSoundOn();
				break;
			case AudioBehaviors.TURN_AUDIO_OFF:
				mGlobalAudioSource.TurnSoundOff();
				break;
			case AudioBehaviors.TOGGLE_AUDIO:
				mGlobalAudioSource.ToggleSound();
				break;
			}
		}
	}
	
	protected override void OnPress()
	{
		// The audio change and the save both happen before the scene change is requested.
		HandleAudio();

		if(BuildConfigurations.IsTherapistBuild)
		{
			DataManager.Instance.SaveDataFiles();			
		}

		BuildConfigurations.LoadLevel(LoadSceneIndex);
	}
	
	protected override void OnHover()
	{
	}
	
	protected override void OnUnHover()
	{
	}
	
	protected override void OnRelease()
	{
	}
}
