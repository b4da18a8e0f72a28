/*
 * Links a 0-to-1 slider with an integer input field bounded by MinValue and MaxValue. Moving the
 * slider writes a rounded, clamped value into the field on an exponential or linear curve, and
 * typed text is pulled back into range. On the first frame the field gains focus, its text is
 * emptied so typing starts fresh.
 */
using UnityEngine;
using UnityEngine.UI;


public class InputFieldWithSlider : MonoBehaviour {

    public Slider MySlider;
    public int MaxValue;
    public int MinValue;
    public bool ExponentialCurve = true;

    public InputField myField;
    private bool isCurrentlyFocused;

    private bool isManualUpdated;
    private GUIMainController myGUIController;
    private float expFactor;

    private float oldValue;


    private void Awake()
    {
        myGUIController = GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIMainController>();
    }

    private void OnEnable()
    {
        MySlider.minValue = 0;
        MySlider.maxValue =1;
        // Because exp(val × ln MaxValue) equals MaxValue^val, MaxValue 10000 at slider 0.5 gives
        // 100; MaxValue must be positive for the logarithm.
        expFactor = Mathf.Log(MaxValue);

    }

    private void Update()
    {
        if (myField.isFocused)
        {
            if (!isCurrentlyFocused)
            {
                isCurrentlyFocused = true;
                myField.selectionAnchorPosition = 0;
                myField.selectionFocusPosition = myField.text.Length;
                myField.text = string.Empty;

            }
        }
        else
        {
            isCurrentlyFocused = false;
        }
    }
    


    public void SliderValueUpdate(float val)
    {
        // On the exponential curve 0 gives 1 and 1 gives MaxValue; otherwise the value is linear.
        float result;
        if (ExponentialCurve)
            result = Mathf.Exp(val * expFactor);
        else
            result = val * MaxValue;

        // When MinValue is larger than 1, clamping lifts the exponential curve's minimum of 1 up
        // to MinValue.
        myField.text = Mathf.Clamp(Mathf.RoundToInt(result), MinValue, MaxValue).ToString();
    }


    public void InputFieldValueUpdate(string val)
    {
        val.Replace('.', '\0');
        val.Replace(',', '\0');
        isManualUpdated = true;
        // In-range values stay, out-of-range ones become the nearer limit, and non-integers
        // become MinValue.
        if(int.TryParse(val,out int result))
        {
            // With MinValue 1 and MaxValue 100, "150" becomes "100", "0" becomes "1" and "12.5"
            // becomes "1".
            if (result <= MaxValue)
                if (result >= MinValue)

                { }
                else
                {
                    myField.text = MinValue.ToString();
                }
            else
            {
                myField.text = MaxValue.ToString();
            }
        }
        else
            myField.text = MinValue.ToString();
    }

}
