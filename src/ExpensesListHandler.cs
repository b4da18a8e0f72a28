/*
 * Runs one expense list in the UI. It opens the shared input dialog to create or edit an entry,
 * gathers the entry's ID, price and duration through separate Receive calls, and commits them to
 * the GUIMainController on confirmation. Whenever the controller raises Refreshed, it destroys its
 * icons and rebuilds one per stored entry of its list. Each controller access looks up the object
 * tagged GUIController again.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ExpensesListHandler : MonoBehaviour
{
    public ExpensesDBScriptable ExpenseDB;            //!< Reference to the Database of the expenses.
    /// <summary>
    /// Which controller list this handler shows and writes to; it is cast to int for controller
    /// calls and handed to icons for their colouring.
    /// </summary>
    public GUIMainController.ExpenseEnum MyListIndex;
    public GameObject InputDialog;          //!< Reference to the input dialog used for both expense creation and modification.
    public GameObject IconPrefab;           //!< Reference to the icon prefab to spawn.
    public ExpensesPageHandler PageHandler;

    /// <summary>
    /// When the controller reports every expense set, shows the ALL_EXPENSES_TAKEN pop-up and
    /// returns without opening. The dialog is activated before Setup because GetComponentInChildren
    /// skips inactive objects.
    /// </summary>
    public void OpenExpenseCreateDialog()
    {
        if (GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().AreAllExpensesSet())
        {
            GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().ShowErrorPopUp(GUIMainController.PopUpErrorCode.ALL_EXPENSES_TAKEN);
            return;
        }
        InputDialog.SetActive(true);

        InputDialog.GetComponentInChildren<InputDialogHandler>().Setup();
    }

    /// <summary>
    /// Same guard, but the dialog is set up for this ID in this handler's own list.
    /// </summary>
    public void OpenExpenseCreateDialog(int ID)
    {
        if (GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().AreAllExpensesSet())
        {
            GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().ShowErrorPopUp(GUIMainController.PopUpErrorCode.ALL_EXPENSES_TAKEN);
            return;
        }

        InputDialog.SetActive(true);

        InputDialog.GetComponentInChildren<InputDialogHandler>().Setup(ID, 1, 0, (int)MyListIndex);
    }

    public void OpenExpenseCreateDialog(int ID, int list)
    {
        if (GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().AreAllExpensesSet())
        {
            GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().ShowErrorPopUp(GUIMainController.PopUpErrorCode.ALL_EXPENSES_TAKEN);
            return;
        }
        InputDialog.SetActive(true);

        InputDialog.GetComponentInChildren<InputDialogHandler>().Setup(ID, 1, 0, list);
    }

    /// <summary>
    /// No all-set check, since editing replaces an entry. The current price is found by position:
    /// IndexOf maps the ID to an index, which GetPriceOfElement then reads.
    /// </summary>
    public void OpenExpenseModifyDialog(int ID)
    {
        GUIMainController g = GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>();

        InputDialog.SetActive(true);

        InputDialog.GetComponentInChildren<InputDialogHandler>().Setup(ID, 
            g.GetPriceOfElement(g.IndexOf(ID)), 1);
    }

    public void OpenExpenseModifyDialog(int ID, int list)
    {
        GUIMainController g = GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>();

        InputDialog.SetActive(true);

        InputDialog.GetComponentInChildren<InputDialogHandler>().Setup(ID,
            g.GetPriceOfElement(g.IndexOf(ID)), 1, list);
    }

    /// <summary>
    /// Empties the first InputField under the dialog and starts its CloseAnimation; the dialog
    /// object is not deactivated here.
    /// </summary>
    public void CloseExpenseCreateDialog()
    {
        InputDialog.GetComponentInChildren<InputField>().text = string.Empty;
        InputDialog.GetComponent<Animator>().Play("CloseAnimation");
    }

    /// <summary>
    /// Staging values written by the Receive methods and read at confirmation; nothing resets them,
    /// so each keeps its value until the next Receive call.
    /// </summary>
    private int tempPrice, tempID, tempMonths;

    public void ReceiveID(int ID)
    {
        tempID = ID;
    }

    public void ReceivePrice(int price)
    {
        tempPrice = price;
    }

    /// <summary>
    /// int.Parse throws on empty or non-numeric text, leaving the stored price unchanged.
    /// </summary>
    public void ReceivePrice(string price)
    {
        ReceivePrice(int.Parse(price));
    }

    /// <summary>
    /// Stores the value times twelve, e.g. 3 becomes 36.
    /// </summary>
    public void ReceiveMonths(int months)
    {
        tempMonths = months * 12;
    }

    /// <summary>
    /// The cast truncates toward zero, so 2.7 becomes 2 and is then stored as 24.
    /// </summary>
    public void ReceiveMonths(float months)
    {
        ReceiveMonths((int)months);
    }

    public void ReceiveMonths(string months)
    {
        ReceiveMonths(float.Parse(months));
    }

    /// <summary>
    /// editMode 0 adds an entry and 1 replaces oldID; any other value changes nothing but still
    /// closes the dialog. Timed elements pass the staged month count, others pass -1. The Receive
    /// calls must come first, or values from an earlier dialog are used.
    /// </summary>
    public void ConfirmSelection(int editMode, int oldID)
    {
        if (editMode == 0)
        {
            if (ExpenseDB.IsElementTimed(tempID))
                GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().AddToList(tempID, tempPrice, (int)MyListIndex, tempMonths);
            else GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().AddToList(tempID, tempPrice, (int)MyListIndex, -1);
        }
        else if (editMode == 1)
        {
            if (ExpenseDB.IsElementTimed(tempID))
                GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().ModifyInList(oldID, tempID, tempPrice, (int)MyListIndex, tempMonths);
            else GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().ModifyInList(oldID, tempID, tempPrice, (int)MyListIndex, -1);
        }

        CloseExpenseCreateDialog();
    }

    private void LateConfirmSelection()
    {
        GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().AddToList(tempID, tempPrice, (int)MyListIndex, tempMonths);

    }

    private List<GameObject> myIcons = new List<GameObject>();          //!< List of the instatiated icons.

    public delegate void ListUpdate();   //!< Description of the event handled by this class.
    public ListUpdate ListHasUpdated;

    /// <summary>
    /// Subscribes while enabled so each controller refresh rebuilds this list; OnDisable removes
    /// the same handler.
    /// </summary>
    private void OnEnable()
    {
        GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().Refreshed += ListUpdated;
    }

    private void OnDisable()
    {
        // Any exception from finding the controller or unsubscribing is ignored, such as the null
        // lookup when no object carries the tag.
        try
        {
            GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().Refreshed -= ListUpdated;
        }
        catch { }
    }

    /// <summary>
    /// The icon is created without a parent; a set PageHandler receives it, and myIcons tracks it
    /// so ClearList can destroy it.
    /// </summary>
    public void CreateExpenseIcon(int ID, int price)      //!< This function instatiates an icon and configures it with the info of the received information.
    {
        GameObject g = Instantiate(IconPrefab);

        myIcons.Add(g);

        if (PageHandler != null)
        {
            PageHandler.AddElement(g);
        }

        g.GetComponent<ExpenseIconHandler>().Setup(ID, price, MyListIndex);
    }

    private void ListUpdated()            //!< This function is called when the list has to be updated.
    {
        ClearList();
        CreateListIcons();
    }

    private void ClearList()              //!< This function destroys all the elements of the list.
    {
        foreach(GameObject g in myIcons)
        {
            Destroy(g);
        }
        myIcons.Clear();
        if (PageHandler != null)
        {
            PageHandler.Clear();
        }
    }

    private void CreateListIcons()        //!< This function loops through the list of expenses and creates an icon for each one of them.
    {
        int ID = 0, price = 0, i = 0;

        // Only -1 ends the loop; other negative IDs are skipped and the loop goes on. For IDs 3,
        // -2, 5, -1 at i = 0 to 3, icons are made for 3 and 5, each with the price read at the
        // same index i.
        while(ID != -1)
        {
            ID = GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().GetIDOfElement(i, (int)MyListIndex);
            price = GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().GetPriceOfElement(i);

            if (ID >= 0)
                CreateExpenseIcon(ID, price);
            i++;
        }

        if (PageHandler != null)
        {
            PageHandler.CreateAddButton();
        }
    }

    /// <summary>
    /// Waits until the end of the current frame, then adds the staged entry with the staged month
    /// count and closes the dialog.
    /// </summary>
    private IEnumerator WaitForEndOfFrameBeforeConfirmingSelection()
    {
        yield return new WaitForEndOfFrame();

        LateConfirmSelection();
        CloseExpenseCreateDialog();
    }

}
