/*
 * Holds the cost type codes and unit names, as strings, that a client can filter cost budget lines
 * by.
 */
using System.Collections.Generic;

namespace Field.DTOs.ChangeManagement
{
    public class CostBudgetFilterDataDto
    {
        public List<string> CostTypeCodes { get; set; }
        public List<string> UnitOfMeasures { get; set; }
    }
}
