/*
 * Counts seconds since the last key or touch input. After 5 idle seconds it shows the inactivity
 * popup, and at 15 it resets the app through the GUIMainController on the object tagged
 * GUIController.
 */
using UnityEngine;

public class SleepDetector : MonoBehaviour
{
    public GameObject InactivityPopUp;

    const int TIME_BEFORE_SLEEP = 15;

    float currentTime;
    bool isGoingInactive = false;
    bool firstStart;

    void Start()
    {
        currentTime = 0;
        isGoingInactive = false;
        InactivityPopUp.SetActive(false);
        firstStart = true;
    }

    void Update()
    {
        currentTime += Time.deltaTime;
        
        if((Input.anyKey || Input.touchCount > 0))
        {
            currentTime = 0;
            isGoingInactive = false;
            InactivityPopUp.SetActive(false);
            firstStart = false;
        }
        // firstStart keeps the popup hidden until the user has given input at least once after
        // Start.
        if(currentTime > 5 && !isGoingInactive && !firstStart)
        {
            isGoingInactive = true;
            InactivityPopUp.SetActive(true);
        }
        if (currentTime >= TIME_BEFORE_SLEEP)
        {
            // Zeroing the timer here lets the reset fire once per 15 idle seconds rather than
            // every frame.
            currentTime = 0;
            isGoingInactive = false;
            GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().ResetApp();
        }
    }
}
