/*
 * Desktop dialog that takes the expense name and image from MyExpensesDB by ID instead of from a
 * carousel. It sends the result to the list handler chosen by the four-argument Setup.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputDialogHandlerDesktop : InputDialogHandler {

    public Image MyImage;
    public ExpensesDBScriptable MyExpensesDB;

    
    private int selectedID;
    private int list;

    public override void Setup(int id, int price, int editMode)
    {
        MyInputField.text = price.ToString();     
        ExpenseName.text = MyExpensesDB.ElementName(id);
        MyImage.sprite = MyExpensesDB.ElementDefaultImage(id);
        this.editMode = editMode;
        selectedID = id;

        OldID = id;

        MyMonthsInputField.text = 1.ToString();
        MyMonthsInputField.gameObject.SetActive(GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().IsTimed(id));
        
    }

    public override void Setup(int id, int price, int editMode, int list)
    {
        Setup(id, price, editMode);
        // The three-argument Setup leaves list unchanged, so list keeps the value from an earlier
        // call, starting at 0.
        this.list = list;
    }

    public override void ConfirmExpense(int n)
    {

        // A price of 0 deletes OldID through the inherited ConfirmDelete.
        if (int.Parse(MyInputField.text) == 0)
        {
            ConfirmDelete();
            return;
        }
        myListHandlers[list].ReceivePrice(MyInputField.text);
        myListHandlers[list].ReceiveID(selectedID);
        myListHandlers[list].ReceiveMonths(MyMonthsInputField.text);
        myListHandlers[list].ConfirmSelection(editMode, OldID);
    }
}
