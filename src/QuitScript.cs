using UnityEngine;

public class QuitScript : MonoBehaviour {


	// Update is called once per frame
	void Update () {
		// Escape quits the app through the GUI controller.
		if(Input.GetKeyDown(KeyCode.Escape))
        {
            GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().QuitApp();
            
        }
	}
}
