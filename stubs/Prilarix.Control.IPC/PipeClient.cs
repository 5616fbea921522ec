// Stand-in for Prilarix.Control.IPC.PipeClient (the local pipe client of the Prilarix controls
// library, by which one program asks a companion program on the same machine to act). Real work
// over a named pipe: each message is written as its type, its key and its bytes, each with its
// length in front.
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace Prilarix.Control.IPC
{
    public class PipeClient : IDisposable
    {
        private readonly string pipeName;

        private readonly bool autoReconnect;

        private readonly bool debug;

        private NamedPipeClientStream stream;

        public PipeClient(string pipeName, bool autoReconnect, bool debug)
        {
            this.pipeName = pipeName;
            this.autoReconnect = autoReconnect;
            this.debug = debug;
        }

        /// <summary>False when no program listens on the pipe within the time.</summary>
        public bool Connect(int timeout)
        {
            try
            {
                stream = new NamedPipeClientStream(".", pipeName, PipeDirection.Out);
                stream.Connect(timeout);
                return stream.IsConnected;
            }
            catch (TimeoutException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }

        public void SendMsg(EIpcMsgType type, byte[] data, string key)
        {
            if (stream == null || !stream.IsConnected)
            {
                throw new InvalidOperationException("pipe not connected");
            }
            byte[] keyBytes = Encoding.UTF8.GetBytes(key ?? "");
            var writer = new BinaryWriter(stream, Encoding.UTF8, leaveOpen: true);
            writer.Write((int)type);
            writer.Write(keyBytes.Length);
            writer.Write(keyBytes);
            writer.Write(data.Length);
            writer.Write(data);
            writer.Flush();
        }

        public void Dispose()
        {
            stream?.Dispose();
        }
    }
}
