/*
 * Checks the rules beneath the UI. Calculator and App.Controller turn dream, salary, saving and
 * expenses into months and an interest rate. ScriptableExpensesHandler keeps expense IDs, lists
 * and monthly totals. The two databases are loaded from Resources. The calculator cases set
 * controller values directly instead of typing into fields, while the handler cases use a fresh
 * instance with no scene.
 */
using UnityEngine;
using Xunit;

public class CalculatorTests
{
    /// <summary>
    /// Sets the values straight on the controller, bypassing the fields' parsing and clamping, and
    /// returns the Calculator found by its tag.
    /// </summary>
    private static Calculator Start(float dream, int salary, int saving)
    {
        App.Start();
        App.Controller.DreamValue = dream;
        App.Controller.SalaryValue = salary;
        App.Controller.SavingValue = saving;
        return GameObject.FindGameObjectWithTag("Calculator").GetComponent<Calculator>();
    }

    private static string Months()
    {
        App.Controller.GenerateResult();
        return App.Controller.ResultText.text;
    }

    [Theory]
    [InlineData(1200, "Mesi per il sogno: 12")]
    [InlineData(1250, "Mesi per il sogno: 13")]
    public void MonthsToTheDreamCountTheMonthThatReachesIt(float dream, string result)
    {
        Start(dream, 100, 0);
        Assert.Equal(result, Months());
        Assert.Equal("Ti restano 100 € al mese", App.Controller.SavingsText.text);
    }

    [Fact]
    public void ExpensesAndSavingOverTheSalaryNeverReachTheDream()
    {
        // The 950 expense plus the 100 saving make 1050, over the 1000 salary, so the result is 0
        // months and the popup gives the reason.
        Start(1000, 1000, 100);
        App.Controller.AddToList(0, 950, 0, -1);
        Assert.Equal("Mesi per il sogno: 0", Months());
        Assert.Equal("Le spese e il risparmio superano lo stipendio", App.Get<UnityEngine.UI.Text>("PopUpText").text);
    }

    [Fact]
    public void InterestIsTheLowestRateThatReachesTheDreamInTime()
    {
        Calculator calculator = Start(60000, 100, 0);
        // 240 months is 20 years; 9 is the lowest rate that reaches 60000 in that time, and a
        // horizon of 0 returns 0.
        Assert.Equal(9, calculator.CalculateInterest(240));
        Assert.Equal(0, calculator.CalculateInterest(0));
    }
}

public class ScriptableExpensesHandlerTests
{
    [Fact]
    public void IDOfTellsPastTheEndFromTheOtherListAndAModifiedExpenseKeepsItsList()
    {
        ScriptableExpensesHandler handler = ScriptableObject.CreateInstance<ScriptableExpensesHandler>();
        handler.AddExpense(3, 100, 0, -1);
        // With one expense, ID 3 at position 0 of list 0, IDOf(0, 1) gives -2 and IDOf(1, 0) gives
        // -1, so the two sentinels differ.
        Assert.Equal(3, handler.IDOf(0, 0));
        Assert.Equal(-2, handler.IDOf(0, 1));
        Assert.Equal(-1, handler.IDOf(1, 0));
        handler.AddExpense(4, 50, 0, -1);
        // The modify passes list 1, but the expense stays where it was added, so IDOf(1, 0) finds
        // it and TotalExpense(0) is 100 + 80 = 180.
        handler.ModifyExpense(4, 80, 1, -1);
        Assert.Equal(4, handler.IDOf(1, 0));
        Assert.Equal(180, handler.TotalExpense(0));
    }

    [Fact]
    public void ATimedExpenseCountsForItsMonthsOnly()
    {
        ScriptableExpensesHandler handler = ScriptableObject.CreateInstance<ScriptableExpensesHandler>();
        // Twelve months cover months 0 through 11: month 11 still counts 100 + 10, while month 12
        // and later count only the untimed 10.
        handler.AddExpense(1, 100, 0, 12);
        handler.AddExpense(2, 10, 0, -1);
        Assert.Equal(110, handler.TotalExpenseByMonth(11));
        Assert.Equal(10, handler.TotalExpenseByMonth(12));
        Assert.Equal(10, handler.TotalExpenseByMonth(9999));
    }

    [Fact]
    public void ASecondAddOfOneIDAndRemovingAnUnknownIDChangeNothing()
    {
        ScriptableExpensesHandler handler = ScriptableObject.CreateInstance<ScriptableExpensesHandler>();
        int updates = 0;
        handler.Updated += () => updates++;
        handler.AddExpense(3, 100, 0, -1);
        // The repeated ID is ignored and keeps price 100, and removing the unknown ID does
        // nothing, so Updated fires only once, for the first add.
        handler.AddExpense(3, 200, 1, -1);
        handler.RemoveExpense(4);
        Assert.Single(handler.TotalExpensesList);
        Assert.Equal(100, handler.PriceOf(0));
        Assert.Equal(1, updates);
    }
}

public class DatabaseTests
{
    [Fact]
    public void TheDatabasesReadFromResourcesTranslateTheirNames()
    {
        ExpensesDBScriptable expenses = Resources.Load<ExpensesDBScriptable>("ExpensesDB");
        DreamsDB dreams = Resources.Load<DreamsDB>("DreamsDB");
        // Element 1 is Affitto at 600 and element 4 is the timed one; the dream lookups take the
        // main index first.
        Assert.Equal(6, expenses.TotalNumberOfElements);
        Assert.Equal("Affitto", expenses.ElementName(1));
        Assert.Equal(600, expenses.ElementDefaultPrice(1));
        Assert.True(expenses.IsElementTimed(4));
        Assert.Equal("expense_rent_paid", expenses.ElementExhaustedImage(1).name);
        Assert.Equal("Viaggio in Asia", dreams.GetDetailElementName(1, 2));
        Assert.Equal("dream_house", dreams.GetMainElementSprite(2).name);
    }
}
