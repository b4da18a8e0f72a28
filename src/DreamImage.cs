/*
 * Shows the sprite of the currently selected dream, looked up by its main and detail IDs, when
 * Setup is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class DreamImage : MonoBehaviour
{
    public ScriptableDreamSelected CurrentDream;
    public DreamsDB MyDreamsDB;
    public Image MyImage;

    void Awake()
    {
    }

    private void Update()
    {
    }

    public void Setup()
    {
        Sprite mySprite = MyDreamsDB.GetDetailElementSprite(CurrentDream.MainID, CurrentDream.DetailID);
        MyImage.sprite = mySprite;
    }
}
