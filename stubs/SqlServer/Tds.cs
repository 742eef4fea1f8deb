// Stands in for Microsoft SQL Server: the TDS 7.4 side of one client connection, as System.Data.SqlClient
// (Mono's copy of Microsoft's client) speaks it: PRELOGIN, LOGIN7, SQL batches, RPC sp_executesql,
// transaction-manager requests and attention. The SQL itself is handled in Sql.cs.
using System.Net.Sockets;
using System.Numerics;
using System.Text;

enum Kind { Int, BigInt, Bit, Float, Decimal, Date, DateTime, Text, Binary }

partial class Session
{
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
    static readonly DateTime Epoch1900 = new DateTime(1900, 1, 1);
    readonly TcpClient client;
    readonly Stream net;
    readonly MemoryStream output = new MemoryStream();
    readonly BinaryWriter w;
    int packetSize = 4096;

    public Session(TcpClient client)
    {
        this.client = client;
        net = client.GetStream();
        w = new BinaryWriter(output);
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                // A message is one or more packets; the last has status bit 0x01 (end of message).
                var msg = new MemoryStream();
                var h = new byte[8];
                net.ReadExactly(h);
                byte type = h[0], first = h[1];
                while (true)
                {
                    var body = new byte[((h[2] << 8) | h[3]) - 8];
                    net.ReadExactly(body);
                    msg.Write(body);
                    if ((h[1] & 1) != 0) break;
                    net.ReadExactly(h);
                }
                msg.Position = 0;
                var r = new BinaryReader(msg, Encoding.Unicode);
                if ((first & 0x18) != 0) ResetConnection((first & 0x08) != 0);
                switch (type)
                {
                    case 0x12: PreLogin(); break;
                    case 0x10: if (!Login(msg.ToArray())) { Send(); return; } break;
                    case 0x01: SkipHeaders(r); Request(false, () => Batch(new string(r.ReadChars((int)(msg.Length - msg.Position) / 2)))); break;
                    case 0x03: SkipHeaders(r); Rpc(r); break;
                    case 0x0E: SkipHeaders(r); Request(false, () => TransactionRequest(r.ReadUInt16())); break;
                    // Only acknowledged here. A real server also cancels the running request,
                    // whereas this one has already finished each request before reading the next
                    // packet.
                    case 0x06: Done(0xFD, 0x20, 0, 0); break; // attention: acknowledged with DONE_ATTN
                    default: throw new InvalidDataException("TDS packet type " + type);
                }
                Send();
            }
        }
        catch (Exception e) when (e is IOException || e is EndOfStreamException) { }
        finally
        {
            con?.Dispose();
            client.Dispose();
        }
    }

    void PreLogin()
    {
        // VERSION, ENCRYPTION = not supported, INSTOPT, MARS = off; then their values
        w.Write(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF, 16, 0, 0x07, 0xD0, 0, 0, 2, 0, 0 });
    }

    /// <summary>
    /// The user name and password are never read, so any credentials log in; only an unknown
    /// database fails. Real SQL Server authenticates the login and rejects bad credentials.
    /// </summary>
    bool Login(byte[] m)
    {
        packetSize = BitConverter.ToInt32(m, 8);
        string name = Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, 68), 2 * BitConverter.ToUInt16(m, 70));
        if (name == "") name = "master";
        if (Server.FileOf(name) == null)
        {
            Error(4060, 11, "Cannot open database \"" + name + "\" requested by the login. The login failed.");
            Done(0xFD, 0x02, 0, 0);
            return false;
        }
        Use(name, "master");
        loginDb = db;
        EnvChange(7, Collation, Array.Empty<byte>());
        string prog = "Microsoft SQL Server";
        w.Write((byte)0xAD); // LOGINACK: interface, TDS 7.4, program name and version
        w.Write((ushort)(10 + 2 * prog.Length));
        w.Write(new byte[] { 1, 0x74, 0, 0, 4 });
        BVarChar(prog);
        w.Write(new byte[] { 16, 0, 0x07, 0xD0 });
        EnvChange(4, packetSize.ToString(), packetSize.ToString());
        Done(0xFD, 0, 0, 0);
        return true;
    }

    /// <summary>A pooled connection handed out again: its transaction ends and it goes back to the login's database.</summary>
    void ResetConnection(bool endTransaction)
    {
        if (endTransaction && tranId != 0) Transaction("ROLLBACK", false);
        if (!string.Equals(db, loginDb, StringComparison.OrdinalIgnoreCase)) Use(loginDb, null);
        EnvChange(18, Array.Empty<byte>(), Array.Empty<byte>());
    }

    static void SkipHeaders(BinaryReader r) { uint n = r.ReadUInt32(); r.BaseStream.Position += n - 4; } // ALL_HEADERS

    void Rpc(BinaryReader r)
    {
        int len = r.ReadUInt16();
        string proc = len == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "?") : new string(r.ReadChars(len));
        r.ReadUInt16(); // option flags
        var args = new List<(string Name, object Value)>();
        while (r.BaseStream.Position < r.BaseStream.Length)
        {
            string name = new string(r.ReadChars(r.ReadByte()));
            r.ReadByte(); // status flags
            args.Add((name, ReadValue(r)));
        }
        Request(true, () =>
        {
            // Only sp_executesql runs; any other procedure name gives error 2812, where a real
            // server would run that procedure.
            if (proc != "sp_executesql" || args.Count == 0) throw new TdsError(2812, "Could not find stored procedure '" + proc + "'.");
            // The second argument, the parameter declaration list, is skipped, so parameters keep
            // the types they were sent with rather than the declared ones.
            foreach (var a in args.Skip(2)) prms[a.Name] = a.Value;
            Batch((string)args[0].Value);
        });
    }

    /// <summary>Runs one request's work, turning any failure into an ERROR token, and ends the response.</summary>
    void Request(bool rpc, Action work)
    {
        prms.Clear();
        doneToken = rpc ? (byte)0xFF : (byte)0xFD;
        ushort status = 0;
        try { work(); }
        catch (Exception e)
        {
            Error(e is TdsError t ? t.Number : 50000, 16, e.Message);
            status = 0x02;
        }
        if (rpc) { w.Write((byte)0x79); w.Write(0); } // RETURNSTATUS 0
        Done(rpc ? (byte)0xFE : (byte)0xFD, status, 0, 0);
    }

    /// <summary>
    /// Other transaction-manager request types, such as save points, fail here with error 50000,
    /// while a real server supports them.
    /// </summary>
    void TransactionRequest(ushort kind)
    {
        // SqlConnection.BeginTransaction, SqlTransaction.Commit and Rollback
        if (kind == 5) Transaction("BEGIN", true);
        else if (kind == 7) Transaction("COMMIT", true);
        else if (kind == 8) Transaction("ROLLBACK", true);
        else throw new TdsError(50000, "Unsupported transaction request " + kind);
    }

    object ReadValue(BinaryReader r)
    {
        byte type = r.ReadByte();
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: // INTN, BITN, FLTN, MONEYN, DATETIMN
            {
                r.ReadByte();
                int n = r.ReadByte();
                if (n == 0) return null;
                if (type == 0x26) return n == 1 ? r.ReadByte() : n == 2 ? r.ReadInt16() : n == 4 ? r.ReadInt32() : r.ReadInt64();
                if (type == 0x68) return r.ReadByte() != 0;
                if (type == 0x6D) return n == 4 ? r.ReadSingle() : r.ReadDouble();
                if (type == 0x6E) return (n == 4 ? r.ReadInt32() : ((long)r.ReadInt32() << 32) | r.ReadUInt32()) / 10000m;
                if (n == 4) return Epoch1900.AddDays(r.ReadUInt16()).AddMinutes(r.ReadUInt16());
                return Epoch1900.AddDays(r.ReadInt32()).AddMilliseconds(Math.Round(r.ReadUInt32() * 10 / 3.0));
            }
            case 0x6A: case 0x6C: // DECIMALN, NUMERICN
            {
                r.ReadByte(); r.ReadByte();
                int scale = r.ReadByte(), n = r.ReadByte();
                if (n == 0) return null;
                bool positive = r.ReadByte() == 1;
                decimal d = (decimal)new BigInteger(r.ReadBytes(n - 1), isUnsigned: true) / Pow10(scale);
                return positive ? d : -d;
            }
            case 0x28: return r.ReadByte() == 0 ? null : ReadDate(r); // DATE
            case 0x2A: // DATETIME2
            {
                int scale = r.ReadByte(), n = r.ReadByte();
                if (n == 0) return null;
                long time = (long)new BigInteger(r.ReadBytes(n - 3), isUnsigned: true);
                return ReadDate(r).AddTicks(time * (long)Math.Pow(10, 7 - scale));
            }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD: // NVARCHAR, NCHAR, VARCHAR, CHAR, VARBINARY, BINARY
            {
                int max = r.ReadUInt16();
                bool binary = type == 0xA5 || type == 0xAD;
                if (!binary) r.ReadBytes(5); // collation
                byte[] b;
                if (max != 0xFFFF) { int n = r.ReadUInt16(); b = n == 0xFFFF ? null : r.ReadBytes(n); }
                else if (r.ReadUInt64() == ulong.MaxValue) b = null;
                else { var s = new MemoryStream(); for (int n; (n = r.ReadInt32()) != 0;) s.Write(r.ReadBytes(n)); b = s.ToArray(); } // PLP chunks
                if (b == null || binary) return b;
                return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
            }
            // Parameter types not listed, such as uniqueidentifier or time, fail here, though real
            // SQL Server accepts them.
            default: throw new TdsError(8016, "Parameter type 0x" + type.ToString("X2") + " is not supported by the SQL Server stand-in.");
        }
    }

    static DateTime ReadDate(BinaryReader r) { var b = r.ReadBytes(3); return DateTime.MinValue.AddDays(b[0] | b[1] << 8 | b[2] << 16); }

    static decimal Pow10(int n) { decimal p = 1; while (n-- > 0) p *= 10; return p; }

    void ColMetadata(string[] names, Kind[] kinds, int[] scales)
    {
        w.Write((byte)0x81);
        w.Write((ushort)names.Length);
        for (int i = 0; i < names.Length; i++)
        {
            w.Write(0u); // user type
            // Every column gets this regardless of the table's declared nullability or length,
            // unlike a real server, which reports the actual column definition.
            w.Write((ushort)1); // nullable
            switch (kinds[i])
            {
                case Kind.Int: w.Write(new byte[] { 0x26, 4 }); break;
                case Kind.BigInt: w.Write(new byte[] { 0x26, 8 }); break;
                case Kind.Bit: w.Write(new byte[] { 0x68, 1 }); break;
                case Kind.Float: w.Write(new byte[] { 0x6D, 8 }); break;
                case Kind.Decimal: w.Write(new byte[] { 0x6A, 17, 38, (byte)scales[i] }); break;
                case Kind.Date: w.Write((byte)0x28); break;
                case Kind.DateTime: w.Write(new byte[] { 0x6F, 8 }); break;
                case Kind.Text: w.Write(new byte[] { 0xE7, 0xFF, 0xFF }); w.Write(Collation); break; // nvarchar(max)
                case Kind.Binary: w.Write(new byte[] { 0xA5, 0xFF, 0xFF }); break; // varbinary(max)
            }
            BVarChar(names[i]);
        }
    }

    /// <summary>One ROW token; values are already of the column's CLR type (see Sql.cs Convert).</summary>
    void Row(object[] values, Kind[] kinds)
    {
        w.Write((byte)0xD1);
        for (int i = 0; i < values.Length; i++)
        {
            object v = values[i];
            if (v == null && kinds[i] < Kind.Text) { w.Write((byte)0); continue; }
            switch (kinds[i])
            {
                case Kind.Int: w.Write((byte)4); w.Write((int)v); break;
                case Kind.BigInt: w.Write((byte)8); w.Write((long)v); break;
                case Kind.Bit: w.Write((byte)1); w.Write((bool)v); break;
                case Kind.Float: w.Write((byte)8); w.Write((double)v); break;
                case Kind.Decimal:
                {
                    decimal d = (decimal)v;
                    byte[] b = ((BigInteger)Math.Abs(d)).ToByteArray(); // already scaled to a whole number
                    w.Write((byte)17); w.Write((byte)(d < 0 ? 0 : 1)); w.Write(b); w.Write(new byte[16 - b.Length]);
                    break;
                }
                case Kind.Date:
                {
                    int days = (((DateTime)v).Date - DateTime.MinValue).Days;
                    w.Write(new byte[] { 3, (byte)days, (byte)(days >> 8), (byte)(days >> 16) });
                    break;
                }
                case Kind.DateTime:
                {
                    var d = (DateTime)v;
                    w.Write((byte)8); w.Write((d.Date - Epoch1900).Days); w.Write((uint)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3));
                    break;
                }
                default: // Text, Binary: one PLP chunk
                {
                    byte[] b = v as byte[] ?? (v == null ? null : Encoding.Unicode.GetBytes((string)v));
                    if (b == null) { w.Write(ulong.MaxValue); break; }
                    w.Write((ulong)b.Length);
                    if (b.Length > 0) { w.Write(b.Length); w.Write(b); }
                    w.Write(0);
                    break;
                }
            }
        }
    }

    void Done(byte token, ushort status, ushort command, long count)
    {
        w.Write(token); w.Write(status); w.Write(command); w.Write(count);
    }

    void Error(int number, byte severity, string message)
    {
        string server = "127.0.0.1";
        w.Write((byte)0xAA);
        w.Write((ushort)(14 + 2 * (message.Length + server.Length)));
        w.Write(number); w.Write((byte)1); w.Write(severity);
        w.Write((ushort)message.Length); w.Write(Encoding.Unicode.GetBytes(message));
        BVarChar(server); BVarChar(""); w.Write(1);
    }

    void EnvChange(byte type, string newValue, string oldValue)
    {
        w.Write((byte)0xE3); w.Write((ushort)(3 + 2 * (newValue.Length + oldValue.Length))); w.Write(type);
        BVarChar(newValue); BVarChar(oldValue);
    }

    void EnvChange(byte type, byte[] newValue, byte[] oldValue)
    {
        w.Write((byte)0xE3); w.Write((ushort)(3 + newValue.Length + oldValue.Length)); w.Write(type);
        w.Write((byte)newValue.Length); w.Write(newValue); w.Write((byte)oldValue.Length); w.Write(oldValue);
    }

    void BVarChar(string s) { w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

    /// <summary>Sends the response built in output as packets of the negotiated size.</summary>
    void Send()
    {
        byte[] data = output.ToArray();
        output.SetLength(0);
        int off = 0;
        do
        {
            int n = Math.Min(packetSize - 8, data.Length - off);
            bool last = off + n == data.Length;
            // The SPID bytes are always zero here, whereas a real server puts the session's id in
            // every packet header.
            net.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, 1, 0 });
            net.Write(data, off, n);
            off += n;
        } while (off < data.Length);
    }
}
