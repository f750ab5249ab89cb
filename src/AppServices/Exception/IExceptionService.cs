namespace HostPreview.AppServices.Exception
{
    /// <summary>
    /// Logs an exception, then throws it.
    /// </summary>
    public interface IExceptionService
    {
        void TraceAndThrow(System.Exception exception, string message = null);
    }
}
