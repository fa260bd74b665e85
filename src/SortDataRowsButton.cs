/*
 * Column-header button that sorts a DataTable by SortType. The static ActiveSortRow marks the one
 * button of this class that is highlighted. Pressing that button again flips its arrow and sort
 * direction; pressing another button dims the old one, highlights the new one and sorts by the new
 * one's remembered direction.
 */
using UnityEngine;

class SortDataRowsButton : Button 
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

    /// <summary>
    /// Static, so every instance shares it; a button whose StartInactive is false claims it in
    /// Start.
    /// </summary>
    public static SortDataRowsButton ActiveSortRow;

    SortDirections CurrentDirection;
    
    void Start()
    {
        // Every button begins pointing down.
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
        if (ActiveSortRow == this)
        {
            FlipButton();
            // The direction is flipped before sorting, so the second press on a fresh button sorts
            // up.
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
        myTexture.color = aInactive ? InactiveColor : Color.white;
    }
    
    protected override void OnHover(){}
    protected override void OnUnHover(){}
    protected override void OnRelease(){}
}
