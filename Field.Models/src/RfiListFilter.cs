/*
 * Holds the criteria for filtering a list of RFIs; the lists start empty, Impact starts at None,
 * and DueDate stays null until set.
 */
using System.Collections.Generic;
using Field.Models.Enums;

namespace Field.Models
{
    public class RfiListFilter
    {
        public List<WorkflowState> States { get; set; } = new List<WorkflowState>();
        public List<long> Types { get; set; } = new List<long>();
        public ImpactType Impact { get; set; } = ImpactType.None;
        public DateFilter DueDate { get; set; }
        public bool AssignedToOrganizationsOnly { get; set; }

        public List<int> Organizations = new List<int>();
    }
}
