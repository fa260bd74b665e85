/*
 * Sets its game object active or inactive in Start by checking each listed platform against
 * Application.platform or the build's platform data; if nothing matches, the object keeps the
 * state the scene gave it.
 */
using UnityEngine;

public class ActiveOnPlatform : MonoBehaviour
{
    public RuntimePlatform[] Make_ActiveWhen;
    public RuntimePlatform[] Make_NOTActiveWhen;

    // Use this for initialization
    void Start()
    {
        PlatformData platInfo = BuildConfigurations.CurrentPlatformData;
        foreach (RuntimePlatform rtps in Make_ActiveWhen)
        {
            if ((Application.platform == rtps) || ((platInfo != null) && (platInfo.HasPlatform(rtps))))
            {
                gameObject.SetActive(true);
            }
        }
        // This loop runs after the active list, so a platform found in both lists leaves the
        // object inactive.
        foreach (RuntimePlatform rtps in Make_NOTActiveWhen)
        {
            if ((Application.platform == rtps) || ((platInfo != null) && (platInfo.HasPlatform(rtps))))
            {
                gameObject.SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
