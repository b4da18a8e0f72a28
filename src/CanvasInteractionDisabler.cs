/*
 * Toggles whether the assigned CanvasGroup accepts input, for calling from UI events.
 */
using UnityEngine;

public class CanvasInteractionDisabler : MonoBehaviour
{
    public CanvasGroup MyGroup;

    public void DisableInteraction()
    {
        MyGroup.interactable = false;
    }

    public void EnableInteraction()
    {
        MyGroup.interactable = true;
    }

}
