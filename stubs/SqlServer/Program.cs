// SQL Server stand-in (SQL Server does not run on these machines): listens on 127.0.0.1 at the port it
// is given and speaks only as much TDS 7.4 as the SqlClient of Mono needs for what this project sends
// (PRELOGIN without encryption, LOGIN7, SQL batches, RPC calls, result sets, row counts and errors).
// The statements run on SQLite (Engine.cs). Usage: SqlServerStandIn <port> [script.sql ...]
using System.Net;
using System.Net.Sockets;
using System.Text;
using SqlServerStandIn;

var engine = new Engine();
foreach (string script in args.Skip(1))
{
    engine.RunScript(File.ReadAllText(script));
}
var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{args[0]}");
while (true)
{
    TcpClient client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => new Session(engine, client.GetStream()).Serve().ContinueWith(_ => client.Dispose()));
}

internal class Session(Engine engine, NetworkStream stream)
{
    private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    private int packetSize = 4096;

    public async Task Serve()
    {
        while (true)
        {
            (byte type, byte[] payload) = await ReadMessage();
            if (payload == null) return;
            var w = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
            switch (type)
            {
                case 0x12: PreLogin(w); break;
                case 0x10: Login(w, payload); break;
                case 0x01: Batch(w, payload); break;
                case 0x03: Rpc(w, payload); break;
                // Any other message type, such as an attention, closes the session, whereas SQL
                // Server answers it.
                default: return;
            }
            await Send(((MemoryStream)w.BaseStream).ToArray());
        }
    }

    private async Task<(byte, byte[])> ReadMessage()
    {
        var message = new MemoryStream();
        var header = new byte[8];
        byte type = 0;
        while (true)
        {
            if (!await ReadExactly(header)) return (0, null);
            type = header[0];
            var body = new byte[(header[2] << 8 | header[3]) - 8];
            if (!await ReadExactly(body)) return (0, null);
            message.Write(body);
            if ((header[1] & 0x01) != 0) return (type, message.ToArray());
        }
    }

    private async Task<bool> ReadExactly(byte[] buffer)
    {
        try
        {
            await stream.ReadExactlyAsync(buffer);
            return true;
        }
        catch (Exception e) when (e is EndOfStreamException or IOException)
        {
            return false;
        }
    }

    private async Task Send(byte[] payload)
    {
        int chunk = packetSize - 8;
        byte packetId = 1;
        for (int offset = 0; offset < payload.Length || offset == 0; offset += chunk)
        {
            int length = Math.Min(chunk, payload.Length - offset);
            bool last = offset + length >= payload.Length;
            var packet = new byte[length + 8];
            packet[0] = 0x04;
            packet[1] = (byte)(last ? 0x01 : 0x00);
            packet[2] = (byte)((length + 8) >> 8);
            packet[3] = (byte)(length + 8);
            packet[5] = 51;
            packet[6] = packetId++;
            Array.Copy(payload, offset, packet, 8, length);
            await stream.WriteAsync(packet);
            if (last) break;
        }
    }

