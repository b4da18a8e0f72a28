using UnityEngine.UI;
using UnityEngine;

public class ExpenseIconHandler : MonoBehaviour
{
    public ExpensesDBScriptable ExpensesDB;         //! Reference to the Database of the expenses.
    public int ID;                          //! Reference to the expense the icon in on the database.
    public Text NameText;                   //! The text which the name of the expense will be displayed.
    public Text PriceText;                  //! The text which the price of the expense will be displayed.
    public bool IsAddButton;                //! If this particular expense is the add button, this flag should be raised.
    public bool SendListInfo;
    public int MyPrice { get; private set; }            //! The price of the expense this icon represents.

    public Image MyRenderer;
    private string myName;                  //! The name of the expense of this icon.
    private bool exhausted;
    public Color WhimsColor, NeedsColor;
    public Image PriceBaloon;

    /// <summary>
    /// This runs on every enable, so an add button keeps its labels hidden even after Setup writes
    /// them.
    /// </summary>
    private void OnEnable()
    {
        if (IsAddButton)
        {
            NameText.enabled = false;
            PriceText.enabled = false;
        }
    }

    /// <summary>
    /// Shows this ID's default price from the database, coloured as WHIMS.
    /// </summary>
    public void Setup(int ID)       //!< This functions sets the icon to display information about the corresponding expense.
    {
        MyPrice = ExpensesDB.ElementDefaultPrice(ID);
        Setup(ID, MyPrice, GUIMainController.ExpenseEnum.WHIMS);
    }

    public void Setup(int ID, int price, GUIMainController.ExpenseEnum listIndex)
    {
        this.ID = ID;
        // Setup always resets the sprite to the default image, so SetExhausted must come after
        // Setup to show the exhausted one.
        MyRenderer.sprite = ExpensesDB.ElementDefaultImage(this.ID);
        myName = ExpensesDB.ElementName(this.ID);
        MyPrice = price;

        NameText.text = myName;
        // C0 formats as currency with no decimals using CurrencyIdentifier, e.g. 1234 as "$1,234"
        // for en-US.
        PriceText.text = MyPrice.ToString("C0", GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().CurrencyIdentifier);

        myListIndex = listIndex;
        // Only NEEDS gets NeedsColor; every other list gets WhimsColor.
        if (listIndex == GUIMainController.ExpenseEnum.NEEDS)
            PriceBaloon.color = NeedsColor;
        else PriceBaloon.color = WhimsColor;
    }

    public void SetExhausted(bool val)        //!< This function informs the icon wheter or not the corresponding expense has been fully payed off.
    {
        exhausted = val;

        if (val)
        {
            MyRenderer.sprite = ExpensesDB.ElementExhaustedImage(ID);
        }
        else
        {
            MyRenderer.sprite = ExpensesDB.ElementDefaultImage(ID);
        }
    }

    protected GUIMainController.ExpenseEnum myListIndex;

    /// <summary>
    /// The search covers this object and its ancestors; with no ExpensesListHandler there it
    /// returns null and the call throws. SendListInfo decides whether the list index is forwarded.
    /// </summary>
    public void OnPressed()                   //!< This function is called when the icon is pressed.
    {
        if (!IsAddButton)
        {
            if (!SendListInfo)
                GetComponentInParent<ExpensesListHandler>().OpenExpenseModifyDialog(ID);
            else
                GetComponentInParent<ExpensesListHandler>().OpenExpenseModifyDialog(ID, (int)myListIndex);
        }
        else
        {
            if (!SendListInfo)
                GetComponentInParent<ExpensesListHandler>().OpenExpenseCreateDialog();
            else
                GetComponentInParent<ExpensesListHandler>().OpenExpenseCreateDialog(ID, (int)myListIndex);
        }
    }
}
