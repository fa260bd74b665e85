/*
 * Quits the application WaitTime seconds of scaled game time after Start, through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class Timed_Quit : MonoBehaviour 
{
    public float WaitTime;

    IEnumerator WaitForTime()
    {
        yield return new WaitForSeconds(WaitTime);
        Application.Quit();
    }

	void Start () 
    {
        StartCoroutine(WaitForTime());
    }

	void Update () {	
	}

}
