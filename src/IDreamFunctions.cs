/*
 * Declares one method that implementers use to become the active panel.
 */
using UnityEngine;
using UnityEngine.UI;

public interface IDreamFunctions
{
    void SetAsActivePanel();
}
