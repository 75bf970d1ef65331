using System;
using System.Globalization;

namespace Field.Mobile.Common.Helpers
{
    public static class DateTimeOffsetHelper
    {
        /// <summary>
        /// Reads a date and time as an image's EXIF data writes it ("2024:05:17 14:03:09"), or in
        /// any form the current culture parses; false for null, empty or unreadable text.
        /// </summary>
        public static bool TryGetDateTime(string value, out DateTime dateTime)
        {
            if (DateTime.TryParseExact(value, "yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))
            {
                return true;
            }

            return DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out dateTime);
        }
    }
}
