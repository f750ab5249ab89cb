using HostPreview.AppServices.Log;

namespace HostPreview.AppServices.Exception
{
    /// <summary>
    /// Logs the exception it is given as an error, then throws it.
    /// </summary>
    public class ExceptionService : IExceptionService
    {
        public void TraceAndThrow(System.Exception exception, string message = null)
        {
            ServiceLocator.Get<ILoggerService>().Error((message ?? string.Empty) + exception);
            throw exception;
        }
    }
}
