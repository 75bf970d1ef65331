using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Globalization;

namespace Field.DTOs.ChangeManagement.JsonConverters
{
    /// <summary>
    /// Writes dates as calendar days only, with no time or offset. Reading is overridden and does
    /// not use the base ISO parsing.
    /// </summary>
    public class CustomDateTimeConverter : IsoDateTimeConverter
    {
        public CustomDateTimeConverter()
        {
            // Any time part is dropped on write, so a value holding a time loses that time in
            // JSON.
            DateTimeFormat = "yyyy-MM-dd";
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null, or a missing token value, gives null, which suits DateTime? targets.
            if (reader.Value == null) { return null; }
            // Parsed with the current culture, then converted to UTC. A value with no kind is
            // treated as UTC, so a day-only value keeps its calendar day.
            return DateTime.Parse(reader.Value.ToString(), null, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        }
    }
}
