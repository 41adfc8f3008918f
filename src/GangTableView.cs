using UnityEngine;

/// <summary>
/// A table view filled page by page: at the end of the scroll it asks its data source for the next
/// page, whose rows are then added below the place shown.
/// </summary>
public class GangTableView : LKUITableView
{
    public void UpdateTableViewAtCurrentIndex()
    {
        ShowRows();
    }

    protected override void OnScrollEnd()
    {
        ((Component)dataSource).SendMessage("ReqestNextPageData", SendMessageOptions.DontRequireReceiver);
    }
}
