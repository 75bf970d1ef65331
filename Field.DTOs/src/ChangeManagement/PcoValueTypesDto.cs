/*
 * Wrappers that each hold one nullable public Value field. The update DTOs use them to tell an
 * omitted field (null wrapper) from one set to null (wrapper with null Value). Each wrapper has a
 * parameterless constructor that leaves Value null and one that takes the value. Newtonsoft.Json
 * serializes public fields by default.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement
{
    public class StringValue
    {
        [MaxLength(int.MaxValue)]
        public string Value;

        public StringValue() { }

        public StringValue(string value) { Value = value; }
    }

    public class GuidValue
    {
        public Guid? Value;

        public GuidValue() { }

        public GuidValue(Guid? value) { Value = value; }
    }

    public class DecimalValue
    {
        public decimal? Value;

        public DecimalValue() { }

        public DecimalValue(decimal? value) { Value = value; }
    }

    public class DateValue
    {
        public DateTime? Value;

        public DateValue() { }

        public DateValue(DateTime? value) { Value = value; }
    }

    public class IntValue
    {
        public int? Value;

        public IntValue() { }

        public IntValue(int? value) { Value = value; }
    }
}
