using UnityEngine;

public class swordScript : MonoBehaviour
{
    public GameStat statScript;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Any collision with an object tagged Player completes the level.
    /// </summary>
    void OnCollisionEnter(Collision obj)//to destroy the statue
    {
        if (obj.gameObject.tag== "Player")//only if the particular player is closer to the statue
        {
            gameObject.SetActive(false);//deactivating the statue
            // Completion comes 2 s of scaled time after the hit.
            Invoke("level_complete", 2f);//enabling the level_complete gameobject
            gameObject.GetComponent<MapMarker>().enabled = false;//the objective must not be shown on the map once the statue was destroyed

        }
    }
    void level_complete()
    {
        statScript.complete();//using the method in GameStat script
    }
}
