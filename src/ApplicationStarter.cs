/*
 * Lays out the assigned scroll rect's elements once, on the first frame.
 */
using MagneticScrollView;
using UnityEngine;

public class ApplicationStarter : MonoBehaviour
{
    public MagneticScrollRect ScrollRect;

    private void Start()
    {
        ScrollRect.ArrangeElements(true);
    }
}
