/*
 * An arrow button that scrolls the session data table. It registers texture changes for press and
 * release, and pressing it pages the table down or up depending on the direction set in the
 * inspector.
 */
using UnityEngine;

internal class PlaySessionArrow :  Button 
{
	public DataTable Table;
	
    // Both 
    public Texture NotPressedTexture;
    public Texture PressedTexture;
	
	public enum ArrowDirection
	{
		Up_Arrow,
		Down_Arrow
	}
	public ArrowDirection ADirection;
	
	// Use this for initialization
	void Start ()
	{
        onPressBehaviours.Add(new ChangeTexture(gameObject, myTexture, PressedTexture));
        onReleaseBehaviours.Add(new ChangeTexture(gameObject, myTexture, NotPressedTexture));
	}
	
	void Update ()
	{
		MyUpdate();
	}

    protected override void OnPress()
    {
        // Any direction other than down pages upward.
        if (ADirection == ArrowDirection.Down_Arrow)
        {
            Table.ArrowDown();
        }
        else
        {
            Table.ArrowUp();
        }

    }

    protected override void OnHover()
    { }

    protected override void OnUnHover()
    { }

    protected override void OnRelease()
    { }
	
}
