/*
 * Lays out expense elements across pages created from PagePrefab, starting a new page when the
 * current one is full and inserting add-button prefabs as it goes. Start clears the pages and
 * places one add button. After Clear, currentPage indexes the last page, because each CreatePage
 * adds a page and advances it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ExpensesPageHandler : MonoBehaviour {

    public RectTransform MyTransform;
    public GameObject PagePrefab;
    public GameObject AddButtonPrefab;

    protected List<GameObject> pages = new List<GameObject>();
    protected int currentPage;
    protected int currentElement;
    private bool isAddButton;


    private void Start()
    {
        Clear();
        CreateAddButton();
    }

    protected int NumberOfItemsPerPage
    {
        get
        {
            // Capacity is read from the first page, so Clear keeps one page and all pages are
            // treated as the same width.
            return pages[0].GetComponent<ExpensesPage>().NumberOfItemsPerPage;
        }
    }

    public virtual void AddElement(GameObject go)
    {
        currentElement ++;
        if (currentElement >= NumberOfItemsPerPage)
        {
            CreatePage();
            currentElement++;
        }

        go.transform.SetParent(pages[currentPage].transform,false);
        // With five slots per page, an element landing in slot 3 triggers an add button in slot 4.
        if(currentElement == NumberOfItemsPerPage-2 && !isAddButton)
        {
            CreateAddButton();
        }

        isAddButton = false;

    }

    public virtual void CreateAddButton()
    {
        isAddButton = true;
        GameObject go = Instantiate(AddButtonPrefab);
        AddElement(go);
    }

    public void Clear()
    {
        foreach(GameObject go in pages)
        {
            Destroy(go);
        }
        pages.Clear();
        CreatePage();
        currentPage = 0;
    }

    protected void CreatePage()
    {
        currentElement = -1;
        GameObject go = Instantiate(PagePrefab, MyTransform, false);
        pages.Add(go);
        currentPage++;
    }

}
