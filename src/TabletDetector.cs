/*
 * Picks the startup scene by physical screen size. A screen whose diagonal reaches
 * MinimumTabletScreenSizeInches loads the tablet scene in landscape-left, and any other loads the
 * mobile scene in portrait.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TabletDetector : MonoBehaviour {

    public int MobileSceneIndex;
    public int TabletSceneIndex;

    public float MinimumTabletScreenSizeInches;

	void Start () {

        if (IsTablet())
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
            SceneManager.LoadScene(TabletSceneIndex);
        }
        else
        {
            Screen.orientation = ScreenOrientation.Portrait;
            SceneManager.LoadScene(MobileSceneIndex);
        }

    }

    private bool IsTablet()
    {
        float widthInches = Screen.width / Screen.dpi;
        float heightInches = Screen.height / Screen.dpi;

        // The diagonal is the hypotenuse of the width and height in inches. For example, 1536x2048
        // pixels at 320 dpi gives 4.8 by 6.4 inches, which is an 8 inch diagonal.
        float androidDiagonalScreenInches = Mathf.Sqrt(Mathf.Pow(widthInches, 2) + Mathf.Pow(heightInches, 2));
        if (androidDiagonalScreenInches >= MinimumTabletScreenSizeInches)
        {
            return true;
        }
        
        return false;
    }
}
