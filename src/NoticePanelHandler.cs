/*
 * Shows a message with a number field that is emptied on enable. While numberMode is set (it
 * starts true), Close copies the field text into ResultSlot, which notifies its listeners, and
 * then plays the close animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoticePanelHandler : MonoBehaviour {

    public Text Message;
    public GameObject MyNumberInput;

    public ScriptableString ResultSlot;

    private bool textMode = false;
    private bool numberMode = true;

    private void OnEnable()
    {
        MyNumberInput.GetComponent<InputField>().text = string.Empty;
    }

    public void ChangeMessage(string text)
    {
        Message.text = text;
    }

    public void Close()
    {
        if (numberMode)
            ResultSlot.Value = MyNumberInput.GetComponent<InputField>().text;

        if (textMode)
        {

        }

        GetComponent<Animator>().Play("CloseAnimation");
    }
}
