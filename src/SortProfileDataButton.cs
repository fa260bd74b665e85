/*
 * Header button for a DataTable that keeps one highlighted sort column at a time through the
 * static ActiveSortRow. Each button remembers its own CurrentDirection, starting at SORT_DOWN. A
 * press on the highlighted button toggles that direction and its texture. A press on any other
 * button moves the highlight without toggling, so switching columns keeps each column's last
 * direction.
 */
using UnityEngine;

class SortProfileDataButton : Button 
{
    public DataTable Table;
    
    public Texture DownTexture;
    public Texture UpTexture;
    
    public DataTable.SortSessionsTypes SortType;
    public Color InactiveColor;
    
    public bool StartInactive;
    
    public enum SortDirections
    {
        SORT_DOWN,
        SORT_UP,
    }    

    public static SortProfileDataButton ActiveSortRow;

    SortDirections CurrentDirection;
    
    void Start()
    {
        CurrentDirection = SortDirections.SORT_DOWN;
        SetInactive (StartInactive);
        if (!StartInactive)
        {
            ActiveSortRow = this;
        }
    }
    
    void Update()
    {
        MyUpdate();
    }
    
    void FlipButton()
    {
        if (CurrentDirection == SortDirections.SORT_DOWN)
        {
            myTexture.texture = UpTexture;
            CurrentDirection = SortDirections.SORT_UP;
        }
        else
        {
            myTexture.texture = DownTexture;
            CurrentDirection = SortDirections.SORT_DOWN;
        }
    }
    
    protected override void OnPress()
    {
        Debug.Log("Sort Button Pressed: "+SortType);
        // Only the button that is already active flips; a button that becomes active sorts with
        // the direction it already had.
        if (ActiveSortRow == this)
        {
            FlipButton();
            Table.SortRowsBy (SortType, CurrentDirection == SortDirections.SORT_DOWN);
        }
        else
        {
            if (ActiveSortRow != null)
            {
                ActiveSortRow.SetInactive (true);
            }
            ActiveSortRow = this;
            SetInactive (false);
            Table.SortRowsBy (SortType, CurrentDirection == SortDirections.SORT_DOWN);
        }
    }
    
    public void SetInactive (bool aInactive)
    {
        // Tints an inactive button with InactiveColor and sets the active one to white; it is
        // called on the old button whenever another one takes over.
        myTexture.color = aInactive ? InactiveColor : Color.white;
    }
    
    protected override void OnHover(){}
    protected override void OnUnHover(){}
    protected override void OnRelease(){}
}
