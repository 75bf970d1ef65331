namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// The placeholder row that skeleton lists show while their records load; the same row as the
    /// work item list's skeleton.
    /// </summary>
    public class CellSkeleton : WorkItemCellSkeleton
    {
    }
}
