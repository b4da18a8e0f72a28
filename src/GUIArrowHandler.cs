/*
 * Each frame compares the scroll view's selected index with the previous frame's and flips this
 * arrow 180 degrees on any change. Pressing scrolls forward from index 0 and back from any other
 * index.
 */
using UnityEngine;

public class GUIArrowHandler : MonoBehaviour {

    public MagneticScrollView.MagneticScrollRect MyScrollRect;

    private int currentIndex;
    private int oldIndex;

    // Update is called once per frame
    void Update () {
        currentIndex = MyScrollRect.CurrentSelectedIndex;
		if(currentIndex != oldIndex)
        {
            Change();
        }
        oldIndex = currentIndex;
	}

    public void OnPressed()
    {
        if (currentIndex == 0)
        {
            MyScrollRect.ScrollForward();
            
        }
        else
        {
            MyScrollRect.ScrollBack();
            
        }
    }

    void Change()
    {
        this.transform.Rotate(0, 0, 180);
    }
}
