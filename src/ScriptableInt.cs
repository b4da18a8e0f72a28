/*
 * Shared int asset that invokes ValChange after every assignment, whether the value is numeric or
 * parsed from text.
 */
using UnityEngine;

[CreateAssetMenu]
public class ScriptableInt : ScriptableObject
{

    public delegate void ValueChange();
    public ValueChange ValChange;

    [SerializeField]
    private int val;
    public int Value
    {
        get
        {
            return val;
        }
        set
        {
            val = value;
            // Adding Dummy makes the delegate non-null, so the call works even with no listeners.
            ValChange += Dummy;
            ValChange();
            ValChange -= Dummy;
        }
    }

    public string ValueFromString
    {
        get
        {
            return val.ToString();
        }
        set
        {
            // Text such as "3.5" fails to parse, sets the value to 0, and still notifies
            // listeners.
            int.TryParse(value, out val);
            ValChange += Dummy;
            ValChange();
            ValChange -= Dummy;
        }
    }

    private void Dummy()
    { }



}
