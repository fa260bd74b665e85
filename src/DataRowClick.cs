/*
 * A clickable row in a profile table that forwards each click to its table. It shows its selection
 * by toggling a highlight bar and swapping the font on its three text fields.
 */
using UnityEngine;

public class DataRowClick : Clickable 
{
	public ProfileTable Table;
	public int RowNumber;

	public GUIText NameText;
	public GUIText LastText;
	public GUIText CreatedText;
	
	public GUITexture SelectionBar;
	public Font NotSelectedFont;
	public Font SelectedFont;
	
	private bool mSelectedFlag;
	#region Properties
	
	public bool SelectedFlag
	{
		get { return mSelectedFlag; }
	}
	#region Method
	void Start()
	{
		// Every row starts deselected, so the bar is hidden and the unselected font is applied.
		SetSelected(false);
	}
	
	public void SetSelected(bool aSelected)
	{
		mSelectedFlag = aSelected;
		
		if(SelectionBar != null)
		{
			SelectionBar.enabled = aSelected;
		}
		
		Font f = (aSelected) ? SelectedFont : NotSelectedFont;
		
		SetFonts(f);
	}
	#endregion //Properties
	
	#endregion //Method
	
	void Update()
	{
		
	}
	
	public override void Click()
	{
		Table.RowClicked (this);
	}
	
	public void SetFonts(Font f)
	{
		NameText.font = f;
		LastText.font = f;
		CreatedText.font = f;
	}
}
