/*
 * Cycles the localization language every three seconds, starting three seconds after Start, with
 * each call rescheduling itself through Invoke.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using I2.Loc;

namespace I2.Loc
{ 
	public class ToggleLanguage : MonoBehaviour
	{
    // Use this for initialization
    void Start()
    {
      Invoke("test", 3);
    }
    private void test()
    {
      var languages = LocalizationManager.GetAllLanguages(true);
      // An unknown current language falls back to the first one; otherwise the index wraps, e.g.
      // index 2 of 3 goes to 0.
      var index = languages.IndexOf(LocalizationManager.CurrentLanguage);
      if (index < 0)
        index = 0;
      else
        index = (index + 1) % languages.Count;
      LocalizationManager.CurrentLanguage = languages[index];
      Invoke("test", 3);
    }
	}

}
