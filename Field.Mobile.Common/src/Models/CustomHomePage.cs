/*
 * Pairs project, enterprise and business unit identifiers with a value from the ModuleName enum.
 */
using Field.Mobile.Common.Enums;

namespace Field.Mobile.Common.Models
{
    public class CustomHomePage
    {
        public int ProjectId { get; set; }
        public int EnterpriseId { get; set; }
        public long BusinessUnitId { get; set; }
        public ModuleName Module { get; set; }
    }
}
