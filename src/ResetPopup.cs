/*
 * Closes this popup by playing its Animator's CloseAnimation state.
 */
using UnityEngine;

public class ResetPopup : MonoBehaviour {


    public void ClosePanel()
    {
        this.GetComponent<Animator>().Play("CloseAnimation");
    }

}
