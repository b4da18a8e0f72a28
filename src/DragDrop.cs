/*
 * Lets an expense icon be dragged across the UI. At drag start, the icon is lifted onto the canvas
 * root, and its ID is published through DragID. Raycasts are turned off so drop targets under the
 * pointer can receive the drop. At drag end, the icon returns to its old parent, sibling slot and
 * local position. DragID is set back to -1 only after the frame ends, so it can still be read for
 * the rest of that frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class DragDrop : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    public ScriptableInt DragID;

    private Vector3 startingPosition;
    private bool dragging = false;
    private Transform myParent;
    private int myChildPosition;
    
    void OnEnable()
    {
        startingPosition = transform.localPosition;
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector3 newPos = Input.mousePosition;
        Camera.main.ScreenToWorldPoint(newPos);
        // Keeps the depth of the starting local position while the icon follows the mouse.
        newPos.z = startingPosition.z;
        transform.position = newPos;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        transform.SetParent(myParent);
        transform.SetSiblingIndex(myChildPosition);
        transform.localPosition = startingPosition;
        StartCoroutine(WaitForEndOfFrame());

        GetComponent<CanvasGroup>().blocksRaycasts = true;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        myParent = transform.parent;
        myChildPosition = transform.GetSiblingIndex();
        transform.SetParent(GetComponentInParent<Canvas>().transform);
        DragID.Value = GetComponent<ExpenseIconHandler>().ID;
        GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    private IEnumerator WaitForEndOfFrame()
    {
        yield return new WaitForEndOfFrame();
        DragID.Value = -1;
    }
}
