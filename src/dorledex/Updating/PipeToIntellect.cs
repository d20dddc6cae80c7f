/*
 * Talks to a local process over the named pipe "Intellect" with a line-based UTF-8 protocol. Open
 * wraps the connecting constructor and returns null on any failure, while IsAvailable probes the
 * pipe by opening and closing a connection. Send writes one command line and blocks until one
 * reply line arrives. Close must be called to release the pipe.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

using System.Xml.Serialization;

using Ionic.Zip;


namespace dorledex.Updating
{
    public class PipeToIntellect
    {
        const int TIMEOUT = 200;
        /// <summary>
        /// Connected by the constructor and kept for all Send calls until Close.
        /// </summary>
        NamedPipeClientStream pipeClient;

        protected PipeToIntellect()
        {
            pipeClient = new NamedPipeClientStream(".", "Intellect", PipeDirection.InOut);
            // Waits at most TIMEOUT milliseconds; a failure to connect throws, and Open turns that
            // into null.
            pipeClient.Connect(TIMEOUT);
        }

        /// <summary>
        /// Any exception from connecting, including a timeout, yields null, so callers check for
        /// null instead of catching.
        /// </summary>
        public static PipeToIntellect Open()
        {
            try
            {
                return new PipeToIntellect();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool IsAvailable
        {
            get
            {
                // Each read makes and drops a full connection, so it costs up to one connect
                // timeout.
                var pipe = Open();
                if (pipe == null) 
                    return false;
                pipe.Close();
                return true;
            }
        }

        public void Close()
        {
            pipeClient.Close();
            pipeClient.Dispose();
        }

        public bool IsOpen
        {
            get { return pipeClient.IsConnected; }
        }

        /// <summary>
        /// Send command (and receive reply). If the command is not
        /// terminated by '\n', terminate it first.
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public string Send(string cmd)
        {
            try
            {
                // The reply is read as one line, so every command must also end in a newline.
                if(!cmd.EndsWith("\n"))
                    cmd += '\n';

                byte[] cmd_bytes = Encoding.UTF8.GetBytes(cmd);

                pipeClient.Write(cmd_bytes, 0, cmd_bytes.Length);
                pipeClient.Flush();
                // Mono has no WaitForPipeDrain; the reply is awaited all the same
                try { pipeClient.WaitForPipeDrain(); } catch (PlatformNotSupportedException) { }

                // ReadLine blocks until the peer sends a line ending, and returns null if the pipe
                // ends with no data.
                StreamReader sr = new StreamReader(pipeClient, Encoding.UTF8);
                return sr.ReadLine();
            }
            catch (ObjectDisposedException)
            {
                return null;
            }
        }
    }
}
