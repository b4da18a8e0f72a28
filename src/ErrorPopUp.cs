/*
 * Fills a popup from a GUIMainController error code. The result code composes a localized duration
 * message from stored values, and each other handled code selects the localization key at the
 * code's index in LocalizationKeys. Close plays the close animation and also shows FinishPopup
 * when the stored code's integer value is 0. SetValues must run before SetErrorCode for the result
 * message, because ResultGenerated reads the stored months, interest and years.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using System;

public class ErrorPopUp : MonoBehaviour {

    public Text MyText;

    public Localize MyLocalizer;

    public string[] LocalizationKeys;

    public GameObject FinishPopup;

    private int months;
    private float interest;
    private int years;
    private int myErrorCode;
    

    public void SetValues(int months, float interest, int years)
    {
        this.interest = interest;
        this.months = months;
        this.years = years;
        
    }

    public void SetErrorCode(GUIMainController.PopUpErrorCode code)
    {
        myErrorCode = (int)code;
        switch(code)
        {
            case GUIMainController.PopUpErrorCode.RESULT_GENERATED:
                ResultGenerated();
                break;
            case GUIMainController.PopUpErrorCode.TOO_LOW_SALARY:
                // LocalizationKeys needs an entry at the integer value of each handled code.
                MyLocalizer.SetTerm(LocalizationKeys[(int)code]);
                break;
            case GUIMainController.PopUpErrorCode.TOO_MUCH_EXPENSES:
                MyLocalizer.SetTerm(LocalizationKeys[(int)code]);
                break;
            case GUIMainController.PopUpErrorCode.ALL_EXPENSES_TAKEN:
                MyLocalizer.SetTerm(LocalizationKeys[(int)code]);
                break;
        }
    }

    public void SetCustomString(string s)
    {
        MyText.text = s;
    }
    
    public void Close()
    {
        GetComponent<Animator>().Play("CloseAnimation");
        if (myErrorCode == 0)
        {
            FinishPopup.SetActive(true);
        }
    }

    private void ResultGenerated()
    {
        // Interest is truncated for display, so 4.9 shows as 4.
        int intInterest = (int)interest;
        LocalizationParamsManager manager = MyText.GetComponent<LocalizationParamsManager>();
        if (years != 0)
        {
            manager.SetParameterValue("MONTHS", MonthStringComposer(months));
            manager.SetParameterValue("YEARS", years.ToString());
            manager.SetParameterValue("RATE", intInterest.ToString());
            MyLocalizer.SetTerm("POPUP_INVESTMENT");
        }
        else
        {
            manager.SetParameterValue("MONTHS",MonthStringComposer(months));
            MyLocalizer.SetTerm("POPUP_RESULT_MONTH");

        }

    }

    string MonthStringComposer(int months)
    {
        // For 14 months this gives 1 year and 2 months: "1 " plus the lowercased UI_YEAR term,
        // then " 2 " plus the lowercased UI_MONTHS term.
        int years = months / 12;
        int months_cut = months - years * 12;

        string s = string.Empty;

        if(years == 0)
        { }

        else if(years == 1)
        {
            s = years.ToString() + " " + LocalizationManager.GetTranslation("UI_YEAR").ToLower();
        }
        else
            s = years.ToString() + " " + LocalizationManager.GetTranslation("UI_YEARS").ToLower();

        // A count under a year leaves a leading space, 12 gives only the year part, and 0 gives an
        // empty string.
        if (months_cut == 0)
        { }
        
        else if (months_cut == 1)
        {
            s += " " + months_cut.ToString() + " " + LocalizationManager.GetTranslation("UI_MONTH").ToLower();
        }
        else
            s += " " + months_cut.ToString() + " " + LocalizationManager.GetTranslation("UI_MONTHS").ToLower();

        return s;
    }


}
