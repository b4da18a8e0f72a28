/*
 * Keeps a localized total label current. While enabled, it listens to GUIMainController's
 * Refreshed event, and on each refresh it writes that list's total, formatted as currency, into
 * the TOTAL parameter of the sibling LocalizationParamsManager.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
public class TotalTextHandler : MonoBehaviour
{
    public ExpensesListHandler MyExpenseHandler;

    public Text TotalText;

    public GUIMainController.ExpenseEnum MyListIndex;

    private void OnEnable()
    {
        GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().Refreshed += UpdateText;
        // Called at once so that the label is right before the first refresh.
        UpdateText();
    }

    private void OnDisable()
    {
        try
        {
            GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().Refreshed -= UpdateText;
        }
        catch
        {
        }
    }

    private void UpdateText()
    {
        LocalizationParamsManager param = GetComponent<LocalizationParamsManager>();
        // "C0" formats the total as currency with no decimal places.
        param.SetParameterValue("TOTAL", GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().GetTotalOfList((int)MyListIndex).ToString("C0", GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().CurrencyIdentifier),true);
    }
}
