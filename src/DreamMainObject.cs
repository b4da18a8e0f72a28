/*
 * Shows the name and sprite of one main dream entry from the dreams database.
 */
using UnityEngine;
using UnityEngine.UI;

public class DreamMainObject : MonoBehaviour
{
    public Text MyText;
    public Image MyImage;
    public DreamsDB MyDB;

    public void Setup(int ID)
    {
        MyText.text = MyDB.GetMainElementName(ID);
        MyImage.sprite = MyDB.GetMainElementSprite(ID);
    }

}
