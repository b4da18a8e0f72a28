/*
 * Shared asset holding the selected main dream index and detail index.
 */
using UnityEngine;

[CreateAssetMenu]
public class ScriptableDreamSelected : ScriptableObject {

    public int MainID;
    public int DetailID;

}
