/*
 * Sets one local position, rotation or scale component of its own GameObject on Awake, chosen by
 * platform and screen width. ApplyTransforms picks the first PlatformSSTransforms group whose
 * platforms match. SearchTransforms then applies the first entry whose inclusive width range
 * contains Screen.width. If no group matches, or the chosen group has no matching range,
 * DefaultTransforms is searched the same way.
 */
using UnityEngine;

[System.Serializable]
public class ScreenSpecificTransform
{
	public ScreenDataType ScreenType;
	/// <summary>
	/// Inclusive pixel bounds checked against Screen.width.
	/// </summary>
	public int ScreenMin;
	public int ScreenMax;
	public TransformType TransModType;
	public float TransformValue;
}

[System.Serializable]
public class PlatformSSTransforms
{	
	public RuntimePlatform[] Platforms;
	public ScreenSpecificTransform[] Transforms;
}

public class ConditionalTransforms : MonoBehaviour 
{
	public PlatformSSTransforms[] Transforms;
	public ScreenSpecificTransform[] DefaultTransforms;
	
	private void Apply(ScreenSpecificTransform sst, GameObject aObj)
	{
		// All three vectors are read so that only the chosen axis changes. For example, Scale_Y
		// with value 2 on scale (1,1,1) gives (1,2,1).
		Vector3 pos = aObj.transform.localPosition;
		Vector3 rot = aObj.transform.localEulerAngles;
		Vector3 scale = aObj.transform.localScale;

		float v = sst.TransformValue;
		switch(sst.TransModType)
		{
		case TransformType.Position_X:
			pos.x = v;
			aObj.transform.localPosition = pos;
			break;
		case TransformType.Position_Y:
			pos.y = v;
			aObj.transform.localPosition = pos;
			break;
		case TransformType.Position_Z:
			pos.z= v;
			aObj.transform.localPosition = pos;
			break;
		case TransformType.Rotation_X:
			rot.x = v;
			aObj.transform.localEulerAngles = rot;
			break;	
		case TransformType.Rotation_Y:
			rot.y = v;
			aObj.transform.localEulerAngles = rot;
			break;	
		case TransformType.Rotation_Z:
			rot.z = v;
			aObj.transform.localEulerAngles = rot;
			break;	
		case TransformType.Scale_X:
			scale.x = v;
			aObj.transform.localScale = scale;
			break;	
		case TransformType.Scale_Y:
			scale.y = v;
			aObj.transform.localScale = scale;
			break;	
		case TransformType.Scale_Z:
			scale.z = v;
			aObj.transform.localScale = scale;
			break;	
		}
	}
	
	/// <summary>
	/// A group matches on the real platform or on any platform covered by
	/// BuildConfigurations.CurrentPlatformData, so a forced platform also selects groups.
	/// </summary>
	private bool PlatformFound(PlatformSSTransforms p)
	{
		bool retVal = false;
		PlatformData runningPlatformData = BuildConfigurations.CurrentPlatformData;
	
		foreach(RuntimePlatform rp in p.Platforms)
		{
			if(Application.platform == rp
				|| (runningPlatformData != null && runningPlatformData.HasPlatform(rp)))
			{
				retVal = true;
				break;
			}
		}
		
		return retVal;
	}
	
	private bool SearchTransforms(ScreenSpecificTransform[] trans)
	{
		bool foundScreen = false;
		

		foreach(ScreenSpecificTransform sst in trans)
		{
			if( Screen.width >= sst.ScreenMin && Screen.width <= sst.ScreenMax )
			{
				foundScreen = true;
				Apply(sst,this.gameObject);
				break;
			}
		}
		
		return foundScreen;
	}
	
	private void ApplyTransforms()
	{
		bool foundScreen = false;
		
		foreach(PlatformSSTransforms p in Transforms)
		{
			if(PlatformFound(p))
			{
				// Only the first matching platform group is searched, even when none of its ranges
				// fit; a miss falls through to the defaults.
				foundScreen = SearchTransforms(p.Transforms);				
				break;
			}
		}
		
		if(!foundScreen)
		{
			SearchTransforms(DefaultTransforms);			
		}
	}
	
	// Use this for initialization
	void Awake () 
	{
		// If BuildConfigurations has not woken yet, CurrentPlatformData may still be null, and
		// only Application.platform is compared.
		ApplyTransforms();
	}
		
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
