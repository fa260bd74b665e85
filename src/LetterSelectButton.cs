/*
 * Radio-style group of letter buttons. Pressing one colours it as selected, stores its lowercase
 * letter in Pref_Keys.Letter and recolours the previously selected button. The static
 * sLastSelected field is shared by all instances and tracks the current selection. Start seeds
 * that field from the stored letter, or from A when none is stored.
 */
using UnityEngine;

class LetterSelectButton : Button
{
    static private LetterSelectButton sLastSelected;

    public Color SelectedColor;

    public Color NotSelectedColor;

    public Settings_Data.LetterType Letter;

    protected override void OnHover()
    {
    }

    protected override void OnPress()
    {
        // Pressing the button that is already selected does nothing, so it never unselects itself.
        if (LetterSelectButton.sLastSelected == this)
        {
            return;
        }

        myTexture.color = SelectedColor;

        // Concatenating with an empty string turns the char into a one-character string, e.g.
        // LetterType.C gives "c".
        string temp = string.Empty + Settings_Data.GetLetter(Letter);
        Pref_Keys.Letter = temp;

        if (LetterSelectButton.sLastSelected != null)
        {
            LetterSelectButton.sLastSelected.UnSelect();
        }
        LetterSelectButton.sLastSelected = this;
    }

    void Start()
    {
        myTexture.color = NotSelectedColor;

        // A missing or empty stored letter makes the A button the selected one.
        if (Pref_Keys.Letter == null || (Pref_Keys.Letter != null && Pref_Keys.Letter.Length == 0))
        {
            if (Letter == Settings_Data.LetterType.A)
            {
                myTexture.color = SelectedColor;
                sLastSelected = this;
            }
        }
        else if (this.Letter == Settings_Data.GetLetterType(Pref_Keys.Letter[0]))
        {
            myTexture.color = SelectedColor;
            sLastSelected = this;
        }
    }

    void Update()
    {
        MyUpdate();
    }

    protected override void OnRelease()
    {
    }

    protected override void OnUnHover()
    {
    }

    private void UnSelect()
    {
        myTexture.color = NotSelectedColor;
    }
}
