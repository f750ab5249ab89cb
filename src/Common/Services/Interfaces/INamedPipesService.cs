using System;
using HostPreview.Common.Types.Interfaces;

namespace HostPreview.Common.Services.Interfaces
{
    /// <summary>
    /// The link to the printer driver: messages are told apart by their id.
    /// </summary>
    public interface INamedPipesService<T>
    {
        void RegisterCallBack(int messageId, Action<INamedPipeMessage<T>> callback);

        /// <summary>
        /// The after-action runs once the callback has returned.
        /// </summary>
        void RegisterCallBack(int messageId, Action<INamedPipeMessage<T>> callback, Action afterCallback);

        void SendMessage(int messageId, object content);
    }
}
