using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DralaRix.Logging.Interfaces;

namespace DralaRix.Telemetry
{
    /// <summary>
    /// Records what the app does: events, page views, timings, metrics, log lines and
    /// exceptions. Each record is one line written through <see cref="Logger"/>, the app's logger,
    /// and carries the identifier and the additional properties set so far. Until a logger is set,
    /// records go to the debug output only.
    /// </summary>
    public static class Telemetry
    {
        private static readonly object PropertiesLock = new object();
        private static readonly Dictionary<string, string> AdditionalProperties = new Dictionary<string, string>();

        /// <summary>
        /// The app's logger, set once at start.
        /// </summary>
        public static ILogger Logger { get; set; }

        /// <summary>
        /// The user the records are about; null when nobody is signed in.
        /// </summary>
        public static string Identifier { get; private set; }

        public static void SetIdentifier(string identifier)
        {
            Identifier = identifier;
        }

        /// <summary>
        /// Adds a property to every later record. A null value removes the property.
        /// </summary>
        public static void AddAdditionalProperty(string key, string value)
        {
            lock (PropertiesLock)
            {
                if (value == null)
                {
                    AdditionalProperties.Remove(key);
                }
                else
                {
                    AdditionalProperties[key] = value;
                }
            }
        }

        public static void TrackEvent(string module, string subject, string action, Dictionary<string, string> properties = null)
        {
            Write("Event", $"{module}/{subject}/{action}", properties);
        }

        public static void TrackException(string name, Exception exception, Dictionary<string, string> properties = null)
        {
            Write("Exception", $"{name}: {exception}", properties);
        }

        public static void TrackLog(string message)
        {
            Write("Log", message, null);
        }

        public static void TrackPageView(string pageName, Dictionary<string, string> properties = null)
        {
            Write("PageView", pageName, properties);
        }

        public static void TrackMetric(string name, Dictionary<string, string> properties = null)
        {
            Write("Metric", name, properties);
        }

        /// <summary>
        /// Starts timing; the time is recorded when the returned tracker is disposed.
        /// </summary>
        public static TimeTracker TrackTime(string name)
        {
            return new TimeTracker(name);
        }

        internal static void Write(string kind, string text, IDictionary<string, string> properties)
        {
            var allProperties = new List<string>();
            if (properties != null)
            {
                allProperties.AddRange(properties.Select(p => $"{p.Key}={p.Value}"));
            }
            lock (PropertiesLock)
            {
                allProperties.AddRange(AdditionalProperties.Select(p => $"{p.Key}={p.Value}"));
            }
            if (Identifier != null)
            {
                allProperties.Add($"Identifier={Identifier}");
            }

            var record = allProperties.Count == 0
                ? $"[Telemetry] {kind} {text}"
                : $"[Telemetry] {kind} {text} {{{string.Join(", ", allProperties)}}}";

            var logger = Logger;
            if (logger != null)
            {
                logger.Log(record);
            }
            else
            {
                Debug.WriteLine(record);
            }
        }
    }
}
