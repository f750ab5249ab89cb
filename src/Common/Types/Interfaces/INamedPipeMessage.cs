namespace HostPreview.Common.Types.Interfaces
{
    /// <summary>
    /// A message received from the driver's pipe.
    /// </summary>
    public interface INamedPipeMessage<T>
    {
        /// <summary>
        /// The payload: a boxed IntPtr to an unmanaged copy of the message bytes.
        /// </summary>
        T Content { get; }
    }
}
