/*
 * Measures the time since construction or the last Start and writes one message with the elapsed
 * milliseconds to the logger. It logs either on an explicit Log call, or on Dispose when Log was
 * not called since the last Start.
 */
using System;
using System.Diagnostics;
using Field.Mobile.Common.Services.Interfaces;

namespace Field.Mobile.Common.Services
{
	public class LogTimer : IDisposable
	{
		#region Private
		private readonly ILogger _logger;
		private readonly string _message;
		private readonly Stopwatch _stopwatch;
		/// <summary>
		/// Set by Log and cleared by Start, so Dispose does not log a second time.
		/// </summary>
		private bool logged = false;
		#endregion

		#region Constructor
		public LogTimer(ILogger logger, string message)
		{
			_logger = logger;
			_message = message;
			_stopwatch = new Stopwatch();
			Start();
		}
		#endregion

		#region Public
		public void Start()
		{
			_stopwatch.Reset();
			_stopwatch.Start();
			logged = false;
		}

		public void Log()
		{
			_stopwatch.Stop();
			_logger.Log($"{_message}, Execution Time:{_stopwatch.ElapsedMilliseconds} ms");
			logged = true;
		}

		public void Dispose()
		{
			if (!logged)
			{
				Log();
			}
		}
		#endregion
	}
}
