/*
 * Counts each enemy's death once into completeScript.enemies and, in Level9, reveals the two
 * diamonds on a kill.
 */
using UnityEngine;

public class enemyDeathScript : MonoBehaviour {


	public completeScript script;
	public GameObject diamond1Oflevel9;
	public GameObject diamond2Oflevel9;
	public bool flag = true;
	void Awake()
	{
		// Looked up in Awake, before completeScript.Start hides them, since FindWithTag skips
		// inactive objects.
		if (Application.loadedLevelName == "Level9") {
						diamond1Oflevel9 = GameObject.FindWithTag ("diamond1");
						diamond2Oflevel9 = GameObject.FindWithTag ("diamond2");
				}
	}
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// flag limits the decrement to once per enemy while health stays at or below zero.
		if (flag == true && gameObject.GetComponent<Invector.v_AIController>().currentHealth <= 0) 
		{
			flag = false;
			script.enemies = script.enemies - 1;
			if (Application.loadedLevelName == "Level9") 
			{
				diamond1Oflevel9.SetActive(true);
				diamond2Oflevel9.SetActive(true);
			}
		}
	}
}
