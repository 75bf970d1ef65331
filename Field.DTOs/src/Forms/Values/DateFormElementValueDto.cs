/*
 * Holds a date element's value as a nullable DateTimeOffset.
 */
using System;

namespace Field.DTOs.Forms.Values
{
    public class DateFormElementValueDto
    {
        public DateTimeOffset? Date { get; set; }
    }
}
