/*
 * Plays WinAudio once: the GameManager.WinAudioTriggered flag silences every later instance.
 */
using UnityEngine;

public class TriggerOnWin : MonoBehaviour 
{
	public AudioSource WinAudio;

	void Start() 
    {
		if (!GameManager.WinAudioTriggered)
		{
			GameManager.WinAudioTriggered = true;
			AudioUtils.PlayAudio(WinAudio);
		}
	}
	
	void Update() 
    {
	}
}
