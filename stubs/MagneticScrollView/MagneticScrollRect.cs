// Stand-in for the scroll add-on's MagneticScrollRect (outside code that no registry serves): its
// elements are its active children, one of them selected; a change of selection is printed and
// invokes onSelectionChange.
using System.Collections.Generic;
using UnityEngine;

namespace MagneticScrollView
{
    public class MagneticScrollRect : MonoBehaviour
    {
        public SelectionChangeEvent onSelectionChange = new SelectionChangeEvent();

        public int CurrentSelectedIndex { get; private set; }

        private List<Transform> Elements
        {
            get
            {
                List<Transform> elements = new List<Transform>();
                for (int i = 0; i < transform.childCount; i++)
                    if (transform.GetChild(i).gameObject.activeSelf)
                        elements.Add(transform.GetChild(i));
                return elements;
            }
        }

        public void ScrollForward()
        {
            Select(CurrentSelectedIndex + 1);
        }

        public void ScrollBack()
        {
            Select(CurrentSelectedIndex - 1);
        }

        /// <summary>
        /// Places the elements side by side, one rect width apart.
        /// </summary>
        public void ArrangeElements(bool resetPosition)
        {
            List<Transform> elements = Elements;
            for (int i = 0; i < elements.Count; i++)
                elements[i].localPosition = new Vector3(i * ((RectTransform)transform).rect.width, 0, 0);
        }

        private void Select(int index)
        {
            List<Transform> elements = Elements;
            if (index < 0 || index >= elements.Count || index == CurrentSelectedIndex)
                return;
            CurrentSelectedIndex = index;
            System.Console.WriteLine(gameObject.name + ": " + elements[index].gameObject.name);
            onSelectionChange.Invoke(elements[index].gameObject);
        }
    }
}
