/*
 * Runs a single-instance named pipe server that reads newline-terminated messages from one client
 * at a time and passes each one to MessageProcessAction on a pool thread. Open creates the server
 * and waits asynchronously for a connection. The connection callback loops on ReadLine until it
 * reads the line "0", then tears the pipe down. If the client disconnects or a read fails, the
 * catch disposes the pipe and calls Open again to wait for the next client. Close stops the server
 * by connecting to it as a client and sending "0".
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Security.Principal;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.ProcessSocket
{
    public class NPServerStream
    {
        /// <summary>
        /// Invoked on the callback thread for each non-empty line except "0"; when it is null,
        /// lines are read and discarded.
        /// </summary>
        public Action<string> MessageProcessAction;

        private string _pipeName;

        private NamedPipeServerStream _pipeServer;

        public void Open(string pipeName)
        {
            _pipeName = pipeName;
            // A maximum of 1 server instance allows only one pipe with this name at a time, so the
            // previous instance must be disposed before Open runs again.
            _pipeServer = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Message, PipeOptions.Asynchronous);
            ThreadPool.QueueUserWorkItem((o) =>
            {
                _pipeServer.BeginWaitForConnection((ar) =>
                {
                    var serverStream = (NamedPipeServerStream)ar.AsyncState;
                    serverStream.EndWaitForConnection(ar);

                    var sr = new StreamReader(serverStream);
                    try
                    {
                        while (true)
                        {
                            var meg = sr.ReadLine();
                            if (meg == null)
                            {
                                // End of stream means the client went away; throwing sends control
                                // to the catch, which starts listening again.
                                throw new IOException("Pipe client disconnected.");
                            }
                            if (!string.IsNullOrEmpty(meg))
                            {
                                // "0" is the stop line written by Close; breaking here shuts the
                                // pipe down without reopening it.
                                if (meg == "0")
                                {
                                    break;
                                }

                                if (MessageProcessAction != null)
                                {
                                    MessageProcessAction(meg);
                                }
                            }
                        }

                        serverStream.Disconnect();
                        serverStream.Dispose();

                        sr.Dispose();
                        if (_pipeServer.IsConnected)
                        {
                            _pipeServer.Disconnect();
                        }
                        _pipeServer.Dispose();
                    }
                    catch
                    {
                        sr.Dispose();
                        serverStream.Dispose();
                        // The instance was disposed just above, so the one-instance limit leaves
                        // room for the new server.
                        Open(_pipeName);
                    }
                }, _pipeServer);
            });
        }

        public void Close()
        {
            NamedPipeClientStream _pipeClient = null;
            StreamWriter _sw = null;
            try
            {
                _pipeClient = new NamedPipeClientStream("localhost", _pipeName, PipeDirection.InOut, PipeOptions.Asynchronous, TokenImpersonationLevel.None);
                _pipeClient.Connect(3000);

                 _sw = new System.IO.StreamWriter(_pipeClient);
                _sw.AutoFlush = true;
                _sw.WriteLine("0");
            }
            catch (Exception ex)
            {
                // If the stop line cannot be delivered, the server is disconnected and disposed
                // directly instead.
                _pipeServer.Disconnect();
                _pipeServer.Dispose();
            }
            finally
            {
                if (_sw != null)
                {
                    _sw.Dispose();
                }

                if (_pipeClient != null)
                {
                    _pipeClient.Dispose();
                }
            }
        }
    }
}
