/*
 * Runs the expense entry dialog. Setup fills the price, carousel position and months, the edit
 * callbacks keep the fields numeric, and ConfirmExpense hands the values to one of the list
 * handlers. ConfirmExpense and ConfirmDelete rely on OldID and editMode from the last Setup. A
 * price of 0 turns confirmation into deletion of OldID through the GUIMainController.
 */
using UnityEngine;
using UnityEngine.UI;



public class InputDialogHandler : MonoBehaviour {

    public FM.CarouselView MyCarouselView;
    public InputField MyInputField;

    public InputField MyMonthsInputField;

    public GameObject DeleteButton;

    public ExpensesListHandler[] myListHandlers;
    public Text ExpenseName;

    public int OldID { get; protected set; }
    protected int editMode;

    public virtual void ConfirmExpense(int n)
    {

        // The price text must be an integer here, because int.Parse throws otherwise;
        // OnInputFieldEdit keeps it in that form.
        if (int.Parse(MyInputField.text) == 0)
        {
            ConfirmDelete();
            return;
        }
        // All three values are handed over before ConfirmSelection, which receives the mode and
        // the ID being replaced.
        myListHandlers[n].ReceivePrice(MyInputField.text);
        myListHandlers[n].ReceiveID(MyCarouselView.selectedItem.GetComponent<CarouselItemHandler>().myID);
        myListHandlers[n].ReceiveMonths(MyMonthsInputField.text);
        myListHandlers[n].ConfirmSelection(editMode, OldID);

    }

    public void ConfirmDelete()
    {
        GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().RemoveFromList(OldID);
        myListHandlers[0].CloseExpenseCreateDialog();
    }

    public void CloseWithoutEditing()
    {
        myListHandlers[0].CloseExpenseCreateDialog();
    }

    private void OnEnable()
    {

    }

    public void Setup()
    {
        // Defaults to ID 0, price 1 and edit mode 0.
        Setup(0, 1);
    }



    public void Setup(int id, int price)
    {
        Setup(id, price, 0);
    }

    public virtual void Setup(int id, int price, int editMode)
    {
        MyInputField.text = price.ToString();
        MyCarouselView.GetComponentInChildren<CarouselHandler>().SetIndex(id, editMode);
        OldID = id;
        this.editMode = editMode;


        if (editMode == 1)
        {
            DeleteButton.SetActive(false);
        }
        else
        {
            DeleteButton.SetActive(false);
        }



        MyMonthsInputField.text = 1.ToString();
    }

    public virtual void Setup(int id, int price, int editMode, int list)
    {
        Setup(id, price, editMode);
    }



    /// <summary>
    /// Positive integers are rewritten in plain form, so "007" becomes "7"; zero or negative values
    /// become "0", and text that is not a number becomes "1".
    /// </summary>
    public void OnInputFieldEdit()
    {
        if(int.TryParse(MyInputField.text,out int val))
        {
            if(val>0)
                MyInputField.text = val.ToString();
            else
                MyInputField.text = 0.ToString();
        }
        else
        {
            MyInputField.text = 1.ToString();
        }
    }

    public void OnMonthsFieldEdit()
    {

        if(float.TryParse(MyMonthsInputField.text, out float val))
        {
            MyMonthsInputField.text = val.ToString();
        }
        else
        {
            MyMonthsInputField.text = 1.ToString();
        }
    }

    public void CarouselElementChanged()
    {
        try
        {
            int ID = MyCarouselView.selectedItem.GetComponent<CarouselItemHandler>().myID;
            // The months field is shown only for IDs that the controller reports as timed.
            MyMonthsInputField.gameObject.SetActive(GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().IsTimed(ID));
            ExpenseName.text = MyCarouselView.selectedItem.GetComponent<CarouselItemHandler>().MyName;
        }
        catch
        {
        }
        // This runs even when the carousel lookup throws, so the months text is still normalized.
        OnMonthsFieldEdit();
    }
}
