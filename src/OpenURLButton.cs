/*
 * Button that, when pressed, looks up the URL for its PlatformDataType in the current platform's
 * PlatformData and opens it. When no platform data is set, it logs the running platform instead.
 */
using UnityEngine;

class OpenURLButton : Button
{
    public PlatformData.StringDataTypes PlatformDataType;
    public int UniqueID;

    void Start()
    {
    }

    void Update()
    {
        MyUpdate();
    }

    protected override void OnPress()
    {
        if (BuildConfigurations.CurrentPlatformData != null)
        {
            string result = 
                BuildConfigurations.CurrentPlatformData.FindDataString(PlatformDataType);
            // An empty result, which the lookup returns when nothing matches, is not opened, and
            // neither is a one-character string.
            if (result != null && result.Length > 1)
            {
                Application.OpenURL(result);
            }
        }
        else
        {
            Debug.Log("Current Platform Data not set for this platform: "
                + Application.platform);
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
