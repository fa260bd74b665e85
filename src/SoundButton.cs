/*
 * Button that advances the stored voice setting to the next GenderType value on each press,
 * wrapping from Mute back to Girl. It then reruns the optional LoadCurrentSettings object's Start
 * so that object reflects the new setting.
 */
using System;
using UnityEngine;

class SoundButton : Button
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

    void Update()
    {
        MyUpdate();
    }

    private void CycleSound()
    {
        Settings_Data.GenderType type = Pref_Keys.BoyOrGirl;
        int i = (int)type;
        i++;
        // With three members, Mute (2) becomes 3 % 3 = 0, which is Girl.
        i %= Enum.GetNames(typeof(Settings_Data.GenderType)).Length;
        Pref_Keys.BoyOrGirl = (Settings_Data.GenderType)i;
    }

    protected override void OnPress()
    {
        CycleSound();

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
}
