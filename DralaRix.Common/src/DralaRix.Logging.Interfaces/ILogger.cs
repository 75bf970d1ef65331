namespace DralaRix.Logging.Interfaces
{
    /// <summary>
    /// A sink for one line of text. The app's logger implements it, and Telemetry writes its
    /// records through it.
    /// </summary>
    public interface ILogger
    {
        void Log(string message);
    }
}
