/*
 * Shared settings asset whose Currency returns the Italian it-IT culture for formatting.
 */
using System.Globalization;
using UnityEngine;

[CreateAssetMenu]
public class ScriptableDataSettings : ScriptableObject {
    
    public CultureInfo Currency
    {
        get
        {
            return CultureInfo.GetCultureInfo("it-IT");
        }
    }

}
