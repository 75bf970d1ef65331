/*
 * Holds the string choices a client can filter schedule-of-values lines by: departments, tax codes
 * and units of measure.
 */
using System.Collections.Generic;

namespace Field.DTOs.ChangeManagement
{
    public class ContractSovViewFilterDataDto
    {
        public List<string> Departments { get; set; }
        public List<string> TaxCodes { get; set; }
        public List<string> UnitOfMeasures { get; set; }
    }
}
