/*
 * Writes text lines to a named pipe as a client. Connect opens the pipe and wraps it in an
 * auto-flushing writer, SendMeg writes one line per message, and Close releases both. Until
 * Connect succeeds, and again after Close, SendMeg drops every message without reporting it.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Security.Principal;

namespace Evmetor.Client.WinApps.POS.ProcessSocket
{
    public class NPClientStream
    {

        private NamedPipeClientStream _pipeClient;

        private StreamWriter _sw;

        public void Connect(string pipeName, string serverName = "localhost")
        {
            try
            {
                // Disposes any earlier connection first, so connecting again leaves no open handle
                // behind.
                Close();

                _pipeClient = new NamedPipeClientStream(serverName, pipeName, PipeDirection.InOut, PipeOptions.Asynchronous, TokenImpersonationLevel.None);
                // Waits up to 3000 ms for the server; a timeout throws and is handled by the catch
                // below.
                _pipeClient.Connect(3000);

                _sw = new System.IO.StreamWriter(_pipeClient);
                // AutoFlush sends each WriteLine to the server at once instead of leaving it in
                // the writer's buffer.
                _sw.AutoFlush = true;
            }
            catch (Exception ex)
            {
                // Clears any half-built writer or pipe before rethrowing, so the instance can be
                // connected again.
                Close();
                throw ex;
            }            
        }

        public void SendMeg(string meg)
        {
            // Null or empty messages are skipped.
            if(_sw != null && !string.IsNullOrEmpty(meg))
            {
                _sw.WriteLine(meg);
            }           
        }

        public void Close()
        {
            if (_sw != null)
            {
                _sw.Close();
                _sw.Dispose();
                _sw = null;
            }

            if (_pipeClient != null)
            {
                _pipeClient.Close();
                _pipeClient.Dispose();
                _pipeClient = null;
            }
        }
    }
}
