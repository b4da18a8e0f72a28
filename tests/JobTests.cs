/*
 * Each test starts the app fresh with App.Start, in phone size unless App.Tablet is passed. It
 * then feeds App.Run commands (click, type, swipe, drag, wait, key) and checks the returned log,
 * objects found by path, and the state held by App.Controller and the Scenes assets. The cases
 * cover the scene chosen by screen size, dream selection, including RFID tags written to a status
 * file, the step-by-step dream panel, adding and editing expenses on phone and tablet, paging of
 * expense icons, the result and its popups, the idle reload and the page arrow.
 */
using System.IO;
using MagneticScrollView;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LauncherTests
{
    [Theory]
    [InlineData(App.Phone, 1, ScreenOrientation.Portrait)]
    [InlineData(App.Tablet, 2, ScreenOrientation.LandscapeLeft)]
    public void TheScreenSizeChoosesTheScene(string size, int scene, ScreenOrientation orientation)
    {
        App.Start(size);
        Assert.Equal(scene, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(orientation, Screen.orientation);
    }
}

public class DreamTests
{
    [Fact]
    public void APressedDreamShowsItsDetailsAndTheConfirmedOneIsStored()
    {
        // App.Start returns the startup log, so the main dream icons are already built when it
        // returns.
        Assert.Contains("MainDream(Clone): Viaggio", App.Start());
        GameObject dreamIcons = Program.Find("DreamIcons");
        string shown = App.Run("click Viaggio");
        Assert.Contains("DetailedDreams shown", shown);
        Assert.Contains("DetailedDream(Clone): Viaggio in Asia", shown);
        // Carousel position 2 of main dream 1 is what confirm stores as MainID 1 and DetailID 2;
        // DatabaseTests reads detail (1, 2) as Viaggio in Asia.
        shown = App.Run("swipe DreamCarousel 2", "click ConfirmDream");
        Assert.Contains("DreamImage: [dream_trip_asia]", shown);
        Assert.Contains("DetailedDreams hidden", shown);
        Assert.Contains("DreamSelection hidden", shown);
        Assert.Equal(1, Scenes.DreamSelected.MainID);
        Assert.Equal(2, Scenes.DreamSelected.DetailID);
        // Reactivating the selection must rebuild the icons without piling up copies: three stay,
        // the same three the tablet splits two plus one over its rows.
        dreamIcons.transform.parent.gameObject.SetActive(true);
        App.Run("wait 0.1");
        Assert.Equal(3, dreamIcons.transform.childCount);
    }

    [Fact]
    public void OnTheTabletTheDreamsFillTwoRows()
    {
        App.Start(App.Tablet);
        Assert.Equal(2, Program.Find("DreamIcons").transform.childCount);
        Assert.Equal(1, Program.Find("DreamIconsSecondRow").transform.childCount);
    }

    [Fact]
    public void AnRfidTagOpensItsDreamOnceWhileThePanelIsClosed()
    {
        // Within 0.3 s of a State of TAGn appearing in this file, a dream detail opens and the tag
        // text is expected to be gone from the file.
        const string statusFile = "C:\\reply\\xml\\rfid_status\\app_status.xml";
        App.Start(App.Tablet);
        File.WriteAllText(statusFile, "<app_status><State>TAG2</State></app_status>");
        string shown = App.Run("wait 0.3");
        Assert.Contains("DetailedDream(Clone): Viaggio in Europa", shown);
        Assert.DoesNotContain("TAG2", File.ReadAllText(statusFile));
        // The second tag arrives while the first detail is still open, so its dream must not open,
        // yet the tag is still cleared.
        File.WriteAllText(statusFile, "<app_status><State>TAG3</State></app_status>");
        Assert.DoesNotContain("Appartamento", App.Run("wait 0.3"));
        Assert.DoesNotContain("TAG3", File.ReadAllText(statusFile));
    }
}

public class DreamPanelTests
{
    [Fact]
    public void ThePhonePanelGoesStepByStepAndResetsToTheFirst()
    {
        App.Start();
        // The total prints with a dot as the thousands separator, and entering a price reveals the
        // salary step; a salary then reveals the confirm button.
        string shown = App.Run("type DreamPriceField 12000");
        Assert.Contains("DreamTotal: 12.000 €", shown);
        Assert.Contains("SalaryPanel shown", shown);
        Assert.Contains("ConfirmButton shown", App.Run("type SalaryField 1500"));
        App.Run("type SavingsField 200");
        Assert.Equal(1500, App.Controller.SalaryValue);
        Assert.Equal(200, App.Controller.SavingValue);
        // Reset returns to the first step and hides the salary and savings panels.
        shown = App.Run("click ResetButton");
        Assert.Contains("MikaDream shown", shown);
        Assert.Contains("SalaryPanel hidden", shown);
        Assert.Contains("SavingsPanel hidden", shown);
    }

    [Fact]
    public void TextThatIsNoNumberStoresZeroAndANumberOverTheMaximumTheMaximum()
    {
        App.Start(App.Tablet);
        // Non-numeric text typed after a valid price stores 0 instead of keeping 12000.
        App.Run("type DreamPriceField 12000", "type DreamPriceField abc");
        Assert.Equal(0, App.Controller.DreamValue);
        // 200000 is over the 100000 cap, so the field text and the stored value are both clamped.
        App.Run("type DreamPriceField 200000");
        Assert.Equal("100000", App.Get<InputField>("DreamPriceField").text);
        Assert.Equal(100000, App.Controller.DreamValue);
    }

    [Fact]
    public void ASavingThatUsesUpTheSalaryAndASalaryUnderItShowTheirPopups()
    {
        App.Start(App.Tablet);
        // A saving equal to the salary (1000 and 1000) already raises the popup; dropping the
        // salary to 500, below the saving, gives the other wording.
        App.Run("type SalaryField 1000");
        Assert.Contains("PopUpText: Le spese e il risparmio superano lo stipendio", App.Run("type SavingsField 1000"));
        Assert.Contains("PopUpText: Lo stipendio non copre le spese e il risparmio", App.Run("type SalaryField 500"));
    }
}

public class PhoneExpenseTests
{
    [Fact]
    public void TheDialogOffersTheUnlistedExpensesAndListsTheChosenOne()
    {
        App.Start();
        App.Run("click Whims/AddButton");
        // All six database expenses are offered while none is listed; once one is listed, the next
        // dialog offers five.
        Assert.Equal(6, Program.Find("ExpenseCarouselContent").transform.childCount);
        // Position 4 is the timed expense (IsElementTimed(4) in DatabaseTests), which is why the
        // months field appears.
        string shown = App.Run("swipe ExpenseCarousel 4");
        Assert.Contains("ExpenseName: Rata auto", shown);
        Assert.Contains("MonthsField shown", shown);
        shown = App.Run("type PriceField 250", "click ConfirmWhim");
        Assert.Contains("WhimsTotal: Totale: 250 €", shown);
        Assert.NotNull(Program.Find("Whims/Rata auto"));
        // No months were typed, yet the listed timed expense starts with 12 months left.
        Assert.Equal(12, Scenes.ExpensesHandler.TotalExpensesList[0].MonthsLeft);
        App.Run("click Needs/AddButton");
        Assert.Equal(5, Program.Find("ExpenseCarouselContent").transform.childCount);
    }

    [Fact]
    public void OnceEveryExpenseIsListedTheAddButtonRefuses()
    {
        App.Start();
        // All six IDs are listed straight through the controller, skipping the dialog, so nothing
        // is left to offer.
        for (int id = 0; id < 6; id++)
            App.Controller.AddToList(id, 10, 0, -1);
        Assert.Contains("PopUpText: Hai già inserito tutte le spese", App.Run("click Whims/AddButton"));
        Assert.False(Program.Find("InputDialog") != null);
    }

    [Fact]
    public void AnIconOpensItsPriceWhichANewPriceReplacesAndZeroDeletes()
    {
        App.Start();
        App.Run("click Needs/AddButton", "swipe ExpenseCarousel 1", "type PriceField 700", "click ConfirmNeed");
        // The second add also swipes to position 1, which holds a different expense once Affitto
        // is listed; that one is priced 30.
        App.Run("click Needs/AddButton", "swipe ExpenseCarousel 1", "type PriceField 30", "click ConfirmNeed");
        Assert.Contains("ExpenseName: Affitto", App.Run("click Needs/Affitto"));
        Assert.Equal("700", App.Get<InputField>("PriceField").text);
        // A new price confirmed on an existing icon replaces the old one: 400 plus the other 30
        // gives the 430 total.
        string shown = App.Run("type PriceField 400", "click ConfirmNeed");
        Assert.Contains("PriceText: 400 €", shown);
        Assert.Contains("NeedsTotal: Totale: 430 €", shown);
        // A price of 0 removes both the expense and its icon, leaving a single entry.
        App.Run("click Needs/Affitto", "type PriceField 0", "click ConfirmNeed");
        Assert.Single(Scenes.ExpensesHandler.TotalExpensesList);
        Assert.Null(Program.Find("Needs/Affitto"));
    }
}

public class TabletExpenseTests
{
    [Fact]
    public void ADraggedExpenseIsListedAndDraggedBackToThePaletteRemoved()
    {
        App.Start(App.Tablet);
        // Dropping a palette icon on the add button opens the same price dialog the phone uses. A
        // listed expense leaves the palette until it is dragged back.
        string shown = App.Run("drag Palette/Cibo -> Whims/AddButton");
        Assert.Contains("ExpenseName: Cibo", shown);
        App.Run("type PriceField 400", "click ConfirmWhim");
        Assert.NotNull(Program.Find("Whims/Cibo"));
        Assert.Null(Program.Find("Palette/Cibo"));
        App.Run("drag Whims/Cibo -> Palette");
        Assert.Empty(Scenes.ExpensesHandler.TotalExpensesList);
        Assert.NotNull(Program.Find("Palette/Cibo"));
    }

    [Theory]
    [InlineData(App.Phone)]
    [InlineData(App.Tablet)]
    public void PastFourIconsAListGoesOnToANewPage(string size)
    {
        App.Start(size);
        // Five expenses are more than one page of four, so a second page must appear after a short
        // wait.
        for (int id = 0; id < 5; id++)
            App.Controller.AddToList(id, 10, 0, -1);
        App.Run("wait 0.1");
        Transform pages = Program.Find("WhimsPages").transform;
        Assert.Equal(2, pages.childCount);
        for (int i = 0; i < pages.childCount; i++)
        {
            Assert.InRange(pages.GetChild(i).childCount, 1, 4);
            // On the tablet each page holds four children even though only five expenses were
            // added, so there the child count is not the number of icons.
            if (size == App.Tablet)
                Assert.Equal(4, pages.GetChild(i).childCount);
        }
    }
}

public class ResultTests
{
    /// <summary>
    /// Adds expense 1 untimed (-1) with the given price and list argument 1, fills the three
    /// fields, presses calculate and returns that log.
    /// </summary>
    private static string Calculate(int dream, int salary, int saving, int expense = 0)
    {
        App.Start(App.Tablet);
        App.Controller.AddToList(1, expense, 1, -1);
        App.Run($"type DreamPriceField {dream}", $"type SalaryField {salary}", $"type SavingsField {saving}");
        return App.Run("click CalculateButton");
    }

    [Fact]
    public void TheResultShowsTheMonthsWhatIsLeftAndThePopup()
    {
        string shown = Calculate(12000, 1500, 200, 600);
        // With a 1500 salary, a 600 expense and a 200 saving, 700 € is left each month; 17 months
        // reads as 1 anno 5 mesi.
        Assert.Contains("ResultText: Mesi per il sogno: 17", shown);
        Assert.Contains("SavingsText: Ti restano 700 € al mese", shown);
        Assert.Contains("PopUpText: Raggiungerai il tuo sogno in 1 anno 5 mesi", shown);
        Assert.Contains("FinishPopup shown", App.Run("click ClosePopUp"));
        // Restart hides the canvas, empties the expense list and builds the dream icons again.
        shown = App.Run("click RestartButton");
        Assert.Contains("Canvas hidden", shown);
        Assert.Empty(Scenes.ExpensesHandler.TotalExpensesList);
        Assert.Contains("MainDream(Clone): Auto", shown);
    }

    [Theory]
    [InlineData(15000, "Raggiungerai il tuo sogno in 11 anni 1 mese. Investendo al 5%, in 10 anni")]
    [InlineData(60000, "Raggiungerai il tuo sogno in 35 anni. Investendo al 9%, in 20 anni")]
    public void AFarDreamSuggestsTheInvestment(int dream, string popup)
    {
        Assert.Contains("PopUpText: " + popup, Calculate(dream, 200, 100));
    }

    [Fact]
    public void ADreamNeverReachedShowsTheExpensesPopup()
    {
        // The 900 expense plus the 200 saving exceed the 1000 salary, so the dream is never
        // reached: the result reads 0 months, and a second calculate brings up the error popup
        // with the over-salary text.
        Calculate(1000, 1000, 200, 900);
        Assert.Contains("ErrorPopUp shown", App.Run("click ClosePopUp", "click CalculateButton"));
        Assert.Equal("Mesi per il sogno: 0", App.Get<Text>("ResultText").text);
        Assert.Equal("Le spese e il risparmio superano lo stipendio", App.Get<Text>("PopUpText").text);
    }
}

public class IdleAndArrowTests
{
    [Fact]
    public void AnIdleTabletWarnsThenReloadsAndEscapeQuits()
    {
        App.Start(App.Tablet);
        App.Run("click Auto");
        // Five seconds without input raise the warning, and ten more hide the canvas as the scene
        // reloads.
        Assert.Contains("InactivityPopUp shown", App.Run("wait 5"));
        Assert.Contains("Canvas hidden", App.Run("wait 10"));
        App.Run("key Escape");
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void TheArrowTurnsThePagesAndTurnsHalfRound()
    {
        App.Start();
        MagneticScrollRect pages = App.Get<MagneticScrollRect>("Pages");
        // Each click flips between the two pages and turns the arrow to 180 degrees, then back to
        // 0 on the next click.
        Assert.Contains("Pages: ExpensesPage", App.Run("click Arrow"));
        Assert.Equal(1, pages.CurrentSelectedIndex);
        Assert.Equal(180, Program.Find("Arrow").transform.localEulerAngles.z);
        Assert.Contains("Pages: DreamPage", App.Run("click Arrow"));
        Assert.Equal(0, pages.CurrentSelectedIndex);
        Assert.Equal(0, Program.Find("Arrow").transform.localEulerAngles.z);
    }
}
