/*
 * Button for choosing a puzzle mode. Pressing it stores its Mode in Pref_Keys and moves the shared
 * Target marker vertically to this button's height plus YOffset. On the first Update, the button
 * whose Mode matches the stored mode moves the marker, so the marker starts on the current
 * selection.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
class PuzzleSelectButton : Button
{
    public Settings_Data.ModeType Mode;
    public GUITexture Target;
    public float YOffset;

    private bool mFirstUpdate;

    void Start()
    {
        this.mFirstUpdate = true;
    }

    protected override void OnPress()
    {
        MoveTarget();
        Pref_Keys.Mode = Mode;
    }

    void Update()
    {
        MyUpdate();
        
        if (mFirstUpdate)
        {
            if (Mode == Pref_Keys.Mode)
            {
                Debug.Log("PuzzleSelect Matching Mode: " + Pref_Keys.Mode);
                MoveTarget();
            }
            mFirstUpdate = false;
        }
    }

    private void MoveTarget()
    {
        if (Target != null)
        {
            Debug.Log("PuzzleSelect Matching Mode: " + Pref_Keys.Mode + " Moving Target");
            float selfY = this.guiTexture.pixelInset.y;
            Rect r = this.Target.pixelInset;
            // Only the target's y changes; its x and size are kept.
            r.y = selfY + YOffset;
            Target.pixelInset = r;
        }
    }

    protected override void OnRelease()
    {
    }

    protected override void OnHover()
    {
    }

    protected override void OnUnHover()
    {
    }
}
