/*
 * Every frame copies the controller's dream total string into the assigned text.
 */
using UnityEngine;
using UnityEngine.UI;

public class DreamTotalText : MonoBehaviour {

    public Text MyText;


	void Update () {
        MyText.text = GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().DreamValueString;
	}
}
