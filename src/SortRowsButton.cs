/*
 * Header button that re-sorts a ProfileTable's profile list by SortType. One button at a time,
 * held in the static ActiveSortRow, is highlighted. Pressing it flips its arrow texture and
 * direction; pressing another one dims the previous button and makes this one active. Either way,
 * the table is sorted.
 */
using UnityEngine;

class SortRowsButton : Button 
{
    public ProfileTable Table;
    
    public Texture DownTexture;
    public Texture UpTexture;
    
    public ProfileTable.SortProfileTypes SortType;
    public Color InactiveColor;
    
    public bool StartInactive;

    public enum SortDirections
    {
        SORT_DOWN,
        SORT_UP,
    }    

    public static SortRowsButton ActiveSortRow;

    SortDirections CurrentDirection;

    void Start()
    {
        CurrentDirection = SortDirections.SORT_DOWN;
        // StartInactive only sets the tint; the direction still starts at SORT_DOWN.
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
            // SortRowsBy keeps the sorter's order when the flag is true and reverses it otherwise,
            // then moves empty profiles to the bottom and returns to the first page.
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
