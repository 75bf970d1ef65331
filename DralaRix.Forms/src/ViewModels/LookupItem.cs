namespace DralaRix.Forms.ViewModels
{
    /// <summary>
    /// One choice of a lookup list, as the dropdown, radio button and checkbox list questions show
    /// it; mapped to and from LookupListItemDto by name.
    /// </summary>
    public class LookupItem
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Active { get; set; }
    }
}
