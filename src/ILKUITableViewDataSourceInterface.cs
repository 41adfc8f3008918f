/// <summary>
/// What an LKUITableView asks its data source: the number of rows and the cell of each row.
/// </summary>
public interface ILKUITableViewDataSourceInterface
{
    LKUITableViewCell TableViewCellAtIndexPath(LKUITableView tableView, int index);

    int NumberOfRowsForTableView(LKUITableView tableView);
}
