/*
 * Arrow button that pages the linked ProfileTable. A press calls ArrowDown or ArrowUp, depending
 * on ADirection. Start registers texture swaps to PressedTexture on press and to NotPressedTexture
 * on release.
 */
using UnityEngine;

class ProfileTableArrow : Button
{
	public ProfileTable Table;

	public Texture NotPressedTexture;
	public Texture PressedTexture;

	public enum ArrowDirection
	{
		Up_Arrow,
		Down_Arrow
	};
	
	public ArrowDirection ADirection;

	void Start ()
	{   
        onPressBehaviours.Add (new ChangeTexture (gameObject, myTexture, PressedTexture));
        onReleaseBehaviours.Add (new ChangeTexture (gameObject, myTexture, NotPressedTexture));
	}

    void Update()
    {
        // Forwards every frame to the base class's MyUpdate.
        MyUpdate();
    }

	protected override void OnPress()
	{
		if (ADirection == ArrowDirection.Down_Arrow)
		{
			Table.ArrowDown();
		}
		else
		{
			Table.ArrowUp();
		}
	}
    protected override void OnHover() { }
    protected override void OnUnHover() { }
    protected override void OnRelease() { }
}
