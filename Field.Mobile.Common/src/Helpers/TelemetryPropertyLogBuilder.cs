using System;
using System.Collections.Generic;
using Prism.Navigation;

namespace Field.Mobile.Common.Helpers
{
    /// <summary>
    /// Builds the property sets of the telemetry records, keyed by TelemetryProperties.
    /// </summary>
    public static class TelemetryPropertyLogBuilder
    {
        public static Dictionary<string, string> BuildRestErrorLog(string errorMessage)
        {
            return new Dictionary<string, string> { [TelemetryProperties.ErrorMessage] = errorMessage };
        }

        /// <summary>
        /// The page navigated to and the names of the parameters it was given.
        /// </summary>
        public static Dictionary<string, string> BuildNavigationLog(Type viewModelType, INavigationParameters parameters)
        {
            var properties = new Dictionary<string, string> { [TelemetryProperties.NavigatedToViewType] = viewModelType?.Name };
            if (parameters != null)
            {
                foreach (var parameter in parameters)
                {
                    properties[parameter.Key] = parameter.Value?.GetType().Name;
                }
            }
            return properties;
        }
    }
}
