/*
 * Drives a three-step dream setup panel. Reset shows the dream step, and GoToSalaryStep and
 * GoToSavingsStep reveal the salary and savings panels, with a private step counter that only
 * moves forward. The price setters turn typed text into numbers and write them onto the
 * GUIMainController found by the GUIController tag, so that controller holds the entered values
 * rather than this panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class DreamPanelHandler : MonoBehaviour, IDreamFunctions
{
    public GameObject NextPanel;
    public GameObject ThisPanel;
    public Image BackGround;
    public Sprite[] BackgroundImages;
    public GameObject SalaryPanel;
    public GameObject SavingsPanel;
    public GameObject MikaDream;
    public GameObject MikaSalary;
    public GameObject ConfirmButton;
    public GameObject ResetButton;
    public GameObject DreamImageIcon;
    /// <summary>
    /// Step 0 is the dream step, 1 is salary and 2 is savings; only Reset lowers it.
    /// </summary>
    private int currentStep = 0;

    public void Reset()
    {
        currentStep = 0;
        MikaDream.SetActive(true);
        MikaSalary.SetActive(false);
        SalaryPanel.SetActive(false);
        SavingsPanel.SetActive(false);
        ConfirmButton.SetActive(false);
        ResetButton.SetActive(false);
        // BackgroundImages needs at least two sprites: index 0 here and index 1 in GoToSalaryStep.
        BackGround.sprite = BackgroundImages[0];

    }

    public void SetDreamPrice(float val)
    {
        GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>().DreamValue = val;
    }

    public void SetDreamPrice(string val)
    {
       // Text that is not a number, such as an empty field, stores 0 instead.
       if(float.TryParse(val,out float v))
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

  

    public void GoToSalaryStep()
    {
        // Once this step is reached, repeat calls do nothing until Reset.
        if (currentStep >= 1) return;
        currentStep = 1;
        MikaDream.SetActive(false);
        MikaSalary.SetActive(true);
        SalaryPanel.SetActive(true);
        BackGround.sprite = BackgroundImages[1];
    }

    public void GoToSavingsStep()
    {
        // This can run from step 0 or 1, and it only turns off MikaSalary, so panels shown earlier
        // stay visible.
        if (currentStep >= 2) return;
        currentStep = 2;
        MikaSalary.SetActive(false);     
        SavingsPanel.SetActive(true);
        ConfirmButton.SetActive(true);
        ResetButton.SetActive(true);
    }
}
