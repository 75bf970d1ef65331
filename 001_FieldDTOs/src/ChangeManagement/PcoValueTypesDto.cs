using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement
{
    /// <summary>
    /// These wrappers let a partial update tell an omitted field apart from an explicit null. Value
    /// is a public field, and Newtonsoft.Json reads and writes public fields by default.
    /// </summary>
    public class StringValue
    {
        [MaxLength(int.MaxValue)]
        public string Value;
    }

    /// <summary>
    /// A null Value here requests that the reference be cleared, while a null wrapper leaves it
    /// alone.
    /// </summary>
    public class GuidValue
    {
        public Guid? Value;
    }

    public class DecimalValue
    {
        public decimal? Value;
    }

    public class DateValue
    {
        public DateTime? Value;
    }

    public class IntValue
    {
        public int? Value;
    }
}
