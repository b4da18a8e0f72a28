/*
 * Shared float asset that invokes ValChange after every assignment, whether the value is numeric
 * or parsed from text.
 */
using UnityEngine;

[CreateAssetMenu]
public class ScriptableFloat : ScriptableObject
{

    public delegate void ValueChange();
    public ValueChange ValChange;

    [SerializeField]
    private float val;
    public float Value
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
            // Text that does not parse sets the value to 0, and listeners are still notified.
            float.TryParse(value, out val);
            ValChange += Dummy;
            ValChange();
            ValChange -= Dummy;
        }
    }

    private void Dummy()
    { }



}
