/*
 * Builds one button per main dream, routes a pick to the detail panel and stores the confirmed
 * pair in a shared asset. A click or ReceiveID stores the main index and opens DetailedDreamsPanel
 * set up for it. DreamConfirmed then reads the carousel's selected index as the detail index and
 * writes both indexes to SelectedDream. One end-of-frame later it refreshes the dream handler's
 * panel and plays this object's close animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DreamSelectionHandler : MonoBehaviour {

    public GameObject IconParent;
    public DreamsDB MyDreamsDB;
    public GameObject MainDreamPrefab;
    public GameObject DetailedDreamsPanel;
    public ScriptableDreamSelected SelectedDream;
    public GameObject DreamHandler;

    private List<GameObject> MyDreams = new List<GameObject>();
    private int detail;
    private int main;

    /// <summary>
    /// Every enable calls CreateDreamElements, which builds the buttons only once.
    /// </summary>
    private void OnEnable()
    {
        StartCoroutine(WaitForEndOfFrame());
    }

    private void CreateDreamElements()
    {
        // With an empty dream database nothing is added, so the next enable tries again.
        if (MyDreams.Count > 0)
            return;
        for(int i = 0; i < MyDreamsDB.GetMainListLength(); i++)
        {
            CreateElement(i);
        }
    }

    void CreateElement(int ID)
    {
        GameObject go = Instantiate(MainDreamPrefab, IconParent.transform);
        MyDreams.Add(go);
        go.GetComponent<DreamMainObject>().Setup(ID);
        // ID is a parameter, so each listener keeps its own index; the third button always sends
        // 2.
        go.GetComponent<Button>().onClick.AddListener(() => ReceiveID(ID));
    }

    IEnumerator WaitForEndOfFrame()
    {
        CreateDreamElements();
        yield return new WaitForEndOfFrame();
    }

    public void DreamConfirmed()
    {
        detail = DetailedDreamsPanel.GetComponentInChildren<FM.CarouselView>().selectedIndex;
        SelectedDream.DetailID = detail;
        SelectedDream.MainID = main;
        StartCoroutine(DelayImageUpdate());
    }

    public void ReceiveID(int id)
    {
        main = id;
        SetDetailDreamPanel(id);
    }

    private void SetDetailDreamPanel(int id)
    {
        DetailedDreamsPanel.SetActive(true);
        DetailedDreamsPanel.GetComponent<DreamDetailedHandler>().Setup(id);
    }

    private IEnumerator DelayImageUpdate()
    {
        yield return new WaitForEndOfFrame();
        DreamHandler.GetComponent<IDreamFunctions>().SetAsActivePanel();
        this.GetComponent<Animator>().Play("CloseAnimation");
    }
}
