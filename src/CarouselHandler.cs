/*
 * Fills a carousel with one item per expense database element, leaving out elements the main GUI
 * controller already contains. SetIndex starts a coroutine that waits for the end of the frame and
 * destroys the current items. It then rebuilds them and, after a short delay, asks the parent
 * CarouselView to select the requested position. editId lets one contained element stay listed
 * while it is being edited.
 */
using FM;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarouselHandler : MonoBehaviour
{
    public ExpensesDBScriptable MyDB;
    public GameObject CarouselItemPrefab;

    private List<GameObject> myObjects = new List<GameObject>();
    private int editId = -1;

    private void OnEnable()
    {
    }

    public int ObjectsInList
    {
        get { return myObjects.Count; }
    }

    public void SetIndex(int index)
    {
        editId = -1;
        StartCoroutine(WaitTillEndOfFrame(index));
    }

    public void SetIndex(int index, int editMode)
    {
        if (editMode == 1)
            editId = index;
        else
            editId = -1;

        StartCoroutine(WaitTillEndOfFrame(index));
    }

    public void ClearItems()
    {
        foreach (GameObject obj in myObjects)
            Destroy(obj);

        myObjects.Clear();
    }

    private bool CreateCarouselItem(int ID)
    {
        if (GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().Contains(ID) && editId != ID)
        {
            return false;
        }

        GameObject obj = Instantiate(CarouselItemPrefab, transform);

        obj.GetComponent<CarouselItemHandler>().Init(ID);
        myObjects.Add(obj);

        return true;
    }

    private IEnumerator WaitTillEndOfFrame(int index)
    {
        yield return new WaitForEndOfFrame();
        ClearItems();
        int len = MyDB.TotalNumberOfElements;
        int tmpID = index;
        for (int i = 0; i < len; i++)
        {
            // Each element skipped below index moves the target left: with index 3 and elements 0
            // and 2 skipped, tmpID ends at 1.
            if (!CreateCarouselItem(i) && i < index)
                tmpID--;
        }
        if (tmpID < 0)
            tmpID = 0;
        yield return new WaitForSeconds(0.1f);
        if (myObjects.Count > 0)
            GetComponentInParent<CarouselView>().SelectIndex(tmpID, false);
    }
}
