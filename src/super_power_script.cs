using UnityEngine;
using UnityEngine.UI;
public class super_power_script : MonoBehaviour
{
    public GameObject super_power;//GameObject that carries the super power script
    public GameObject super_power_button;//GameObject for Super Power Button
    public GameObject power;// the Filling Image
    public bool flag = true;

    /// <summary>
    /// FindWithTag only finds active objects, so this must run before Start deactivates it.
    /// </summary>
    void Awake()
    {
        //object is obtained using tag
        super_power = GameObject.FindWithTag("super_power");
    }
    // Start is called before the first frame update
    void Start()
    {
        //power for super Power to Destroy the statue
        super_power.SetActive(false);
        //disabling the button initially
        super_power_button.GetComponent<Button>().interactable = false;
    }

    // Update is called once per frame
    void Update()
    {
        //adding fill value to 0 till it reaches 1 
        power.GetComponent<Image>().fillAmount += 0.001f;
        //if the fillAmount = 1 then button will be interactable
        if (power.GetComponent<Image>().fillAmount==1f)
        {
            // Image clamps fillAmount to 1, so the exact compare is reached after 1000 frames,
            // about 16.7 s at 60 fps. The step is per frame and ignores timeScale.
            super_power_button.GetComponent<Button>().interactable = true;
        }
    }
    
    /// <summary>
    /// The window is 1.3 s of scaled time, so it does not run out while paused.
    /// </summary>
    public void on_super_power()//for super power button
    {
        //Reseting the fillAmount
        power.GetComponent<Image>().fillAmount = 0f;
        //activating the super power script
        super_power.SetActive(true);
        //disabling the button
        super_power_button.GetComponent<Button>().interactable = false;
        //to manage the power till last second (1.3 seconds)
        Invoke("off_super_power", 1.3f);
    }
    void off_super_power()//once the power is reseted
    {
        //disable the super power
        super_power.SetActive(false);

    }
    void on_button()
    {
        super_power_button.SetActive(true);
    }
}
