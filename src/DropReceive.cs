/*
 * On a drop, hands the shared DropID value to OnDropped unless it is -1, then resets it to -1.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DropReceive : MonoBehaviour, IDropHandler {

    public ScriptableInt DropID;
    public GameObject IconPrefab;
    public delegate void Dropped(int id);
    public Dropped OnDropped;

    public void OnDrop(PointerEventData eventData)
    {
        if(DropID.Value != -1)
        {
            OnDropped(DropID.Value);
        }
        DropID.Value = -1;
    }
}
