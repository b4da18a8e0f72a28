/*
 * Shared asset exposing, as ActiveGUI, the GameObject in the GUIs list at the stored index.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class CurrentGUIScriptable : ScriptableObject {

    private int currentActiveGUI;

    public List<GameObject> GUIs = new List<GameObject>();

    public GameObject ActiveGUI
    {
        get
        {
            return GUIs[currentActiveGUI];
        }
    }
}
