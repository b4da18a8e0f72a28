/*
 * Keeps a panel of icons for every expense database element that the main GUI controller does not
 * already contain. While enabled, it rebuilds the icons whenever the controller raises Refreshed.
 * When its DropReceive reports a dropped ID, it asks the controller to remove that expense. The
 * controller is found by tag on each enable, so one tagged object holding a GUIMainController must
 * exist by then.
 */
using FM;
using System.Collections.Generic;
using UnityEngine;

public class DragExpensesHandler : MonoBehaviour
{
    public ExpensesDBScriptable MyDB;
    public GameObject IconPrefab;

    private GUIMainController myController;

    List<GameObject> myElements = new List<GameObject>();

    private void OnEnable()
    {
        myController = GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>();
        ResetList();
        myController.Refreshed += ResetList;
        GetComponent<DropReceive>().OnDropped += RemoveExpense;
    }

    private void OnDisable()
    {
        // Unsubscribes so that a disabled list does not rebuild on refresh or take drops twice.
        myController.Refreshed -= ResetList;
        GetComponent<DropReceive>().OnDropped -= RemoveExpense;
    }

    public void CreateIcons()
    {
        for (int i = 0; i < MyDB.TotalNumberOfElements; i++)
        {
            if (!myController.Contains(i))
            {
                GameObject go = Instantiate(IconPrefab, transform);
                go.GetComponent<ExpenseIconHandler>().Setup(i);
                myElements.Add(go);
            }
        }
    }

    private void Clear()
    {
        foreach (GameObject go in myElements)
            Destroy(go);
        myElements.Clear();
    }

    private void ResetList()
    {
        // Old icons are destroyed first so an element is not shown twice after a rebuild.
        Clear();
        CreateIcons();
    }

    private void RemoveExpense(int id)
    {
        myController.RemoveFromList(id);
    }
}