    private static void PreLogin(BinaryWriter w)
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS; then the terminator and the data.
        byte[][] options = { new byte[] { 11, 0, 0x08, 0x34, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
        int offset = options.Length * 5 + 1;
        for (int i = 0; i < options.Length; i++)
        {
            w.Write((byte)i);
            w.Write((byte)(offset >> 8));
            w.Write((byte)offset);
            w.Write((byte)0);
            w.Write((byte)options[i].Length);
            offset += options[i].Length;
        }
        w.Write((byte)0xFF);
        foreach (byte[] data in options) w.Write(data);
    }

    private void Login(BinaryWriter w, byte[] login)
    {
        // The user name and password in LOGIN7 are never checked, so every login succeeds, unlike
        // SQL Server, which rejects unknown logins.
        packetSize = Math.Clamp(BitConverter.ToInt32(login, 8), 512, 32767);
        string database = Encoding.Unicode.GetString(login, BitConverter.ToUInt16(login, 68), BitConverter.ToUInt16(login, 70) * 2);
        EnvChange(w, 1, Text(database.Length > 0 ? database : "master"), Text("master"));
        EnvChange(w, 7, Bytes(Collation), Bytes(new byte[0]));
        EnvChange(w, 4, Text(packetSize.ToString()), Text("4096"));
        var ack = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
        ack.Write((byte)1);
        ack.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        WriteBVarChar(ack, "Microsoft SQL Server");
        ack.Write(new byte[] { 11, 0, 0x08, 0x34 });
        Token(w, 0xAD, ack);
        Done(w, 0xFD, 0, 0, 0);
    }

    private void Batch(BinaryWriter w, byte[] payload)
    {
        int headers = BitConverter.ToInt32(payload, 0);
        string sql = Encoding.Unicode.GetString(payload, headers, payload.Length - headers);
        try
        {
            List<StatementResult> results;
            lock (engine) results = engine.ExecuteBatch(sql);
            WriteResults(w, results, 0xFD);
            Done(w, 0xFD, 0, 0, 0);
        }
        catch (Exception e)
        {
            Error(w, e);
            Done(w, 0xFD, 0x02, 0, 0);
        }
    }

    private void Rpc(BinaryWriter w, byte[] payload)
    {
        int pos = BitConverter.ToInt32(payload, 0);
        try
        {
            int nameLength = BitConverter.ToUInt16(payload, pos);
            // An RPC sent by well-known procedure id, such as sp_executesql, fails here, whereas
            // SQL Server accepts it.
            if (nameLength == 0xFFFF) throw new NotSupportedException("RPC by procedure id is not supported.");
            string name = Encoding.Unicode.GetString(payload, pos + 2, nameLength * 2);
            pos += 2 + nameLength * 2 + 2;
            var arguments = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            while (pos < payload.Length && payload[pos] != 0x80 && payload[pos] != 0xFF)
            {
                int parameterLength = payload[pos++];
                string parameter = Encoding.Unicode.GetString(payload, pos, parameterLength * 2);
                pos += parameterLength * 2 + 1;
                arguments[parameter.TrimStart('@')] = ReadValue(payload, ref pos);
            }
            List<StatementResult> results;
            lock (engine) results = engine.ExecuteProcedure(name, arguments);
            WriteResults(w, results, 0xFF);
            w.Write((byte)0x79);
            w.Write(0);
            Done(w, 0xFE, 0, 0, 0);
        }
        catch (Exception e)
        {
            Error(w, e);
            Done(w, 0xFE, 0x02, 0, 0);
        }
    }

    private static object ReadValue(byte[] p, ref int pos)
    {
        byte type = p[pos++];
        switch (type)
        {
            case 0x26: // INTN
            {
                pos++;
                int length = p[pos++];
                int at = pos;
                pos += length;
                if (length == 0) return null;
                return length switch { 1 => p[at], 2 => BitConverter.ToInt16(p, at), 4 => BitConverter.ToInt32(p, at), _ => BitConverter.ToInt64(p, at) };
            }
            case 0xE7: // NVARCHAR
            case 0xEF: // NCHAR
            case 0xA7: // BIGVARCHAR
            case 0xAF: // BIGCHAR
            {
                bool unicode = type == 0xE7 || type == 0xEF;
                pos += 2 + 5;
                int length = BitConverter.ToUInt16(p, pos);
                pos += 2;
                if (length == 0xFFFF) return null;
                pos += length;
                return (unicode ? Encoding.Unicode : Encoding.Latin1).GetString(p, pos - length, length);
            }
            default:
                // Only integer and character parameters are read. Any other type, such as datetime
                // or decimal, fails the call, though SQL Server accepts it.
                throw new NotSupportedException($"Parameter type 0x{type:X2} is not supported.");
        }
    }

    private static void WriteResults(BinaryWriter w, List<StatementResult> results, byte doneToken)
    {
        foreach (StatementResult result in results)
        {
            if (result.Rows != null)
            {
                ColumnMetadata(w, result.Rows);
                foreach (object[] row in result.Rows.Rows) Row(w, result.Rows.Types, row);
                Done(w, doneToken, 0x01 | 0x10, 0xC1, result.Rows.Rows.Count);
            }
            else if (result.Count >= 0)
            {
                Done(w, doneToken, 0x01 | 0x10, 0, result.Count);
            }
        }
    }

    private static void ColumnMetadata(BinaryWriter w, ResultSet result)
    {
        w.Write((byte)0x81);
        w.Write((ushort)result.Names.Count);
        for (int i = 0; i < result.Names.Count; i++)
        {
            w.Write(0u);
            w.Write((ushort)0x0001);
            switch (result.Types[i])
            {
                case ColumnType.Int: w.Write((byte)0x26); w.Write((byte)4); break;
                case ColumnType.SmallInt: w.Write((byte)0x26); w.Write((byte)2); break;
                case ColumnType.BigInt: w.Write((byte)0x26); w.Write((byte)8); break;
                default: w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(Collation); break;
            }
            WriteBVarChar(w, result.Names[i]);
        }
    }

    private static void Row(BinaryWriter w, List<ColumnType> types, object[] row)
    {
        w.Write((byte)0xD1);
        for (int i = 0; i < row.Length; i++)
        {
            object value = row[i] is DBNull ? null : row[i];
            switch (types[i])
            {
                case ColumnType.NVarChar:
                    if (value == null) { w.Write((ushort)0xFFFF); break; }
                    string text = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                    // Text is cut to 4000 characters, whereas SQL Server returns the full value.
                    byte[] bytes = Encoding.Unicode.GetBytes(text.Length > 4000 ? text[..4000] : text);
                    w.Write((ushort)bytes.Length);
                    w.Write(bytes);
                    break;
                default:
                    int size = types[i] == ColumnType.SmallInt ? 2 : types[i] == ColumnType.Int ? 4 : 8;
                    w.Write((byte)(value == null ? 0 : size));
                    if (value == null) break;
                    long number = Convert.ToInt64(value);
                    if (size == 2) w.Write((short)number);
                    else if (size == 4) w.Write((int)number);
                    else w.Write(number);
                    break;
            }
        }
    }

    private static void Done(BinaryWriter w, byte token, ushort status, ushort command, long count)
    {
        w.Write(token);
        w.Write(status);
        w.Write(command);
        w.Write(count);
    }

    private static void Error(BinaryWriter w, Exception e)
    {
        var error = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
        error.Write(e is SqlServerStandIn.SqlException s ? s.Number : 50000);
        error.Write((byte)1);
        error.Write((byte)16);
        error.Write((ushort)e.Message.Length);
        error.Write(Encoding.Unicode.GetBytes(e.Message));
        WriteBVarChar(error, "SqlServerStandIn");
        WriteBVarChar(error, "");
        error.Write(1);
        Token(w, 0xAA, error);
    }

    private static void EnvChange(BinaryWriter w, byte type, byte[] newValue, byte[] oldValue)
    {
        var change = new BinaryWriter(new MemoryStream());
        change.Write(type);
        change.Write(newValue);
        change.Write(oldValue);
        Token(w, 0xE3, change);
    }

    private static void Token(BinaryWriter w, byte token, BinaryWriter body)
    {
        byte[] data = ((MemoryStream)body.BaseStream).ToArray();
        w.Write(token);
        w.Write((ushort)data.Length);
        w.Write(data);
    }

    private static byte[] Text(string value) => new[] { (byte)value.Length }.Concat(Encoding.Unicode.GetBytes(value)).ToArray();

    private static byte[] Bytes(byte[] value) => new[] { (byte)value.Length }.Concat(value).ToArray();

    private static void WriteBVarChar(BinaryWriter w, string value) => w.Write(Text(value));
}
