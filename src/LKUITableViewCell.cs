using UnityEngine;

/// <summary>
/// A row cell of an LKUITableView; its identifier (set in the cell's prefab) names its kind, by
/// which a data source takes an unused cell again.
/// </summary>
public class LKUITableViewCell : MonoBehaviour
{
    public string identifier = string.Empty;
}
