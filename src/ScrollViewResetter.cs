/*
 * Each time the object is enabled, scrolls its ScrollRect back to the top once the current frame
 * ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ScrollViewResetter : MonoBehaviour
{
    private void OnEnable()
    {
        StartCoroutine(WaitForEndOfFrame());
    }

    IEnumerator WaitForEndOfFrame()
    {
        yield return new WaitForEndOfFrame();
        // A vertical normalized position of 1 is the top of the content.
        this.GetComponent<ScrollRect>().verticalNormalizedPosition = 1;
    }
}
