/*
 * Button that advances the stored puzzle mode to the next ModeType value on each press. It then
 * reruns the optional LoadCurrentSettings object's Start so that object reflects the new mode.
 */
using System;
using UnityEngine;

class ModeButton : Button
{
    public Texture textureNormal;
    public Texture texturePressed;

    public LoadCurrentSettings UpdateObject;

    void Start()
    {
        Init();

        onPressBehaviours.Add(
            new ChangeTexture(base.gameObject, myTexture, texturePressed));
        onReleaseBehaviours.Add(
            new ChangeTexture(base.gameObject, myTexture, textureNormal));
    }

    protected override void OnPress()
    {
        CycleMode();

        if (UpdateObject != null)
        {
            UpdateObject.Start();
        }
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

    void Update()
    {
        MyUpdate();
    }

    private void CycleMode()
    {
        Settings_Data.ModeType type = Pref_Keys.Mode;
        int i = (int)type;
        i++;
        // Wraps around by the enum's member count: with three modes, ColoredToSilhouette (2)
        // becomes 3 % 3 = 0, which is ColoredToColored.
        i %= Enum.GetNames(typeof(Settings_Data.ModeType)).Length;
        Pref_Keys.Mode = (Settings_Data.ModeType)i;
    }
}
