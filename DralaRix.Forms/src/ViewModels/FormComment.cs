namespace DralaRix.Forms.ViewModels
{
    /// <summary>
    /// One comment row of a question's comment list, with its texts already formatted for display.
    /// </summary>
    public class FormComment
    {
        public string Id { get; set; }
        public string Value { get; set; }
        public string Time { get; set; }
        public string DayAndName { get; set; }
        public bool CanDelete { get; set; }
    }
}
