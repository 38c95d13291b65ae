using UnityEngine;

public class boxVanish : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// Player contact hides the box and its map marker. Goal checks read activeInHierarchy.
    /// </summary>
    void OnCollisionEnter(Collision obj)
    {
        if (obj.gameObject.tag == "Player")
        {
            gameObject.SetActive(false);
            gameObject.GetComponent <MapMarker>().enabled = false;
        }
    }
}
