/*
 * Lets UI events on this object switch GUI interactions on or off through the GUIMainController on
 * the tagged GUIController object, or deactivate this game object.
 */
using UnityEngine;

public class GUIControllerLinker : MonoBehaviour {

	public void EnableGUIInteractions()
    {
        GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().EnableGUIInteractions();
    }

    public void DisableGUIInteractions()
    {
        GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().DisableGUIInteractions();
    }

    public void DisableGameObject()
    {
        gameObject.SetActive(false);
    }
}
