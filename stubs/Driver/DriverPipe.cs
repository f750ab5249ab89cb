// Part of the printer driver stand-in: the driver's end (the server) of the named pipe. A message
// is an Int32 id, an Int32 byte count, then the bytes; structures go as their fixed layout.
using System;
using System.IO;
using System.IO.Pipes;
using System.Runtime.InteropServices;

namespace Driver
{
    public class DriverPipe : IDisposable
    {
        private readonly NamedPipeServerStream m_pipe;

        public DriverPipe(string pipeName)
        {
            m_pipe = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.None, 4096, 4096);
        }

        public void WaitForConnection()
        {
            m_pipe.WaitForConnection();
        }

        public void Send(int messageId, object structure)
        {
            var bytes = new byte[Marshal.SizeOf(structure)];
            var buffer = Marshal.AllocHGlobal(bytes.Length);
            Marshal.StructureToPtr(structure, buffer, false);
            Marshal.Copy(buffer, bytes, 0, bytes.Length);
            Marshal.FreeHGlobal(buffer);
            Send(messageId, bytes);
        }

        public void Send(int messageId, byte[] bytes)
        {
            var writer = new BinaryWriter(m_pipe);
            writer.Write(messageId);
            writer.Write(bytes.Length);
            writer.Write(bytes);
            writer.Flush();
        }

        /// <summary>
        /// False once the program has closed its end.
        /// </summary>
        public bool Receive(out int messageId, out byte[] bytes)
        {
            var reader = new BinaryReader(m_pipe);
            try
            {
                messageId = reader.ReadInt32();
                bytes = reader.ReadBytes(reader.ReadInt32());
                return true;
            }
            catch (EndOfStreamException)
            {
                messageId = 0;
                bytes = null;
                return false;
            }
        }

        public static T FromBytes<T>(byte[] bytes)
        {
            var handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                return (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
            }
            finally
            {
                handle.Free();
            }
        }

        public void Dispose()
        {
            m_pipe.Dispose();
        }
    }
}
