using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using HostPreview.AppServices;
using HostPreview.AppServices.Log;
using HostPreview.Common.Services.Interfaces;
using HostPreview.Common.Types;
using HostPreview.Common.Types.Interfaces;

namespace HostPreview.Common.Services
{
    /// <summary>
    /// Client of the driver's named pipe. A message is an Int32 id, an Int32 byte count, then the
    /// bytes. A callback gets a boxed IntPtr to an unmanaged copy of the bytes, freed after the
    /// callback returns; the callback's after-action runs then.
    /// </summary>
    public class NamedPipesService : INamedPipesService<object>
    {
        private readonly NamedPipeClientStream m_pipe;
        private readonly Dictionary<int, Tuple<Action<INamedPipeMessage<object>>, Action>> m_callbacks = new Dictionary<int, Tuple<Action<INamedPipeMessage<object>>, Action>>();
        private readonly object m_writeLock = new object();

        public NamedPipesService(string pipeName)
        {
            m_pipe = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut);
            m_pipe.Connect();
        }

        public void RegisterCallBack(int messageId, Action<INamedPipeMessage<object>> callback)
        {
            RegisterCallBack(messageId, callback, null);
        }

        public void RegisterCallBack(int messageId, Action<INamedPipeMessage<object>> callback, Action afterCallback)
        {
            lock (m_callbacks)
            {
                m_callbacks[messageId] = Tuple.Create(callback, afterCallback);
            }
        }

        /// <summary>
        /// A string goes as ANSI bytes, a structure as its fixed layout.
        /// </summary>
        public void SendMessage(int messageId, object content)
        {
            var text = content as string;
            var bytes = text != null ? Encoding.Default.GetBytes(text) : new byte[Marshal.SizeOf(content)];
            if (text == null)
            {
                var buffer = Marshal.AllocHGlobal(bytes.Length);
                try
                {
                    Marshal.StructureToPtr(content, buffer, false);
                    Marshal.Copy(buffer, bytes, 0, bytes.Length);
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }

            lock (m_writeLock)
            {
                var writer = new BinaryWriter(m_pipe);
                writer.Write(messageId);
                writer.Write(bytes.Length);
                writer.Write(bytes);
                writer.Flush();
            }
        }

        /// <summary>
        /// Reads the driver's messages on a background thread until the pipe closes. The start calls
        /// it once the window's view model has registered its callbacks.
        /// </summary>
        public void BeginReading()
        {
            new Thread(ReadMessages) { IsBackground = true }.Start();
        }

        private void ReadMessages()
        {
            var reader = new BinaryReader(m_pipe);
            try
            {
                while (true)
                {
                    var messageId = reader.ReadInt32();
                    Dispatch(messageId, reader.ReadBytes(reader.ReadInt32()));
                }
            }
            catch (EndOfStreamException)
            {
                ServiceLocator.Get<ILoggerService>().Info("The driver closed the pipe");
            }
        }

        private void Dispatch(int messageId, byte[] bytes)
        {
            Tuple<Action<INamedPipeMessage<object>>, Action> callbacks;
            lock (m_callbacks)
            {
                if (!m_callbacks.TryGetValue(messageId, out callbacks))
                {
                    ServiceLocator.Get<ILoggerService>().Warning("No callback for the driver's message " + messageId);
                    return;
                }
            }

            var payload = Marshal.AllocHGlobal(bytes.Length);
            try
            {
                Marshal.Copy(bytes, 0, payload, bytes.Length);
                callbacks.Item1(new NamedPipeMessage<object>(payload));
            }
            finally
            {
                Marshal.FreeHGlobal(payload);
            }
            callbacks.Item2?.Invoke();
        }
    }
}
