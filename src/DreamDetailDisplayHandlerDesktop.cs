using UnityEngine;

/// <summary>
/// Moves children past MaxRowElements from the first row to the second row every frame.
/// </summary>
public class DreamDetailDisplayHandlerDesktop : MonoBehaviour {

	public GameObject FirstRow;
    public GameObject SecondRow;
    public int MaxRowElements = 5;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        while (FirstRow.transform.childCount > MaxRowElements)
        {
            // The last child moves first, so the first MaxRowElements keep their order in the
            // first row.
            FirstRow.transform.GetChild(FirstRow.transform.childCount-1).SetParent(SecondRow.transform);
        }
    }
}
