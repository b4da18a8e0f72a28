/*
 * Asset holding one detail dream's localization term and image, read by DreamsDB.
 */
using UnityEngine;

[CreateAssetMenu()]
public class DetailDreamScriptable : ScriptableObject
{
    public string Name;
    public Sprite Image;
}
