/*
 * Desktop dream panel without step panels, so Reset only restores the first background sprite. Its
 * setters parse typed text, fall back to 0 when parsing fails, and write dream, salary and savings
 * values onto the GUIMainController found by tag, which keeps the values. SetAsActivePanel
 * refreshes the dream image, and CloseAndOpenNextPanel plays the close animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class DreamPanelHandlerDesktop : MonoBehaviour, IDreamFunctions
{
    public GameObject ThisPanel;
    public Image BackGround;
    public Sprite[] BackgroundImages;
    public GameObject DreamImageIcon;
    private int currentStep = 0;

    public void Reset()
    {
        currentStep = 0;
        BackGround.sprite = BackgroundImages[0];

    }

    public void SetDreamPrice(float val)
    {
        GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().DreamValue = val;
    }

    public void SetDreamPrice(string val)
    {
        // The parse uses the current culture, so the decimal separator follows the device
        // settings; empty input gives 0.
        if (float.TryParse(val, out float v))
        {
            SetDreamPrice(v);
        }
        else
        {
            SetDreamPrice(0);
        }
    }

    public void SetSalaryPrice(int val)
    {
        GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().SalaryValue = val;
    }

    public void SetSalaryPrice(string val)
    {
        if (int.TryParse(val, out int v))
        {
            SetSalaryPrice(v);
        }
        else
        {
            SetSalaryPrice(0);
        }
    }

    public void SetSavingPrice(int val)
    {
        GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().SavingValue = val;
    }

    public void SetSavingPrice(string val)
    {
        if (int.TryParse(val, out int v))
        {
            SetSavingPrice(v);
        }
        else
        {
            SetSavingPrice(0);
        }
    }

    public void SetAsActivePanel()
    {
        DreamImageIcon.GetComponent<DreamImage>().Setup();
    }

    public void CloseAndOpenNextPanel()
    {
        this.GetComponent<Animator>().Play("CloseAnimation");
    }

}
