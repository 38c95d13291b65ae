using UnityEngine;
using UnityEngine.UI;
public class timerscriptt : MonoBehaviour
{
    public Text timetext;//using Text to show the time

    public float time;

    public GameObject level_failed;//GameObject

    public GameObject timer;// time GameObject
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // formula to show in the form of minutes and seconds 

        time -= Time.deltaTime;

        // The cast applies before dividing: 125.7 gives 125, so 2 minutes and 5 seconds, shown as
        // "02:05".
        int minutes = (int)time / 60;

        int seconds = (int)time % 60;

        if (time > 0)
        {
            //time will be shown in the text component
            timetext.text = string.Format("{0:00}:{1:00}", minutes,seconds);

        }
        else//if the time was over and statue was not dystroyed, level failed will be active.
        {
            // This runs every frame once time is 0 or less; the text keeps its last shown value.
            level_failed.SetActive(true);
            timer.SetActive(false);
        }
         
      }
}
