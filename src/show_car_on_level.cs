using UnityEngine;

/// <summary>
/// Enables exactly one of four cars from the "player" pref; play stays frozen until ok() closes the
/// opening message.
/// </summary>
public class show_car_on_level : MonoBehaviour
{
    public GameObject[] players;//array for players
    public GameObject objective;// starting cutscene
    void Awake()//To chose player
    {
        // players needs at least four entries; if the pref matches none of car1 to car4, every car
        // keeps the active state set in the scene.
        if (PlayerPrefs.GetString("player") == "car1")//checking for the player
        {
            players[0].SetActive(true);//keeping that player active
            //disabling remaining players
            players[1].SetActive(false);
            players[2].SetActive(false);
            players[3].SetActive(false);

        }
        if (PlayerPrefs.GetString("player") == "car2")//checking for the player
        {
            players[1].SetActive(true);//keeping that player active
            //disabling remaining players
            players[0].SetActive(false);
            players[2].SetActive(false);
            players[3].SetActive(false);

        }
        if (PlayerPrefs.GetString("player") == "car3")//checking for the player
        {
            players[2].SetActive(true);//keeping that player active
            //disabling remaining players
            players[0].SetActive(false);
            players[1].SetActive(false);
            players[3].SetActive(false);

        }
        if (PlayerPrefs.GetString("player") == "car4")//checking for the player
        {
            players[3].SetActive(true);//keeping that player active
            //disabling remaining players
            players[0].SetActive(false);
            players[1].SetActive(false);
            players[2].SetActive(false);

        }
    }
    // Start is called before the first frame update
    void Start()
    {
        objective.SetActive(true);
        // A timeScale of 0 stops physics and makes Time.deltaTime 0, so the countdown holds until
        // ok() sets it back to 1.
        Time.timeScale = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ok()// OK button for the  opening message
    {
        objective.SetActive(false);
        Time.timeScale = 1;
    }
}
