/*
 * Shared asset wrapping a list of ScriptableObjects. RemoveElement drops only the first match,
 * GetElement throws when the index is out of range, and GetIndex returns -1 for absent items.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class ScriptableObjectsList : ScriptableObject {

    public List<ScriptableObject> Objects;

    public void AddElement(ScriptableObject go)
    {
        Objects.Add(go);
    }

    public void RemoveElement(ScriptableObject go)
    {
        Objects.Remove(go);
    }

    public ScriptableObject GetElement(int index)
    {
        return Objects[index];
    }

    public int GetIndex(ScriptableObject Element)
    {
        return Objects.IndexOf(Element);
    }



}
