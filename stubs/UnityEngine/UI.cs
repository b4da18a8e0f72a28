// Stand-in for Unity's UI (UnityEngine.UI), which is not rebuilt here: the components that the project's
// scripts use. The renderer is not rebuilt either: the screen is text, printed as it changes.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// Prints "Name: text" when its text changes while it is shown.
    /// </summary>
    public class Text : Behaviour
    {
        private string shown = string.Empty;

        public string text
        {
            get { return shown; }
            set
            {
                if (shown == value)
                    return;
                shown = value;
                Show(value);
            }
        }
    }

    /// <summary>
    /// Prints "Name: [sprite name]" when its sprite changes while it is shown.
    /// </summary>
    public class Image : Behaviour
    {
        private Sprite shown;
        public Color color = Color.white;

        public Sprite sprite
        {
            get { return shown; }
            set
            {
                if (shown == value)
                    return;
                shown = value;
                Show("[" + (value == null ? string.Empty : value.name) + "]");
            }
        }
    }

    /// <summary>
    /// A change of text invokes onValueChanged, and is shown as a Text's is.
    /// </summary>
    public class InputField : Behaviour
    {
        private string shown = string.Empty;
        public UnityEvent<string> onValueChanged = new UnityEvent<string>();
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();
        public int selectionAnchorPosition;
        public int selectionFocusPosition;

        public bool isFocused
        {
            get { return false; }
        }

        public string text
        {
            get { return shown; }
            set
            {
                if (shown == value)
                    return;
                shown = value;
                Show(value);
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Behaviour
    {
        public float value;
        public float minValue;
        public float maxValue = 1;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
    }

    public class RectOffset
    {
        public int left, right;
    }

    public class HorizontalLayoutGroup : Behaviour
    {
        public RectOffset padding = new RectOffset();
        public float spacing;
    }

    public class ScrollRect : Behaviour
    {
        public float verticalNormalizedPosition;
    }
}
