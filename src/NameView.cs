using UnityEngine;

/// <summary>
/// Simply replace the text string of a GUIText with the current player
/// name.
/// </summary>
public class NameView : MonoBehaviour
{
    public GUIText Target;

    public string NotSetText;

    public string PrefixText;

    private string NewText;

    private bool dirtyFlag;

	// Use this for initialization
	void Start () {
        FindText();
	}

    /// <summary>
    /// Falls back to PrefixText + NotSetText when there is no DataManager, or when the current
    /// profile is missing or not valid.
    /// </summary>
    void FindText()
    {
        if (DataManager.Instance != null)
        {
            if (DataManager.Instance.CurrentProfile != null && DataManager.Instance.CurrentProfile.IsValid)
            {
                NewText = PrefixText + DataManager.Instance.CurrentProfile.Name;
                dirtyFlag = true;
            }
            else
            {
                NewText = PrefixText + NotSetText;
                Debug.Log("NotSet: " + NewText);
                dirtyFlag = true;
            }
        }
        else
        {
            NewText = PrefixText + NotSetText;
            Debug.Log("NotSet: " + NewText);
            dirtyFlag = true;
        }
    }

	// Update is called once per frame
	void Update () {
        // Every branch of FindText sets dirtyFlag, so the text is written on each frame after
        // Start.
        if(dirtyFlag)
        {
            GUIScaledText.ApplyText(Target, NewText);
        }
	}
}
