/*
 * Drives the running app through App.Start and text commands given to App.Run, whose returned log
 * is searched for "Name: value" and "X shown/hidden" entries. Three behaviours are checked this
 * way: the timed language switch on a localized label, the slider-to-field price mapping, and the
 * default prices printed on the tablet palette icons.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ToggleLanguageTests
{
    [Fact]
    public void EveryThreeSecondsTheNextLanguageBecomesCurrent()
    {
        App.Start();
        GameObject label = new GameObject("Label", typeof(Text), typeof(Localize));
        label.GetComponent<Localize>().SetTerm("DREAM_CAR");
        label.AddComponent<ToggleLanguage>();
        // The first switch falls after three seconds, so 3.5 s passes it and 3 more seconds reach
        // the next language.
        Assert.Contains("Label: Car", App.Run("wait 3.5"));
        Assert.Equal("English", LocalizationManager.CurrentLanguage);
        Assert.Contains("Label: Auto", App.Run("wait 3"));
        Assert.Equal("Italian", LocalizationManager.CurrentLanguage);
    }
}

public class SliderTests
{
    [Fact]
    public void TheSliderPutsItsValueOnTheExponentialCurveIntoTheField()
    {
        App.Start();
        Assert.Contains("DreamTotal: 100.000 €", App.Run("slide DreamPriceSlider 1"));
        Assert.Equal("100000", App.Get<InputField>("DreamPriceField").text);
        Assert.Equal(100000, App.Controller.DreamValue);
        // Both asserted points fit 10^(5 × value): 1 gives 100000, and 0.5 gives about 316.2,
        // which is stored as 316.
        App.Run("slide DreamPriceSlider 0.5");
        Assert.Equal(316, App.Controller.DreamValue);
    }
}

public class PaletteTests
{
    [Fact]
    public void EachPaletteIconShowsItsDefaultPrice()
    {
        App.Start(App.Tablet);
        ExpensesDBScriptable db = Scenes.ExpensesDB;
        for (int id = 0; id < db.TotalNumberOfElements; id++)
        {
            ExpenseIconHandler icon = Program.Find("Palette/" + db.ElementName(id)).GetComponentInParent<ExpenseIconHandler>();
            // The price text separates the number from € with a non-breaking space, so the space
            // is normalised before comparing.
            Assert.Equal(db.ElementDefaultPrice(id) + " €", icon.PriceText.text.Replace('\u00a0', ' '));
        }
    }
}
