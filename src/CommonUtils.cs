using UnityEngine;
using System.Text;

public class CommonUtils : MonoBehaviour {
	// Use this for initialization
	public CommonUtils ()
	{
	
	}

	/// <summary>
	/// Writes month, day and the year minus 2000, with no zero padding. Year 2005 becomes "5", and
	/// years before 2000 become negative.
	/// </summary>
	public static string GetDateString(System.DateTime d, char aDiv )
	{
		StringBuilder sb = new StringBuilder();
		sb.Append(d.Month);
		sb.Append(aDiv);
		sb.Append(d.Day);
		sb.Append(aDiv);

		int yr = d.Year - 2000;
		sb.Append(yr);

		return sb.ToString();
	}

	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
