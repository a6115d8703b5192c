// Stand-in for SQL Server: listens on 127.0.0.1 and speaks the part of TDS 7.4 that
// System.Data.SqlClient uses (pre-login without encryption, login, SQL batches, RPC calls,
// transaction requests), handing every statement to SQLite through Engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    public sealed class TdsServer : IDisposable
    {
        private readonly TcpListener listener;
        private readonly string dataDirectory;
        private volatile bool stopped;

        public TdsServer(int port, string dataDirectory)
        {
            this.dataDirectory = Path.GetFullPath(dataDirectory);
            Directory.CreateDirectory(this.dataDirectory);
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        /// <summary>The port it listens on (the free one chosen when started with port 0).</summary>
        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public void Start()
        {
            listener.Start();
            new Thread(AcceptLoop) { IsBackground = true, Name = "tds-accept" }.Start();
        }

        private void AcceptLoop()
        {
            while (!stopped)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { if (stopped) return; continue; }
                var session = new TdsSession(client, dataDirectory);
                new Thread(session.Run) { IsBackground = true, Name = "tds-session" }.Start();
            }
        }

        public void Dispose()
        {
            stopped = true;
            listener.Stop();
        }
    }

    internal sealed class TdsSession
    {
        private const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
        private readonly TcpClient client;
        private readonly Stream stream;
        private readonly Engine engine;
        private int packetSize = 4096;
        private long transactionId;

        public TdsSession(TcpClient client, string dataDirectory)
        {
            this.client = client;
            stream = client.GetStream();
            engine = new Engine(dataDirectory);
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte type, status;
                    var message = ReadMessage(out type, out status);
                    if (message == null) break;
                    if ((status & 0x08) != 0 || (status & 0x10) != 0) engine.ResetConnection();
                    switch (type)
                    {
                        case 18: Send(PreLoginReply(PreLoginMars(message))); break;
                        case 16: Login(message); break;
                        case 1: Batch(message); break;
                        case 3: Rpc(message); break;
                        case 14: TransactionRequest(message); break;
                        case 6: { var w = new TokenWriter(); w.Done(Done, 0x20, 0, 0); Send(w); break; }
                        default: { var w = new TokenWriter(); w.Error(0, "Unsupported TDS message type " + type); w.Done(Done, 2, 0, 0); Send(w); break; }
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                engine.Dispose();
                client.Close();
            }
        }

        // With MARS the client wraps every TDS packet in an SMP header (0x53...) naming its session;
        // each session gathers its own message and gets its answers back under its own id.
        private sealed class SmpSession
        {
            public MemoryStream Message = new MemoryStream();
            public uint Sent, Received;
        }

        private readonly Dictionary<ushort, SmpSession> smpSessions = new Dictionary<ushort, SmpSession>();
        private SmpSession smp;
        private ushort smpId;

        private byte[] ReadMessage(out byte type, out byte status)
        {
            var body = new MemoryStream();
            type = 0; status = 0;
            var header = new byte[8];
            while (true)
            {
                if (!ReadExactly(header, 1)) return null;
                if (header[0] == 0x53)
                {
                    var message = ReadSmp(out type, out status);
                    if (message != null) return message;
                    continue;
                }
                if (!ReadExactly(header, 7, 1)) return null;
                smp = null;
                type = header[0];
                status = header[1];
                int length = (header[2] << 8) | header[3];
                var part = new byte[length - 8];
                if (!ReadExactly(part, part.Length)) return null;
                body.Write(part, 0, part.Length);
                if ((status & 0x01) != 0) return body.ToArray();
            }
        }

        /// <summary>One SMP packet (its first byte read); the message when it completes one, else null.</summary>
        private byte[] ReadSmp(out byte type, out byte status)
        {
            type = 0; status = 0;
            var h = new byte[16];
            h[0] = 0x53;
            if (!ReadExactly(h, 15, 1)) throw new IOException("connection closed");
            byte flags = h[1];
            ushort id = BitConverter.ToUInt16(h, 2);
            int length = BitConverter.ToInt32(h, 4);
            var payload = new byte[length - 16];
            if (!ReadExactly(payload, payload.Length)) throw new IOException("connection closed");
            SmpSession session;
            if (!smpSessions.TryGetValue(id, out session)) smpSessions[id] = session = new SmpSession();
            if ((flags & 0x04) != 0) { smpSessions.Remove(id); return null; }
            if ((flags & 0x08) == 0) return null;
            session.Received = BitConverter.ToUInt32(h, 8);
            SendSmp(id, session, 0x02, new byte[0]);
            session.Message.Write(payload, 8, payload.Length - 8);
            if ((payload[1] & 0x01) == 0) return null;
            type = payload[0];
            status = payload[1];
            var message = session.Message.ToArray();
            session.Message = new MemoryStream();
            smp = session;
            smpId = id;
            return message;
        }

        private void SendSmp(ushort id, SmpSession session, byte flags, byte[] packet)
        {
            var h = new byte[16 + packet.Length];
            h[0] = 0x53;
            h[1] = flags;
            BitConverter.GetBytes(id).CopyTo(h, 2);
            BitConverter.GetBytes(h.Length).CopyTo(h, 4);
            if (flags == 0x08) session.Sent++;
            BitConverter.GetBytes(session.Sent).CopyTo(h, 8);
            BitConverter.GetBytes(session.Received + 4).CopyTo(h, 12);
            packet.CopyTo(h, 16);
            stream.Write(h, 0, h.Length);
        }

        private bool ReadExactly(byte[] buffer, int count, int offset = 0)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, offset + read, count - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        private void Send(TokenWriter tokens)
        {
            var payload = tokens.ToArray();
            int chunk = packetSize - 8 - (smp != null ? 16 : 0), offset = 0;
            byte packetId = 1;
            do
            {
                int n = Math.Min(chunk, payload.Length - offset);
                bool last = offset + n >= payload.Length;
                var packet = new byte[n + 8];
                packet[0] = 4;
                packet[1] = (byte)(last ? 1 : 0);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[6] = packetId++;
                Buffer.BlockCopy(payload, offset, packet, 8, n);
                if (smp != null) SendSmp(smpId, smp, 0x08, packet);
                else stream.Write(packet, 0, packet.Length);
                offset += n;
            } while (offset < payload.Length);
            stream.Flush();
        }

        /// <summary>The MARS option of the client's pre-login (1 when it asks for MARS).</summary>
        private static byte PreLoginMars(byte[] m)
        {
            for (int i = 0; i + 4 < m.Length && m[i] != 0xFF; i += 5)
                if (m[i] == 4 && ((m[i + 1] << 8) | m[i + 2]) < m.Length) return m[(m[i + 1] << 8) | m[i + 2]];
            return 0;
        }

        private static TokenWriter PreLoginReply(byte mars)
        {
            // Options: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS; then their data.
            var options = new[] { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { mars } };
            var w = new TokenWriter();
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                w.Byte((byte)i);
                w.UShortBE(offset);
                w.UShortBE(options[i].Length);
                offset += options[i].Length;
            }
            w.Byte(0xFF);
            foreach (var o in options) w.Bytes(o);
            return w;
        }

        private static string LoginString(byte[] m, int at)
        {
            int offset = BitConverter.ToUInt16(m, at), length = BitConverter.ToUInt16(m, at + 2);
            return Encoding.Unicode.GetString(m, offset, length * 2);
        }

        private void Login(byte[] m)
        {
            int requested = BitConverter.ToInt32(m, 8);
            if (requested >= 512 && requested <= 32767) packetSize = requested;
            string database = LoginString(m, 68);
            var w = new TokenWriter();
            try
            {
                engine.Use(string.IsNullOrEmpty(database) ? "master" : database);
            }
            catch (Exception ex)
            {
                w.Error(4060, "Cannot open database \"" + database + "\" requested by the login. " + ex.Message, 11);
                w.Done(Done, 2, 0, 0);
                Send(w);
                return;
            }
            w.EnvChange(1, engine.Database, "master");
            w.EnvChangeBytes(7, TdsType.Collation, new byte[0]);
            w.EnvChange(4, packetSize.ToString(), "4096");
            var ack = new TokenWriter();
            ack.Byte(1);
            ack.Bytes(new byte[] { 0x74, 0, 0, 4 });
            ack.BVarChar("SQL Server stand-in");
            ack.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
            w.Byte(0xAD);
            w.UShort(ack.Length);
            w.Bytes(ack.ToArray());
            w.Done(Done, 0, 0, 0);
            Send(w);
        }

        private static int SkipAllHeaders(byte[] m)
        {
            return m.Length >= 4 ? BitConverter.ToInt32(m, 0) : 0;
        }

        private void Batch(byte[] m)
        {
            int start = SkipAllHeaders(m);
            string sql = Encoding.Unicode.GetString(m, start, m.Length - start);
            var results = new List<object>();
            var w = new TokenWriter();
            try
            {
                engine.ExecuteBatch(sql, results);
                WriteResults(w, results, Done);
                w.Done(Done, 0, 0, 0);
            }
            catch (Exception ex)
            {
                WriteResults(w, results, Done);
                w.Error(ErrorNumber(ex), ErrorText(ex));
                w.Done(Done, 2, 0, 0);
            }
            Send(w);
        }

        private void Rpc(byte[] m)
        {
            var r = new BinaryReader(new MemoryStream(m));
            r.BaseStream.Position = SkipAllHeaders(m);
            var w = new TokenWriter();
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                string name = null;
                int nameLength = r.ReadUInt16();
                int procId = 0;
                if (nameLength == 0xFFFF) procId = r.ReadUInt16();
                else name = Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2));
                r.ReadUInt16(); // option flags
                var parameters = new List<RpcParameter>();
                while (r.BaseStream.Position < r.BaseStream.Length)
                {
                    if (r.BaseStream.Position < r.BaseStream.Length && (m[r.BaseStream.Position] == 0xFF || m[r.BaseStream.Position] == 0x80)) { r.ReadByte(); break; }
                    var p = new RpcParameter();
                    p.Name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                    p.Output = (r.ReadByte() & 0x01) != 0;
                    p.Type = TdsType.Read(r);
                    p.Value = p.Type.ReadValue(r);
                    parameters.Add(p);
                }
                var results = new List<object>();
                try
                {
                    int status;
                    if (procId == 10 || string.Equals(name, "sp_executesql", StringComparison.OrdinalIgnoreCase))
                        status = engine.ExecuteSql(Convert.ToString(parameters[0].Value), parameters.GetRange(Math.Min(2, parameters.Count), Math.Max(0, parameters.Count - 2)), results);
                    else if (name != null)
                        status = engine.ExecuteProcedure(name, parameters, results);
                    else
                        throw new TsqlException("Unsupported system procedure id " + procId);
                    WriteResults(w, results, DoneInProc);
                    w.ReturnStatus(status);
                    for (int i = 0; i < parameters.Count; i++)
                        if (parameters[i].Output) w.ReturnValue(i, parameters[i]);
                    w.Done(DoneProc, 0, 0, 0);
                }
                catch (Exception ex)
                {
                    WriteResults(w, results, DoneInProc);
                    w.Error(ErrorNumber(ex), ErrorText(ex), 16, name);
                    w.Done(DoneProc, 2, 0, 0);
                }
            }
            Send(w);
        }

        private void TransactionRequest(byte[] m)
        {
            int at = SkipAllHeaders(m);
            int request = BitConverter.ToUInt16(m, at);
            var w = new TokenWriter();
            try
            {
                var descriptor = BitConverter.GetBytes(transactionId);
                switch (request)
                {
                    case 5:
                        engine.BeginTransaction();
                        descriptor = BitConverter.GetBytes(++transactionId);
                        w.EnvChangeBytes(8, descriptor, new byte[0]);
                        break;
                    case 7:
                        engine.CommitTransaction();
                        w.EnvChangeBytes(9, new byte[0], descriptor);
                        break;
                    case 8:
                        engine.RollbackTransaction();
                        w.EnvChangeBytes(10, new byte[0], descriptor);
                        break;
                    default:
                        throw new TsqlException("Unsupported transaction request " + request);
                }
                w.Done(Done, 0, 0, 0);
            }
            catch (Exception ex)
            {
                w.Error(ErrorNumber(ex), ErrorText(ex));
                w.Done(Done, 2, 0, 0);
            }
            Send(w);
        }

        private static int ErrorNumber(Exception ex)
        {
            var t = ex as TsqlException;
            return t != null ? t.Number : 50000;
        }

        private static string ErrorText(Exception ex)
        {
            return ex is TsqlException ? ex.Message : ex.GetType().Name + ": " + ex.Message;
        }

        private static void WriteResults(TokenWriter w, List<object> results, byte doneToken)
        {
            foreach (var item in results)
            {
                var set = item as ResultSet;
                if (set != null)
                {
                    w.ColumnMetadata(set);
                    foreach (var row in set.Rows) w.Row(set, row);
                    w.Done(doneToken, 0x11, 0xC1, set.Rows.Count);
                    continue;
                }
                var count = (RowCount)item;
                w.Done(doneToken, (ushort)(count.Reported ? 0x11 : 0x01), count.Command, count.Count);
            }
        }
    }

    internal sealed class RpcParameter
    {
        public string Name;
        public bool Output;
        public TdsType Type;
        public object Value;
    }

    internal sealed class TokenWriter
    {
        private readonly MemoryStream buffer = new MemoryStream();
        private readonly BinaryWriter w;

        public TokenWriter() { w = new BinaryWriter(buffer); }
        public int Length { get { w.Flush(); return (int)buffer.Length; } }
        public byte[] ToArray() { w.Flush(); return buffer.ToArray(); }
        public BinaryWriter Writer { get { return w; } }

        public void Byte(byte b) { w.Write(b); }
        public void Bytes(byte[] b) { w.Write(b); }
        public void UShort(int v) { w.Write((ushort)v); }
        public void UShortBE(int v) { w.Write((byte)(v >> 8)); w.Write((byte)v); }

        public void BVarChar(string s)
        {
            s = s ?? "";
            if (s.Length > 255) s = s.Substring(0, 255);
            w.Write((byte)s.Length);
            w.Write(Encoding.Unicode.GetBytes(s));
        }

        public void USVarChar(string s)
        {
            s = s ?? "";
            w.Write((ushort)s.Length);
            w.Write(Encoding.Unicode.GetBytes(s));
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            var body = new TokenWriter();
            body.Byte(type);
            body.BVarChar(newValue);
            body.BVarChar(oldValue);
            Byte(0xE3);
            UShort(body.Length);
            Bytes(body.ToArray());
        }

        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
        {
            Byte(0xE3);
            UShort(3 + newValue.Length + oldValue.Length);
            Byte(type);
            Byte((byte)newValue.Length);
            Bytes(newValue);
            Byte((byte)oldValue.Length);
            Bytes(oldValue);
        }

        public void Done(byte token, ushort status, ushort command, long count)
        {
            w.Write(token);
            w.Write(status);
            w.Write(command);
            w.Write(count);
        }

        public void Error(int number, string message, byte severity = 16, string procedure = null)
        {
            var body = new TokenWriter();
            body.Writer.Write(number);
            body.Byte(1);
            body.Byte(severity);
            body.USVarChar(message);
            body.BVarChar("127.0.0.1");
            body.BVarChar(procedure ?? "");
            body.Writer.Write(1);
            Byte(0xAA);
            UShort(body.Length);
            Bytes(body.ToArray());
        }

        public void ReturnStatus(int status)
        {
            Byte(0x79);
            w.Write(status);
        }

        public void ReturnValue(int ordinal, RpcParameter p)
        {
            Byte(0xAC);
            UShort(ordinal);
            BVarChar(p.Name);
            Byte(1);
            w.Write(0);
            UShort(0x0001);
            var type = p.Type.ForReturn();
            type.WriteInfo(w);
            type.WriteValue(w, p.Value);
        }

        public void ColumnMetadata(ResultSet set)
        {
            Byte(0x81);
            UShort(set.Names.Length);
            for (int i = 0; i < set.Names.Length; i++)
            {
                w.Write(0);
                UShort(0x0001);
                set.Types[i].WriteInfo(w);
                BVarChar(set.Names[i]);
            }
        }

        public void Row(ResultSet set, object[] row)
        {
            Byte(0xD1);
            for (int i = 0; i < row.Length; i++) set.Types[i].WriteValue(w, row[i]);
        }
    }
}
