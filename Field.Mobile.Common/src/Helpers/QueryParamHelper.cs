using System;
using System.Web;
using Field.Models.Enums;

namespace Field.Mobile.Common.Helpers
{
    /// <summary>
    /// Writes list filters as query parameter values for the paginated logs (issues, RFIs, submittals).
    /// </summary>
    public static class QueryParamHelper
    {
        /// <summary>
        /// The date filter as "type,from[,to]": the filter type's number, then the dates in
        /// round-trip format, URL-encoded.
        /// </summary>
        public static string DueDateFilter(DateFilterType filterType, DateTimeOffset fromDate, DateTimeOffset? toDate)
        {
            var value = $"{(int)filterType},{fromDate:o}" + (toDate.HasValue ? $",{toDate.Value:o}" : string.Empty);
            return HttpUtility.UrlEncode(value);
        }
    }
}
