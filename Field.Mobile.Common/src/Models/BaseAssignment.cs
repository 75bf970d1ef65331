/*
 * A minimal assignment record made of a GUID identifier and a short type code.
 */
using System;

namespace Field.Mobile.Common.Models
{
    public class BaseAssignment
    {
        public Guid Id { get; set; }

        public short Type { get; set; }
    }
}
