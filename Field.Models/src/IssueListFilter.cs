using System.Collections.Generic;
using Field.Models.Enums;

namespace Field.Models
{
    /// <summary>
    /// The filter of the issue list, saved with the list settings. The lists start empty, so a new
    /// filter can be read without null checks.
    /// </summary>
    public class IssueListFilter
    {
        public List<IssueState> States { get; set; } = new List<IssueState>();
        public List<long> Types { get; set; } = new List<long>();
        public ImpactType Impact { get; set; } = ImpactType.None;
        public DateFilter DueDate { get; set; }
        public bool AssignedToOrganizationsOnly { get; set; }
        public List<int> Organizations { get; set; } = new List<int>();
    }
}
