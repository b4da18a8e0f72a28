using UnityEngine;
using I2.Loc;

/// <summary>
/// The expenses the user can list. Indices are not range-checked, as in DreamsDB.
/// </summary>
[CreateAssetMenu()]
public class ExpensesDBScriptable : ScriptableObject
{
    [SerializeField]
    ExpenseElement[] ExpensesList;

    public int TotalNumberOfElements
    {
        get { return ExpensesList.Length; }
    }

    public string ElementName(int id)
    {
        // Translated on every call, so the text follows the current I2 language.
        return LocalizationManager.GetTranslation(ExpensesList[id].Name);
    }

    public Sprite ElementDefaultImage(int id)
    {
        return ExpensesList[id].DefaultImage;
    }

    public Sprite ElementExhaustedImage(int id)
    {
        return ExpensesList[id].ExhaustedImage;
    }

    public int ElementDefaultPrice(int id)
    {
        return ExpensesList[id].DefaultPrice;
    }

    public bool IsElementTimed(int id)
    {
        return ExpensesList[id].IsTimed;
    }
}

/// <summary>
/// One expense; Name is a localization term and a timed expense lasts a number of months.
/// </summary>
[System.Serializable]
public class ExpenseElement
{
    public string Name;
    public Sprite DefaultImage;
    public Sprite ExhaustedImage;
    public int DefaultPrice;
    public bool IsTimed;
}
