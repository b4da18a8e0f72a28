/*
 * Asset for one main dream: its localization term, its image and its detail dreams.
 */
using UnityEngine;

[CreateAssetMenu()]
public class MainDreamScriptable : ScriptableObject
{
    public DetailDreamScriptable[] DetailedDreams;
    public string Name;
    public Sprite Image;
}
