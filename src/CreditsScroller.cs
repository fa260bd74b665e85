/*
 * Shows the Textures one at a time, each for TimePerScreen seconds, and loads LeaveCreditsScene
 * after the last one.
 */
using UnityEngine;

public class CreditsScroller : MonoBehaviour
{
	public GUITexture[] Textures;
	public float TimePerScreen;
	public float TimePerTransition;
	
	public BuildConfigurations.SceneTypes LeaveCreditsScene;
	
	private float mTimeCounter;
	private int mCurrentTexture;
	
	void Start () 
	{
		mTimeCounter = TimePerScreen;
		mCurrentTexture = 0;
		HideAll();
		Show (mCurrentTexture);
	}
	
	private void HideAll()
	{
		foreach(GUITexture t in Textures)
		{
			t.enabled = false;
		}
	}
	
	// Returns true if the Index is reached that is past the Array length.
	private bool Show(int aId)
	{
		bool retFlag = false;
		
		if( aId >= 0 && aId < Textures.Length)
		{
			if(aId > 0)
				Textures[aId-1].enabled = false;			
			Textures[aId].enabled = true;			
		}
		else
		{
			retFlag =  true;
		}
		
		return retFlag;
	}
	
	// Update is called once per frame
	void Update ()
	{	
		mTimeCounter -= Time.deltaTime;
		
		if( mTimeCounter <= 0.0f)
		{
			mTimeCounter = TimePerScreen;
			// Example: with 3 textures and TimePerScreen 5, the index reaches 3 after about 15
			// seconds, Show returns true, and the scene changes.
			if( Show(++mCurrentTexture) )
			{
				BuildConfigurations.LoadLevel(LeaveCreditsScene);
			}
		}
	}
}
