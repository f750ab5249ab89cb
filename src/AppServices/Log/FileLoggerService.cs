using System;
using System.IO;

namespace HostPreview.AppServices.Log
{
    /// <summary>
    /// Appends one line a message to the log file; the pipe's thread logs too, so writes are
    /// locked.
    /// </summary>
    public class FileLoggerService : ILoggerService
    {
        private readonly string m_path;
        private readonly object m_lock = new object();

        public FileLoggerService(string path)
        {
            m_path = path;
        }

        public void Info(string message) => Write("INFO", message);

        public void Warning(string message) => Write("WARNING", message);

        public void Error(string message) => Write("ERROR", message);

        private void Write(string level, string message)
        {
            lock (m_lock)
            {
                File.AppendAllText(m_path, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {level} {message}{Environment.NewLine}");
            }
        }
    }
}
