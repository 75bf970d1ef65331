using System;

namespace DralaRix.Forms.ViewModels
{
    /// <summary>
    /// The user or distribution group a form is assigned to; AssignmentType holds the caller's
    /// enum as an int.
    /// </summary>
    public class FormAssignment
    {
        public Guid AssignmentId { get; set; }
        public int AssignmentType { get; set; }
        public string Name { get; set; }
    }
}
