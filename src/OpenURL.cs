using UnityEngine;

public class OpenURL : MonoBehaviour {

    public PlatformData.StringDataTypes PlatformDataType;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Open()
    {
        string result = BuildConfigurations.CurrentPlatformData.FindDataString(this.PlatformDataType);
        // FindDataString returns an empty string when no entry matches. Empty and one-character
        // results open nothing.
        if (result != null && result.Length > 1)
        {
            Application.OpenURL(result);
        }
    }
}
