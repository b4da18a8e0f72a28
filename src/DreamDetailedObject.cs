/*
 * Shows the name and sprite of one detail entry, found by main dream and detail index.
 */
using UnityEngine;
using UnityEngine.UI;

public class DreamDetailedObject : MonoBehaviour
{
    public Text MyText;
    public Image MyImage;
    public DreamsDB MyDB;

    public void Setup(int ID, int MainDream)
    {
        MyText.text = MyDB.GetDetailElementName(MainDream, ID);
        MyImage.sprite = MyDB.GetDetailElementSprite(MainDream, ID);
    }
}
