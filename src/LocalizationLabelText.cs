using UnityEngine;

/// <summary>
/// Marks a label whose text comes from the package's localized texts; a screen that sets the text
/// itself turns it off.
/// </summary>
public class LocalizationLabelText : MonoBehaviour
{
}
