/*
 * Shared GameObject slot asset that invokes ValChange each time Value is assigned.
 */
using UnityEngine;

[CreateAssetMenu]
public class ScriptableGameObject : ScriptableObject {

    public delegate void ValueChange();
    public ValueChange ValChange;

    [SerializeField]
    private GameObject val;
    public GameObject Value
    {
        get
        {
            return val;
        }
        set
        {
            val = value;
            // Dummy keeps the delegate non-null, so assignment works without listeners.
            ValChange += Dummy;
            ValChange();
            ValChange -= Dummy;
        }
    }

   

    private void Dummy()
    { }

}
