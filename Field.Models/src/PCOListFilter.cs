/*
 * Carries list filter criteria. The Status and Types string lists start empty, so callers can add
 * to them without a null check, while the text fields and OriginationDate start null.
 */
using System.Collections.Generic;

namespace Field.Models
{
    public class PCOListFilter
    {
        public List<string> Status { get; set; } = new List<string>();
        public List<string> Types { get; set; } = new List<string>();
        public string Description { get; set; }
        public string Number { get; set; }
        public string Subject { get; set; }

        public DateFilter OriginationDate { get; set; }
    }
}
