using System.Collections.Generic;
using DralaRix.Telemetry;
using Field.Models;

namespace Field.Mobile.Common.Extensions
{
    public static class ProjectExtensions
    {
        /// <summary>
        /// Sends a usage event for a module's list of a project, under the module's category,
        /// with the project's and enterprise's ids.
        /// </summary>
        public static void AddTelemetryEvent(this Project project, string category, string subject, string action)
        {
            var properties = new Dictionary<string, string>
            {
                { "Project", project.Id.ToString() },
                { "ProjectName", project.ProjectDescription ?? string.Empty },
                { "Enterprise", project.EnterpriseId.ToString() }
            };
            Telemetry.TrackEvent(category, subject, action, properties);
        }
    }
}
