/*
 * Bundles filter criteria for a submittal list; only States starts as an empty list, the other
 * lists default to null.
 */
using System.Collections.Generic;
using Field.DTOs;

namespace Field.Models
{
    public class SubmittalListFilter
    {
        public DateFilter DueDate { get; set; }
        public List<long> Types { get; set; }
        public List<SubmittalState> States { get; set; } = new List<SubmittalState>();
        public List<int> Organizations { get; set; }
        public bool AssignedToOrganizationsOnly { get; set; }
    }
}
