/*
 * Connects the UI to a shared expense list kept in a ScriptableExpensesHandler asset, and to a
 * Calculator component that is found by its tag on each use. While enabled, it relays the
 * handler's Updated event to its own Refreshed subscribers. Before salary, saving or expense
 * changes, it asks the Calculator whether limits are broken and shows the popup, but it applies
 * the change either way. Results and savings are written into localization parameters on the two
 * Text objects, and every message goes through the one MyErrorPopUp.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using I2.Loc;

public class GUIMainController : MonoBehaviour
{
  #region Public Variables

  public ExpensesDBScriptable ExpenseDB;
  /// <summary>
  /// Raised only from Refresh, which runs whenever the handler signals Updated.
  /// </summary>
  public RefreshEvent Refreshed;
  public ScriptableDataSettings Settings;

  /// <summary>
  /// The handler is an asset rather than a scene object, so its list is not emptied by a scene
  /// load; Start clears it.
  /// </summary>
  public ScriptableExpensesHandler MyExpensesHandler;

  public Canvas MyMainCanvas;

  public Text ResultText;
  public Text SavingsText;

  public ErrorPopUp MyErrorPopUp;

  private float dreamValue = 0;
  private int salaryValue = 0;
  private int savingValue = 0;
  #endregion

  protected GUIMainController()
  {
  }

  #region Overrides
  private void Start()
  {
    // Start runs after OnEnable has subscribed, so this clear also raises Updated and fires
    // Refreshed once.
    ClearList();
  }
  private void OnEnable()
  {
    // Paired with OnDisable so the asset's delegate never keeps calling a disabled or destroyed
    // controller.
    MyExpensesHandler.Updated += Refresh;
  }

  private void OnDisable()
  {
    MyExpensesHandler.Updated -= Refresh;
  }
  #endregion


  #region Properties
  public System.Globalization.CultureInfo CurrencyIdentifier
  {
    get
    {
      return Settings.Currency;
    }
  }


  public float DreamValue
  {
    get
    {
      return dreamValue;
    }
    set
    {
      dreamValue = value;
    }
  }

  public string DreamValueString
  {
    get
    {
      // "C0" formats as currency with no decimals in the culture from Settings, e.g. 2500 in en-US
      // gives "$2,500".
      return dreamValue.ToString("C0",CurrencyIdentifier);
    }
  }


  public int SalaryValue
  {
    get
    {
      return salaryValue;
    }
    set
    {
      // The value is stored before the check, so a too-low salary is kept; the popup only warns.
      salaryValue = value;
      Calculator mainCalculator = GameObject.FindGameObjectWithTag("Calculator").GetComponent<Calculator>();
      if (mainCalculator.WillSalaryBeLessThanExpenses(value))//if salary is to be lowered
      {
        ShowErrorPopUp(PopUpErrorCode.TOO_LOW_SALARY);
      }
    }
  }

  public string SalaryValueString
  {
    get
    {
      return salaryValue.ToString("C0", CurrencyIdentifier);
    }
  }


  public int SavingValue
  {
    get
    {
      return savingValue;
    }
    set
    {
      // Stored first and kept even when the popup shows; the check reports TOO_MUCH_EXPENSES
      // rather than a separate code.
      savingValue = value;
      Calculator mainCalculator = GameObject.FindGameObjectWithTag("Calculator").GetComponent<Calculator>();
      if (mainCalculator.WillSavingsExceedSalary(value))//if expenses are too much in compare to salary
      {
        ShowErrorPopUp(PopUpErrorCode.TOO_MUCH_EXPENSES);
      }
    }
  }

  public string SavingValueString
  {
    get
    {
      return savingValue.ToString("C0", CurrencyIdentifier);
    }
  }

  #endregion


  #region Functions
  public void AddToList(int ID, int price, int listIndex, int months)
  {
    Calculator mainCalculator = GameObject.FindGameObjectWithTag("Calculator").GetComponent<Calculator>();
    // The check uses the new price before it is added; the expense is still added after the
    // warning, unless its ID is already present, in which case AddExpense does nothing.
    if (mainCalculator.WillExpensesBeMoreThanSalary(price))//warn if too much expense
    {
      ShowErrorPopUp(PopUpErrorCode.TOO_MUCH_EXPENSES);
    }
    MyExpensesHandler.AddExpense(ID, price, listIndex, months);//Add to list
  }
  public void RemoveFromList(int ID)
  {
    MyExpensesHandler.RemoveExpense(ID);//remove from list
  }
  public void ModifyInList(int oldID, int ID, int price, int listIndex, int months)
  {
    // The replacement goes to the end of the list, not the old position. If ID is already present
    // under another entry, the old one is removed and nothing is added.
    RemoveFromList(oldID);
    AddToList(ID, price, listIndex, months);
  }
  public bool Contains(int ID)
  {
    return MyExpensesHandler.Contains(ID);
  }
  public int IndexOf(int ID)
  {
    // Returns -1 when the ID is absent.
    return MyExpensesHandler.IndexOf(ID);
    
  }
  public int GetTotalOfList(int listIndex)
  {
    // Sums CurrentPrice over the entries whose List equals listIndex.
    return MyExpensesHandler.TotalExpense(listIndex);
  }

  public int GetTotalByMonth(int month)
  {
    return MyExpensesHandler.TotalExpenseByMonth(month);
  }

  public int GetPriceOfElement(int index)
  {
    // Returns -1 for an index outside the list.
    return MyExpensesHandler.PriceOf(index);
  }
  public int GetIDOfElement(int index, int listIndex)
  {
    // Returns -1 for an out-of-range index and -2 when the entry belongs to a different list.
    return MyExpensesHandler.IDOf(index, listIndex);
  }

  public bool IsTimed(int ID)
  {
    return ExpenseDB.IsElementTimed(ID);
  }
  public void ClearList()
  {
    MyExpensesHandler.ClearList();
  }

  public bool AreAllExpensesSet()
  {
    // Counts entries against the database size; IDs added through AddExpense are unique, so each
    // ID counts once.
    if (MyExpensesHandler.TotalExpensesList.Count >= ExpenseDB.TotalNumberOfElements)
      return true;
    else
      return false;
  }
  public void Refresh()
  {
    // The delegate is null with no subscribers, so it is checked before the call.
    if (Refreshed != null)
      Refreshed();
  }

  public void GenerateResult()
  {
    Calculator mainCalculator = GameObject.FindGameObjectWithTag("Calculator").GetComponent<Calculator>();

    mainCalculator.StartCalculating();
  }

  public void DisableGUIInteractions()
  {
    // Needs a CanvasGroup on the canvas object; without one, GetComponent returns null and this
    // line throws.
    MyMainCanvas.GetComponent<CanvasGroup>().interactable = false;
  }
  public void EnableGUIInteractions()
  {
    MyMainCanvas.GetComponent<CanvasGroup>().interactable = true;
  }

  public void ResetApp()
  {
    // Hides the canvas, then reloads the active scene by build index; the new controller's Start
    // empties the shared list.
    MyMainCanvas.gameObject.SetActive(false);
    SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
  }
  #endregion


  #region GUI Function
  public void SetResultText(int months)
  {
    LocalizationParamsManager localizationParamsManager = ResultText.GetComponent<LocalizationParamsManager>();
    Calculator mainCalculator = GameObject.FindGameObjectWithTag("Calculator").GetComponent<Calculator>();
    // A value of -1 shows 0 months and the too-much-expenses popup, and leaves the popup's values
    // unset.
    if (months == -1)
    {
      localizationParamsManager.SetParameterValue("MONTHS", "0", true);
      ShowErrorPopUp(PopUpErrorCode.TOO_MUCH_EXPENSES);
      return;
    }
    else//if everything is fine with parameters
    {
      float interestValue = 0;
      int years = 0;
      localizationParamsManager.SetParameterValue("MONTHS", months.ToString(), true);
      // Interest uses a capped horizon. Over 240 months uses 240 and 20 years, 121 to 240 uses 120
      // and 10 years, and up to 120 gives 0 and 0. For example, 300 months calls
      // CalculateInterest(240).
      if (months > 240)
      {
        interestValue = mainCalculator.CalculateInterest(240);
        years = 20;
      }
      else if (months > 120)
      {
        interestValue = mainCalculator.CalculateInterest(120);
        years = 10;
      }

      // For 120 months or fewer, interest 0 and 0 years are passed.
      MyErrorPopUp.SetValues(months,interestValue,years);
      ShowErrorPopUp(PopUpErrorCode.RESULT_GENERATED);
    }
  }
  public void SetSavingsText(int val)
  {
    LocalizationParamsManager localizationParamsManager = SavingsText.GetComponent<LocalizationParamsManager>();
    // Negative savings display as 0, e.g. -50 shows "0"; unlike the currency properties, this
    // value is written as a plain number.
    if (val <= 0)
      val = 0;
    localizationParamsManager.SetParameterValue("SAVING", val.ToString(), true);
  }

  public void ShowErrorPopUp(PopUpErrorCode error)
  {
    // The popup is activated before its code is set.
    MyErrorPopUp.gameObject.SetActive(true);
    MyErrorPopUp.SetErrorCode(error);
  }

  public void QuitApp()
  {
    Application.Quit();
  }
  #endregion

  #region Public Enums
  public enum ExpenseEnum
  {
    WHIMS = 0,
    NEEDS = 1
  }

  private enum SceneNumbers
  {
    MAINSCENE = 0
  }

  public enum PopUpErrorCode
  {
    RESULT_GENERATED,
    TOO_MUCH_EXPENSES,
    TOO_LOW_SALARY,
    ALL_EXPENSES_TAKEN
  }

  /// <summary>
  /// Signature for Refreshed; it takes no arguments.
  /// </summary>
  public delegate void RefreshEvent();
  #endregion
}
