/*
 * Counts how many elements of ElementWidth plus spacing fit in the width left after horizontal
 * padding; for example, 1000 wide with padding 20+20, width 180 and spacing 12 gives 960/192 = 5.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExpensesPage : MonoBehaviour {

    public HorizontalLayoutGroup MyLayout;
    public RectTransform MyTransform;
    public float ElementWidth;

    public int NumberOfItemsPerPage
    {
        get
        {
            return (int)(((int)MyTransform.rect.width - (MyLayout.padding.left + MyLayout.padding.right)) / (ElementWidth + MyLayout.spacing));
        }

    }
}
