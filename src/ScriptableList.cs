/*
 * Shared asset wrapping a GameObject list; GetElement throws for an out-of-range index, and
 * GetIndex returns -1 for an absent object.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class ScriptableList : ScriptableObject {
    
    public List<GameObject> Objects;

    public void AddElement(GameObject go)
    {
        Objects.Add(go);
    }

    public void RemoveElement(GameObject go)
    {
        Objects.Remove(go);
    }

    public GameObject GetElement(int index)
    {
        return Objects[index];
    }

    public int GetIndex(GameObject Element)
    {
        return Objects.IndexOf(Element);
    }



}
