/*
 * Extends the DralaRix logger interface with a log file path, plain message logging and a method
 * returning LogTimer.
 */
using Prism.Navigation;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface ILogger : DralaRix.Logging.Interfaces.ILogger
	{
		string LogFilePath { get; }
		void Log(string message);
		LogTimer LogTimer(string message);
	}
}
