/*
 * Shows the assigned dream panel so the dream can be edited.
 */
using UnityEngine;

public class ExpensesHandler : MonoBehaviour {

    public GameObject DreamPanel;

	public void OpenDreamEditPanel()
    {
        DreamPanel.SetActive(true);
    }
}
