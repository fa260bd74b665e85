using UnityEngine;

/// <summary>
/// This class contols the behavior of 'EditProfileButton'.
/// </summary>
internal class EditProfileButton : Button 
{

	public ProfileTable PTable;
	
    // Button textures
    public Texture NotPressedTexture;
    public Texture PressedTexture;
	
	// Use this for initialization
	void Start ()
	{
        // Registered in Start, so both textures must be assigned before the object starts.
        onPressBehaviours.Add(new ChangeTexture(gameObject, myTexture, PressedTexture));
        onReleaseBehaviours.Add(new ChangeTexture(gameObject, myTexture, NotPressedTexture));
	}
	
	void Update ()
	{
		MyUpdate();
	}

    /// <summary>
    /// Called when [press].
    /// </summary>
	protected override void OnPress ()
	{
		// PTable must be assigned. The button only forwards the press.
		PTable.EditProfile();
	}

    /// <summary>
    /// Called when [hover].
    /// </summary>
	protected override void OnHover()
	{}

    /// <summary>
    /// Called when [un hover].
    /// </summary>
	protected override void OnUnHover()
	{}

    /// <summary>
    /// Called when [release].
    /// </summary>
	protected override void OnRelease()
	{}
}
