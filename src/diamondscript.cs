using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class diamondscript : MonoBehaviour
{
	GameObject player;
	GameObject health;
    void Start()
    {
		// player is looked up only in Level9; health only outside it, where a pickup refills it.
		if (Application.loadedLevelName == "Level9") 
		{
			player = GameObject.FindWithTag ("Player");
		}
		else
		{
			health = GameObject.FindWithTag ("fill");
		}
    }
    void Update()
    {

	 }

    void OnCollisionEnter(Collision obj)
    {
        if (obj.gameObject.tag == "Player")
        {
            gameObject.SetActive(false);
            // Outside Level9, a pickup also refills the health bar (fillAmount 1).
            if (Application.loadedLevelName != "Level9")
            {
                gameObject.GetComponent<MapMarker>().enabled = false;
				health.GetComponent<Image>().fillAmount = 1;
            }
        }
    }
}
