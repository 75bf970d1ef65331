using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace DralaRix.Telemetry
{
    /// <summary>
    /// Times the work done between <see cref="Telemetry.TrackTime"/> and Dispose, and records
    /// the time with its properties when disposed.
    /// </summary>
    public class TimeTracker : IDisposable
    {
        private readonly string _name;
        private readonly Stopwatch _stopwatch = Stopwatch.StartNew();
        private bool _disposed;

        /// <summary>
        /// Properties recorded with the time.
        /// </summary>
        public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();

        public TimeTracker(string name)
        {
            _name = name;
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            _stopwatch.Stop();
            Properties["ElapsedMilliseconds"] = _stopwatch.ElapsedMilliseconds.ToString();
            Telemetry.Write("Time", _name, Properties);
        }
    }
}
