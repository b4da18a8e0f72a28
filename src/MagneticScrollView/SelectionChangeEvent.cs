namespace MagneticScrollView
{
    using UnityEngine;
    using UnityEngine.Events;
    
    /// <summary>
    /// This class is necessary to obtain serialization of the on value change
    /// </summary>
    [System.Serializable]
    public class SelectionChangeEvent : UnityEvent<GameObject>
    {

    }
}
