/*
 * Button that tells the assigned ProfileTable to activate a profile when pressed. Its Start
 * registers a swap to the pressed texture on press and back to the not-pressed texture on release.
 */
using UnityEngine;

class ActivateButton : Button
{
    public ProfileTable PTable;

    public Texture NotPressedTexture;

    public Texture PressedTexture;

    void Start()
    {
        onPressBehaviours.Add(
            new ChangeTexture(base.gameObject, myTexture, PressedTexture));
        onReleaseBehaviours.Add(
            new ChangeTexture(base.gameObject, myTexture, NotPressedTexture));
    }

    void Update()
    {
        // Each frame is handed to the base class's MyUpdate.
        MyUpdate();
    }

    protected override void OnPress()
    {
        PTable.ActivateProfile();
    }
    protected override void OnHover()
    {
    }
    protected override void OnUnHover()
    {
    }
    protected override void OnRelease()
    {
    }
}
