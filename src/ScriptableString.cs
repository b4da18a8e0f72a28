/*
 * Shared string asset that invokes ValChange after each assignment of Value.
 */
using UnityEngine;

[CreateAssetMenu]
public class ScriptableString : ScriptableObject
{

    public delegate void ValueChange();
    public ValueChange ValChange;

    private string val;
    public string Value
    {
        get
        {
            return val;
        }
        set
        {
            val = value;
            // Dummy keeps the delegate non-null, so assigning works with no listeners.
            ValChange += Dummy;
            ValChange();
            ValChange -= Dummy;
        }
    }

    

    private void Dummy()
    { }

}
