using UnityEngine;

public class Calculator : MonoBehaviour
{
    public GUIMainController GUIController;
    private const int DEFAULT_ANNUAL_INTEREST = 2;

    public void StartCalculating()
    {
        int monthsConsumed = CalculateMonths(DEFAULT_ANNUAL_INTEREST);

        GUIController.SetResultText(monthsConsumed);
    }

    public float CalculateInterest(int months)
    {
        // Returns the lowest whole rate from 3 to 999 for which CalculateMonths gives at most the
        // requested months. Returns 0 if none does.
        for (int i = 3; i < 1000; i++)
        {
            if (CalculateMonths(i) <= months)
                return i;
        }
        return 0;
    }

    private int CalculateMonths(int interest)
    {
        float totalSavings = GUIController.DreamValue;
        float salary = GUIController.SalaryValue;
        float myBalance = 0;

        //Set what is left of my salary after a month of not saving anythign
        GUIController.SetSavingsText((int)(salary - (GUIController.GetTotalByMonth(0) + GUIController.SavingValue)));

        int i = 0;
        // The loop stops once the balance reaches the dream value, and the month that reaches it
        // is counted.
        while (myBalance < totalSavings)
        {
            float totalExpenses = GUIController.GetTotalByMonth(i) + GUIController.SavingValue;
            float leftOverSalary = salary - totalExpenses;

            // -1 means the goal is never reached: either a month's expenses plus saving exceed the
            // salary, or 10000 months have passed.
            if (i >= 10000 || leftOverSalary < 0)
                return -1;

            myBalance += leftOverSalary;

            // Interest compounds on the whole balance at month indices 12, 24 and so on. The 100f
            // avoids integer division. For example, at 2 a balance of 1200 becomes 1224.
            if (i % 12 == 0 && i != 0)
                myBalance *= (1 + (interest/100f));

            i++;
        }

        return i;
    }

    public bool WillSavingsExceedSalary(int saving)
    {
        // Uses >=, so a saving that uses exactly the rest of the salary counts as too much.
        // WillSalaryBeLessThanExpenses uses >, so an exact match passes there.
        return GUIController.GetTotalByMonth(0) + saving >= GUIController.SalaryValue;
    }

    public bool WillExpensesBeMoreThanSalary(int nextExpense)
    {
        return (GUIController.GetTotalByMonth(0) + GUIController.SavingValue + nextExpense) >= 
            GUIController.SalaryValue;
    }

    public bool WillSalaryBeLessThanExpenses(int newSalary)
    {
        return GUIController.GetTotalByMonth(0) + GUIController.SavingValue > newSalary;
    }
}
