/*
 * Asset holding the main dreams, each with its own detail dreams, and serving their counts,
 * translated names and sprites by index.
 */
using UnityEngine;
using I2.Loc;

[CreateAssetMenu()]
public class DreamsDB : ScriptableObject
{
    [SerializeField]
    MainDreamScriptable[] DreamsList;

    public int GetMainListLength()
    {
        return DreamsList.Length;
    }

    public int GetDetailListLength(int list)
    {
        return DreamsList[list].DetailedDreams.Length;
    }

    /// <summary>
    /// Name holds an I2 localization term, so the returned text follows the current language; an
    /// index out of range throws from the array access.
    /// </summary>
    public string GetMainElementName(int ID)
    {
        return LocalizationManager.GetTranslation(DreamsList[ID].Name);
    }

    public Sprite GetMainElementSprite(int ID)
    {
        return DreamsList[ID].Image;
    }

    public string GetDetailElementName(int main, int detail)
    {
        return LocalizationManager.GetTranslation(DreamsList[main].DetailedDreams[detail].Name);
    }

    public Sprite GetDetailElementSprite(int main, int detail)
    {
        return DreamsList[main].DetailedDreams[detail].Image;
    }
}
