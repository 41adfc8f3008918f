using UnityEngine;

/// <summary>
/// A button's pop-up list of choices; PuckerOff folds the list up.
/// </summary>
public class GangButtonPopList : MonoBehaviour
{
    public GameObject m_list;

    public void PuckerOff()
    {
        m_list.SetActiveRecursively(false);
    }
}
