/*
 * Carries a list of Guids. A List keeps the order it is given and allows duplicates.
 */
using System;
using System.Collections.Generic;

namespace Field.DTOs.ChangeManagement
{
    public class PCOOrderItems
    {
        public List<Guid> Ids { get; set; }
    }
}
