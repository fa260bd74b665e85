/*
 * In Therapist builds only, instantiates Prefab on Awake when DataManager.Instance is null. When
 * the manager already exists, or in other builds, it only logs or does nothing.
 */
using UnityEngine;

public class ConditionalObjectCreator : MonoBehaviour {

	public GameObject Prefab;

	// Use this for initialization
	void Awake () 
	{
		if(BuildConfigurations.CurrentBuildType == BuildConfigurations.BuildConfigs.Therapist)
		{
			if(DataManager.Instance == null)
			{
				Debug.Log("Conditionally creating Data Manager");
				if(Prefab != null)
				{
					Object.Instantiate(Prefab);
				}
			}
			else
			{
				Debug.Log("Data Manager already exists");
			}
		}
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
