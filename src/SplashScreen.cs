/*
 * Shows a splash for SplashScreenTime seconds, playing SplashSound on the first frame, then starts
 * MenuMusic and loads NextScene; Start only logs the Mono runtime's name when that type exists.
 */
using UnityEngine;
using System; // Reflection needed

public class SplashScreen : MonoBehaviour {

	public float 				SplashScreenTime;
	public AudioSource 			MenuMusic;
	public AudioSource 			SplashSound;
	public BuildConfigurations.SceneTypes	NextScene;
	private int					mUpdateCount;

	void Start() {
		mUpdateCount = 0;
		
		
		Type mono_runtime = Type.GetType ("Mono.Runtime");
		if (mono_runtime != null) 
		{
			// GetDisplayName is a non-public static, reached only through reflection; nothing is
			// logged if it is absent.
			System.Reflection.MethodInfo display_name = mono_runtime.GetMethod ("GetDisplayName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
			if (display_name != null) 
			{
				Debug.Log ("Printing Mono Runtime Info:");
				Debug.Log (display_name.Invoke (null, null));
			} 
		}
		

	}

	void Update() {
		if(mUpdateCount == 0) {
			if(SplashSound != null)
				AudioUtils.PlayAudio(SplashSound);
			mUpdateCount += 1;
		}
		
		SplashScreenTime -= Time.deltaTime;
		if(SplashScreenTime <= 0.0) {
			if(MenuMusic != null) {
				AudioUtils.PlayAudio(MenuMusic);
			}
			BuildConfigurations.LoadLevel(NextScene);
		}
	}
}
