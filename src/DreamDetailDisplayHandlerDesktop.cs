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
            // The first child past MaxRowElements moves first, so both rows keep their order.
            FirstRow.transform.GetChild(MaxRowElements).SetParent(SecondRow.transform);
        }
    }
}
