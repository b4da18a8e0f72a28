/*
 * Shows one expense database element in a carousel slot, taking its default image and name from
 * the ID given to Init.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarouselItemHandler : MonoBehaviour
{
    public ExpensesDBScriptable MyExpensesDB;
    public Image MyImage;
    public int myID;
    public string MyName;

    public void Init(int id)
    {
        myID = id;
        MyImage.sprite = MyExpensesDB.ElementDefaultImage(myID);
        MyName = MyExpensesDB.ElementName(myID);
    }
}
