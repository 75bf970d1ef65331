namespace Field.Mobile.Common.Models
{
    /// <summary>
    /// A row of the project contact list; HasBeenSelected marks a group already on the path of
    /// groups opened to reach this list.
    /// </summary>
    public class ProjectAssignment : Assignment
    {
        public bool HasBeenSelected { get; set; }
    }
}
