namespace HostPreview.AppServices.Log
{
    /// <summary>
    /// Writes the program's log.
    /// </summary>
    public interface ILoggerService
    {
        void Info(string message);

        void Warning(string message);

        void Error(string message);
    }
}
