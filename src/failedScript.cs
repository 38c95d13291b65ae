/*
 * Passes a level failure to GameStat.failed, which shows the failed panel after three seconds.
 */
using UnityEngine;

public class failedScript : MonoBehaviour
{
	public GameStat statScript;
	public bool flag = true;
	void Start ()
	{
	
	}

	void Update ()
	{
	
	}


	public void level_failed()
	{
			statScript.failed ();
	}
}
