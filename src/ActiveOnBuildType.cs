using UnityEngine;

public class ActiveOnBuildType : MonoBehaviour
{
    //---IF our current build is in this list, then we ARE active, ELSE WE ARE NOT ACTIVE
    public BuildConfigurations.BuildConfigs[] ActiveTypes;

    // Use this for initialization
    void Start()
    {
        // An empty ActiveTypes list leaves the object inactive. Otherwise it is active only if
        // some entry equals the current build type.
        bool active = false;
        foreach(BuildConfigurations.BuildConfigs bcs in ActiveTypes)
        {
            active = (bcs == BuildConfigurations.CurrentBuildType);
            if (active) { break; }
        }
        gameObject.active = active;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
