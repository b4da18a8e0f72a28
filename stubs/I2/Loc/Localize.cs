// Stand-in for the I2 Localization add-on's Localize component (outside code that no registry serves):
// writes its term's translation, with each {[NAME]} filled from the parameter managers on the same
// object, into the Text on the same object.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
    public class Localize : MonoBehaviour
    {
        internal static readonly List<Localize> Active = new List<Localize>();
        public string Term;

        private void OnEnable()
        {
            Active.Add(this);
            OnLocalize();
        }

        private void OnDisable()
        {
            Active.Remove(this);
        }

        public void SetTerm(string primary)
        {
            Term = primary;
            OnLocalize();
        }

        public void OnLocalize()
        {
            string translation = LocalizationManager.GetTranslation(Term);
            if (translation == null)
                return;
            ILocalizationParamsManager[] managers = GetComponents<ILocalizationParamsManager>();
            GetComponent<Text>().text = Regex.Replace(translation, @"\{\[(\w+)\]\}", match =>
            {
                foreach (ILocalizationParamsManager manager in managers)
                {
                    string value = manager.GetParameterValue(match.Groups[1].Value);
                    if (value != null)
                        return value;
                }
                return match.Value;
            });
        }
    }
}
