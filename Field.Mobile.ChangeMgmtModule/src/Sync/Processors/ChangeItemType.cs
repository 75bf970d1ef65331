namespace Field.Mobile.ChangeMgmtModule.Sync.Processors
{
    /// <summary>
    /// Parts of one change order that are fetched on their own; the name is the path segment
    /// after the change order's id.
    /// </summary>
    internal enum ChangeItemType
    {
        Source,
        Comments
    }
}
