/*
 * Opens the detail view of one main dream. Setup clears earlier elements and creates one carousel
 * element per detail entry of that dream. After the frame ends, it selects the first element so
 * the new children can be placed first. ClosePanel plays the close animation on this object's
 * Animator.
 */
using FM;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DreamDetailedHandler : MonoBehaviour
{
    public GameObject MyCarouselContent;
    public GameObject MyCarouselView;
    public DreamsDB MyDreamsDB;
    public GameObject DetailedDreamPrefab;

    private int mainDreamSelected;
    private List<GameObject> MyDreams = new List<GameObject>();

    public void Setup(int ID)
    {
        Clear();
        mainDreamSelected = ID;
        StartCoroutine(WaitForEndOfFrame());
    }

    public void Clear()
    {
        foreach (GameObject go in MyDreams)
            Destroy(go);
        MyDreams.Clear();
    }

    private void CreateDreamElements()
    {
        // The list length is read again on every pass, for the currently selected main dream.
        for (int i = 0; i < MyDreamsDB.GetDetailListLength(mainDreamSelected); i++)
        {
            CreateElement(i);
        }
    }

    private void CreateElement(int ID)
    {
        GameObject go = Instantiate(DetailedDreamPrefab, MyCarouselContent.transform);
        MyDreams.Add(go);
        go.GetComponent<DreamDetailedObject>().Setup(ID, mainDreamSelected);
    }

    private IEnumerator WaitForEndOfFrame()
    {
        CreateDreamElements();
        yield return new WaitForEndOfFrame();
        MyCarouselView.GetComponent<CarouselView>().SelectIndex(0, false);
    }

    public void ClosePanel()
    {
        GetComponent<Animator>().Play("CloseAnimation");
    }
}
