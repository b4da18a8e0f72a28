/*
 * Desktop paging without inline add buttons: AddElement fills slots and starts a new page when the
 * current one is full.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExpensesPageHandlerDesktop : ExpensesPageHandler {

    bool addDummies;

    private void Start()
    {
        Clear();
        CreateAddButton();
    }

    public override void AddElement(GameObject go)
    {
        currentElement++;
        if (currentElement >= NumberOfItemsPerPage)
        {
            CreatePage();
            currentElement++;
        }

        go.transform.SetParent(pages[currentPage].transform, false);

    }


    public override void CreateAddButton()
    {
        int index = 0;
        addDummies = true;
        // Fills the current page with add-button prefabs up to its last slot, making at most 100
        // per call; with five slots per page, Start fills slots 0 to 4.
        while(addDummies && index < 100)
        {
            GameObject go = Instantiate(AddButtonPrefab);
            AddElement(go);
            if(currentElement + 1 >= NumberOfItemsPerPage)
            {
                addDummies = false;
            }
            index++;
        }

    }
}
