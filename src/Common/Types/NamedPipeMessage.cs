/*
 * Wraps one received payload; Content is set in the constructor and cannot change.
 */
using HostPreview.Common.Types.Interfaces;

namespace HostPreview.Common.Types
{
    public class NamedPipeMessage<T> : INamedPipeMessage<T>
    {
        public NamedPipeMessage(T content)
        {
            Content = content;
        }

        public T Content { get; }
    }
}
