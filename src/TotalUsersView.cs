/*
 * Sets Target once at Start to TextPrefix, a space and the number of DataManager profiles, or 0
 * when there is no DataManager.
 */
using UnityEngine;

public class TotalUsersView : MonoBehaviour 
{
	public GUIText Target;
    public string TextPrefix;

	void Start () 
    {
        if (DataManager.Instance != null)
        {
            Target.text = TextPrefix+' '+DataManager.Instance.UserProfiles.Count.ToString();   
        }
        else
        {
		    Target.text = TextPrefix+" 0";
        }
    }
	
	void Update () 
    {
	}
}
