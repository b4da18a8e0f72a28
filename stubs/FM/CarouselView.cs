// Stand-in for the carousel add-on's CarouselView (outside code that no registry serves): its items are
// the active children of Content; a swipe is the host calling SelectIndex.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace FM
{
    public class CarouselView : MonoBehaviour
    {
        public Transform Content;
        public UnityEvent OnSelectionChanged = new UnityEvent();
        public int selectedIndex;
        public GameObject selectedItem;

        /// <summary>
        /// Clamps index to the items; selectedItem is null when there is none.
        /// </summary>
        public void SelectIndex(int index, bool animate)
        {
            List<GameObject> items = new List<GameObject>();
            for (int i = 0; i < Content.childCount; i++)
                if (Content.GetChild(i).gameObject.activeSelf)
                    items.Add(Content.GetChild(i).gameObject);
            selectedIndex = Mathf.Clamp(index, 0, items.Count - 1 < 0 ? 0 : items.Count - 1);
            selectedItem = items.Count > 0 ? items[selectedIndex] : null;
            OnSelectionChanged.Invoke();
        }
    }
}
