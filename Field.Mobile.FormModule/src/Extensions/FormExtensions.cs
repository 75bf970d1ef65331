using System.Collections.Generic;
using Field.Models;
using DralaRix.Telemetry;

namespace Field.Mobile.FormModule.Extensions
{
    public static class FormExtensions
    {
        /// <summary>
        /// Accepts a null form: every property then becomes an empty string, so the event is still
        /// sent with the same keys.
        /// </summary>
        public static void AddTelemetryEvent(this Form form, string subject, string action)
        {
            var properties = new Dictionary<string, string>
            {
                { "ClientId", form?.ClientId.ToString() ?? string.Empty },
                { "ContextId", form?.ContextId.ToString() ?? string.Empty },
                { "TemplateId", form?.TemplateId.ToString() ?? string.Empty },
                { "TemplateName", form?.TemplateName ?? string.Empty },
                { "Project", form?.ProjectId.ToString() ?? string.Empty },
                { "BusinessUnit", form?.BusinessUnitId.ToString() ?? string.Empty },
                { "Enterprise", form?.EnterpriseId.ToString() ?? string.Empty }
            };

            Telemetry.TrackEvent("FormModule", subject, action, properties);
        }
    }
}
