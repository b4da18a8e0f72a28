// Stand-in for the I2 Localization add-on's LocalizationParamsManager (outside code that no registry
// serves): the values of the {[NAME]} parameters of the Localize on the same object.
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
    public class LocalizationParamsManager : MonoBehaviour, ILocalizationParamsManager
    {
        private Dictionary<string, string> parameters = new Dictionary<string, string>();

        public string GetParameterValue(string Param)
        {
            return parameters.TryGetValue(Param, out string value) ? value : null;
        }

        public void SetParameterValue(string ParamName, string ParamValue, bool localize = true)
        {
            parameters[ParamName] = ParamValue;
            Localize localizer = GetComponent<Localize>();
            if (localize && localizer != null)
                localizer.OnLocalize();
        }
    }
}
