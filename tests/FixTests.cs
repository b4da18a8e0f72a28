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
        Assert.Contains("Label: Car", App.Run("wait 3.2"));
        Assert.Equal("English", LocalizationManager.CurrentLanguage);
        Assert.Contains("Label: Auto", App.Run("wait 3"));
        Assert.Equal("Italian", LocalizationManager.CurrentLanguage);
    }
}
