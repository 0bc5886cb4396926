// Stand-in for SQL Server, for this project's tests and start only. It is NOT a real SQL Server: it listens on
// 127.0.0.1, speaks just enough TDS 7.4 (MS-TDS) for Mono's System.Data.SqlClient, and hands every statement to
// PostgreSQL 15 through Npgsql, after rewriting the few T-SQL forms the program uses that PostgreSQL lacks.
// Settings: SqlServer.ini beside the program (Port, PgConnection); SQLSTUB_PORT / SQLSTUB_PG override them.
using System.Data;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

var ini = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
var iniPath = Path.Combine(AppContext.BaseDirectory, "SqlServer.ini");
if (File.Exists(iniPath))
    foreach (var line in File.ReadAllLines(iniPath))
        if (line.IndexOf('=') is > 0 and var eq && !line.StartsWith(';') && !line.StartsWith('#'))
            ini[line[..eq].Trim()] = line[(eq + 1)..].Trim();
string Setting(string env, string key, string fallback) =>
    Environment.GetEnvironmentVariable(env) is { Length: > 0 } v ? v : ini.GetValueOrDefault(key, fallback);

int port = int.Parse(Setting("SQLSTUB_PORT", "Port", "14330"));
string pgConn = Setting("SQLSTUB_PG", "PgConnection", "Host=127.0.0.1;Port=54329;Database=mrmf;Username=postgres");

var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, PostgreSQL: {pgConn}");
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => new TdsSession(client, pgConn).Run()) { IsBackground = true }.Start();
}

/// <summary>One client connection: reads TDS messages, answers them, and owns one Npgsql connection.</summary>
sealed class TdsSession(TcpClient client, string pgConn)
{
    const int PacketSize = 4096;
    const int DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
    const int CmdSelect = 0xC1, CmdInsert = 0xC3;
    readonly NetworkStream net = client.GetStream();
    NpgsqlConnection? pg;
    byte packetId;

    public void Run()
    {
        try
        {
            while (ReadMessage() is (byte type, byte[] data))
            {
                var w = new TokenWriter();
                switch (type)
                {
                    case 0x12: PreLogin(w); break;
                    case 0x10: Login(data, w); break;
                    case 0x01: Execute(Encoding.Unicode.GetString(data, AllHeaders(data), data.Length - AllHeaders(data)), [], w); break;
                    case 0x03: Rpc(data, w); break;
                    // SQL Server would stop the running batch on an attention; here each request
                    // is answered in full before the next is read, so only the acknowledging DONE
                    // is sent.
                    case 0x06: w.Done(DoneAttn, 0, 0); break;
                    default: w.Error($"TDS message type 0x{type:X2} is not supported by the SQL Server stand-in"); w.Done(DoneError, 0, 0); break;
                }
                Send(w.ToArray());
            }
        }
        catch (Exception e) when (e is IOException or SocketException or EndOfStreamException or ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { pg?.Dispose(); client.Dispose(); }
    }

    // A message is one or more packets: 8-byte header (type, status with bit 0 = last, big-endian length, ...).
    (byte type, byte[] data)? ReadMessage()
    {
        var body = new MemoryStream();
        var header = new byte[8];
        do
        {
            if (net.ReadAtLeast(header, 8, throwOnEndOfStream: false) < 8) return null;
            var chunk = new byte[((header[2] << 8) | header[3]) - 8];
            net.ReadExactly(chunk);
            body.Write(chunk);
        } while ((header[1] & 1) == 0);
        return (header[0], body.ToArray());
    }

    void Send(byte[] payload)
    {
        int off = 0;
        do
        {
            int n = Math.Min(PacketSize - 8, payload.Length - off);
            var packet = new byte[n + 8];
            packet[0] = 0x04; // tabular result
            packet[1] = (byte)(off + n == payload.Length ? 1 : 0);
            packet[2] = (byte)((n + 8) >> 8);
            packet[3] = (byte)(n + 8);
            // The same SPID goes out in every packet of every session, where SQL Server gives each
            // session its own.
            packet[5] = 0x33; // SPID
            packet[6] = ++packetId;
            Array.Copy(payload, off, packet, 8, n);
            net.Write(packet);
            off += n;
        } while (off < payload.Length);
    }

    // SQLBatch and RPC start with ALL_HEADERS, whose first 4 bytes are its total length.
    static int AllHeaders(byte[] data) => BitConverter.ToInt32(data, 0);

    static void PreLogin(TokenWriter w)
    {
        // Options VERSION, ENCRYPTION (2 = not supported, so no TLS), INSTOPT, MARS; offsets count from the start.
        (byte token, byte[] value)[] options = [(0, [15, 0, 0x07, 0xD0, 0, 0]), (1, [2]), (2, [0]), (4, [0])];
        int offset = options.Length * 5 + 1;
        foreach (var (token, value) in options)
        {
            w.U8(token); w.U8(offset >> 8); w.U8(offset); w.U8(0); w.U8(value.Length);
            offset += value.Length;
        }
        w.U8(0xFF);
        foreach (var (_, value) in options) w.Bytes(value);
    }

    /// <summary>
    /// Any login is accepted: the user name and password in LOGIN7 are never read, where SQL Server
    /// would check them; login fails only when PostgreSQL cannot be opened.
    /// </summary>
    void Login(byte[] d, TokenWriter w)
    {
        int ib = BitConverter.ToUInt16(d, 68), cch = BitConverter.ToUInt16(d, 70); // LOGIN7 Database field
        string db = cch > 0 ? Encoding.Unicode.GetString(d, ib, cch * 2) : "master";
        try { pg = new NpgsqlConnection(pgConn); pg.Open(); }
        catch (Exception e)
        {
            w.Error($"Login failed: PostgreSQL is not reachable ({e.Message})", 18456);
            w.Done(DoneError, 0, 0);
            return;
        }
        // The requested database is only echoed back; every session uses the one PostgreSQL
        // database of pgConn, where SQL Server would switch to the named database or refuse the
        // login.
        w.EnvChange(1, Str(db), Str("master"));
        w.EnvChange(7, [0x09, 0x04, 0xD0, 0x00, 0x34], []); // collation SQL_Latin1_General_CP1_CI_AS
        var ack = new TokenWriter();
        ack.U8(1); // interface: T-SQL
        ack.Bytes([0x74, 0x00, 0x00, 0x04]); // TDS 7.4
        ack.BVarChar("Microsoft SQL Server");
        ack.Bytes([15, 0, 0x07, 0xD0]);
        w.Token(0xAD, ack);
        // The packet size is always reported as 4096, whatever the client asked for, where SQL
        // Server answers with the size it agreed to.
        w.EnvChange(4, Str("4096"), Str("4096"));
        w.Done(0, 0, 0);

        static byte[] Str(string s) => [(byte)s.Length, .. Encoding.Unicode.GetBytes(s)];
    }

    void Rpc(byte[] d, TokenWriter w)
    {
        var r = new TdsReader(d, AllHeaders(d));
        var ps = new List<NpgsqlParameter>();
        try
        {
            int len = r.U16();
            if (len == 0xFFFF) r.U16(); else r.Str(len); // the procedure: the program calls only sp_executesql
            r.U16(); // option flags
            while (r.More && r.Peek != 0xFF) // 0xFF would start a further RPC of a batch: not used by the program
            {
                string pname = r.Str(r.U8());
                r.U8(); // status flags (output parameters are not supported)
                var p = ReadParam(r);
                p.ParameterName = pname.TrimStart('@');
                ps.Add(p);
            }
        }
        catch (Exception e)
        {
            w.Error($"Cannot read the RPC request: {e.Message}");
            w.Done(DoneError, 0, 0);
            return;
        }
        // Whatever procedure was named, the first parameter is run as the statement text and the
        // second, the parameter declarations, is dropped; SQL Server would run the named procedure
        // with all its parameters.
        Execute((string)ps[0].Value!, ps.Skip(2).ToList(), w);
    }

    // Reads TYPE_INFO and the value of one RPC parameter, as Mono's SqlClient sends them.
    static NpgsqlParameter ReadParam(TdsReader r)
    {
        byte type = r.U8();
        (NpgsqlDbType t, object? v) = type switch
        {
            0x26 => Fixed(r, (max, b) => max switch
            {
                1 => (NpgsqlDbType.Smallint, b.Length == 0 ? null : (short)b[0]),
                2 => (NpgsqlDbType.Smallint, b.Length == 0 ? null : BitConverter.ToInt16(b)),
                4 => (NpgsqlDbType.Integer, b.Length == 0 ? null : BitConverter.ToInt32(b)),
                _ => (NpgsqlDbType.Bigint, b.Length == 0 ? null : BitConverter.ToInt64(b)),
            }),
            0x6D => Fixed(r, (max, b) => max == 4
                ? (NpgsqlDbType.Real, b.Length == 0 ? null : BitConverter.ToSingle(b))
                : (NpgsqlDbType.Double, b.Length == 0 ? null : BitConverter.ToDouble(b))),
            0x68 => Fixed(r, (_, b) => (NpgsqlDbType.Boolean, b.Length == 0 ? null : b[0] != 0)),
            0x6F => Fixed(r, (_, b) => (NpgsqlDbType.Timestamp, b.Length switch
            {
                0 => null,
                4 => new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2)),
                _ => new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * (TimeSpan.TicksPerSecond / 300.0))),
            })),
            0x6A or 0x6C => Decimal(r),
            0xE7 or 0xEF => (NpgsqlDbType.Unknown, VarLen(r, true) is { } s ? Encoding.Unicode.GetString(s) : null),
            0xA5 or 0xAD => (NpgsqlDbType.Bytea, VarLen(r, false)),
            _ => throw new NotSupportedException($"parameter type 0x{type:X2} is not supported by the SQL Server stand-in"),
        };
        return new NpgsqlParameter { NpgsqlDbType = t, Value = v ?? DBNull.Value };

        // BYTELEN types: max length in TYPE_INFO, then the value's length (0 = NULL) and bytes.
        static (NpgsqlDbType, object?) Fixed(TdsReader r, Func<int, byte[], (NpgsqlDbType, object?)> decode)
        {
            int max = r.U8();
            return decode(max, r.Bytes(r.U8()));
        }

        static (NpgsqlDbType, object?) Decimal(TdsReader r)
        {
            r.U8(); r.U8(); // max length, precision
            int scale = r.U8();
            var b = r.Bytes(r.U8());
            if (b.Length == 0) return (NpgsqlDbType.Numeric, null);
            var digits = new BigInteger(b.AsSpan(1), isUnsigned: true).ToString().PadLeft(scale + 1, '0');
            var text = (b[0] == 0 ? "-" : "") + digits[..^scale] + (scale > 0 ? "." + digits[^scale..] : "");
            return (NpgsqlDbType.Numeric, decimal.Parse(text, CultureInfo.InvariantCulture));
        }

        // USHORTLEN types (NVARCHAR, VARBINARY): max length (0xFFFF = max, value as PLP chunks), collation for text.
        static byte[]? VarLen(TdsReader r, bool text)
        {
            int max = r.U16();
            if (text) r.Bytes(5);
            if (max != 0xFFFF) return r.U16() is var n && n == 0xFFFF ? null : r.Bytes(n);
            ulong total = r.U64();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            for (int n; (n = (int)r.U32()) > 0;) ms.Write(r.Bytes(n));
            return ms.ToArray();
        }
    }

    enum Kind { Int4, Int8, Float, Bit, DateTime, Text, Binary }

    void Execute(string sql, List<NpgsqlParameter> ps, TokenWriter w)
    {
        try
        {
            if (pg!.State != ConnectionState.Open) { pg.Dispose(); pg = new NpgsqlConnection(pgConn); pg.Open(); }
            // The text runs as PostgreSQL SQL after only the rewrites in TSql, so other T-SQL
            // syntax fails with PostgreSQL's error instead of running as it would on SQL Server.
            using var cmd = new NpgsqlCommand(TSql.Rewrite(sql), pg); // no transaction: autocommit per command
            cmd.Parameters.AddRange(ps.ToArray());
            using var reader = cmd.ExecuteReader();
            do
            {
                if (reader.FieldCount > 0) WriteRowSet(reader, w);
            } while (reader.NextResult());
            int affected = reader.RecordsAffected;
            // The closing DONE always carries the INSERT command code, whatever the statement was,
            // where SQL Server reports the statement's own.
            w.Done(affected >= 0 ? DoneCount : 0, CmdInsert, Math.Max(affected, 0));
        }
        catch (Exception e)
        {
            w.Error(e is PostgresException pe ? pe.MessageText : e.Message);
            w.Done(DoneError, 0, 0);
        }
    }

    static void WriteRowSet(NpgsqlDataReader reader, TokenWriter w)
    {
        var kinds = new Kind[reader.FieldCount];
        w.U8(0x81); // COLMETADATA
        w.U16(kinds.Length);
        for (int i = 0; i < kinds.Length; i++)
        {
            // Columns are mapped onto a few TDS types, all marked nullable: decimal values go out
            // as 8-byte floats and can lose digits, and all text goes out as nvarchar(max). SQL
            // Server describes each column by its declared type, length, scale and nullability.
            kinds[i] = Type.GetTypeCode(reader.GetFieldType(i)) switch
            {
                TypeCode.Byte or TypeCode.SByte or TypeCode.Int16 or TypeCode.UInt16 or TypeCode.Int32 => Kind.Int4,
                TypeCode.Int64 or TypeCode.UInt32 => Kind.Int8,
                TypeCode.Decimal or TypeCode.Double or TypeCode.Single => Kind.Float,
                TypeCode.Boolean => Kind.Bit,
                TypeCode.DateTime => Kind.DateTime,
                _ => reader.GetFieldType(i) == typeof(byte[]) ? Kind.Binary : Kind.Text,
            };
            w.U32(0); // user type
            w.U16(0x0001); // flags: nullable
            switch (kinds[i])
            {
                case Kind.Int4: w.U8(0x26); w.U8(4); break;
                case Kind.Int8: w.U8(0x26); w.U8(8); break;
                case Kind.Float: w.U8(0x6D); w.U8(8); break;
                case Kind.Bit: w.U8(0x68); w.U8(1); break;
                case Kind.DateTime: w.U8(0x6F); w.U8(8); break;
                case Kind.Text: w.U8(0xE7); w.U16(0xFFFF); w.Bytes([0x09, 0x04, 0xD0, 0x00, 0x34]); break; // nvarchar(max)
                case Kind.Binary: w.U8(0xA5); w.U16(0xFFFF); break; // varbinary(max)
            }
            w.BVarChar(reader.GetName(i));
        }
        long rows = 0;
        var values = new object[kinds.Length];
        while (reader.Read())
        {
            reader.GetValues(values);
            w.U8(0xD1); // ROW
            for (int i = 0; i < kinds.Length; i++) WriteValue(w, kinds[i], values[i] is DBNull ? null : values[i]);
            rows++;
        }
        w.Done(DoneMore | DoneCount, CmdSelect, rows);
    }

    static void WriteValue(TokenWriter w, Kind kind, object? v)
    {
        if (v == null)
        {
            if (kind is Kind.Text or Kind.Binary) w.U64(ulong.MaxValue); // PLP NULL
            else w.U8(0);
            return;
        }
        switch (kind)
        {
            case Kind.Int4: w.U8(4); w.I32(Convert.ToInt32(v)); break;
            case Kind.Int8: w.U8(8); w.I64(Convert.ToInt64(v)); break;
            case Kind.Float: w.U8(8); w.F64(Convert.ToDouble(v)); break;
            case Kind.Bit: w.U8(1); w.U8((bool)v ? 1 : 0); break;
            case Kind.DateTime:
                var dt = (DateTime)v;
                int days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                long ticks = (long)Math.Round(dt.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0)); // 1/300 s
                if (ticks >= 300L * 86400) { days++; ticks = 0; }
                w.U8(8); w.I32(days); w.U32((uint)ticks);
                break;
            case Kind.Text: w.Plp(Encoding.Unicode.GetBytes(v as string ?? Convert.ToString(v, CultureInfo.InvariantCulture) ?? "")); break;
            case Kind.Binary: w.Plp((byte[])v); break;
        }
    }
}

sealed class TdsReader(byte[] d, int pos)
{
    public bool More => pos < d.Length;
    public byte Peek => d[pos];
    public byte U8() => d[pos++];
    public int U16() => BitConverter.ToUInt16(Bytes(2));
    public uint U32() => BitConverter.ToUInt32(Bytes(4));
    public ulong U64() => BitConverter.ToUInt64(Bytes(8));
    public string Str(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
    public byte[] Bytes(int n) { var b = d[pos..(pos + n)]; pos += n; return b; }
}

/// <summary>Builds the tokens of one response (little-endian, as TDS wants them).</summary>
sealed class TokenWriter
{
    readonly MemoryStream ms = new();
    readonly BinaryWriter w;
    public TokenWriter() => w = new BinaryWriter(ms);
    public void U8(int v) => w.Write((byte)v);
    public void U16(int v) => w.Write((ushort)v);
    public void U32(uint v) => w.Write(v);
    public void U64(ulong v) => w.Write(v);
    public void I32(int v) => w.Write(v);
    public void I64(long v) => w.Write(v);
    public void F64(double v) => w.Write(v);
    public void Bytes(byte[] b) => w.Write(b);
    public void BVarChar(string s) { U8(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public byte[] ToArray() { w.Flush(); return ms.ToArray(); }

    public void Token(int token, TokenWriter body) { var b = body.ToArray(); U8(token); U16(b.Length); Bytes(b); }

    public void Plp(byte[] b) // total length, one chunk, terminator
    {
        U64((ulong)b.Length);
        if (b.Length > 0) { I32(b.Length); Bytes(b); }
        I32(0);
    }

    public void Done(int status, int curCmd, long count) { U8(0xFD); U16(status); U16(curCmd); I64(count); }

    public void EnvChange(int type, byte[] newValue, byte[] oldValue)
    {
        var b = new TokenWriter();
        b.U8(type);
        if (type == 7) { b.U8(newValue.Length); b.Bytes(newValue); b.U8(oldValue.Length); b.Bytes(oldValue); }
        else { b.Bytes(newValue); b.Bytes(oldValue); }
        Token(0xE3, b);
    }

    public void Error(string message, int number = 50000)
    {
        var b = new TokenWriter();
        // Every error carries number 50000 (18456 at login), state 1 and class 16, with
        // PostgreSQL's message text, where SQL Server sends its own number, state and severity for
        // each error.
        b.I32(number); b.U8(1); b.U8(16); // number, state, class
        b.U16(message.Length); b.Bytes(Encoding.Unicode.GetBytes(message));
        b.BVarChar("SQLSTUB"); b.BVarChar(""); b.I32(1); // server, procedure, line
        Token(0xAA, b);
    }
}

/// <summary>The few rewrites of T-SQL that PostgreSQL lacks and the program uses.</summary>
static class TSql
{
    static readonly Regex StringLiteral = new(@"'(?:[^']|'')*'");
    static readonly Regex Placeholder = new("\uE000(\\d+)\uE001");
    static readonly Regex Bracketed = new(@"\[([^\]]*)\]");
    // DELETE without FROM; not "ON DELETE ..." of keys/triggers/grants.
    static readonly Regex DeleteWithoutFrom = new(@"(?<!\bon\s+)\b(delete)(\s+)(?!from\b|on\b)", RegexOptions.IgnoreCase);
    static readonly Regex Select = new(@"\bselect\b", RegexOptions.IgnoreCase);
    static readonly Regex ListEnd = new(@"\G(from|into|where|group|order|having|union|except|intersect)\b", RegexOptions.IgnoreCase);
    static readonly Regex AliasItem = new(@"^(\s*(?:(?:distinct|all)\s+|top\s+\d+\s+)?)(""[^""]+""|[\p{L}_][\p{L}\p{N}_]*)\s*=\s*(.*?)(\s*)$",
        RegexOptions.IgnoreCase | RegexOptions.Singleline);

    public static string Rewrite(string sql)
    {
        // String literals are set aside first so that no rewrite touches them.
        var literals = new List<string>();
        string code = StringLiteral.Replace(sql, m => { literals.Add(m.Value); return $"\uE000{literals.Count - 1}\uE001"; });
        code = Bracketed.Replace(code, m => "\"" + LowerAscii(m.Groups[1].Value) + "\"");
        code = DeleteWithoutFrom.Replace(code, "$1$2from ");
        code = SelectAliases(code);
        return Placeholder.Replace(code, m => literals[int.Parse(m.Groups[1].Value)]);
    }

    static string LowerAscii(string s) => string.Concat(s.Select(c => c is >= 'A' and <= 'Z' ? (char)(c + 32) : c));

    // "select a=expr, b" -> "select expr AS a, b": only the top-level items of each select list.
    static string SelectAliases(string code)
    {
        foreach (var select in Select.Matches(code).Reverse()) // last first, so earlier positions stay valid
        {
            var items = new List<(int start, int end)>();
            int depth = 0, start = select.Index + select.Length, i = start;
            for (; i < code.Length; i++)
            {
                char c = code[i];
                if (c == '"') { i = code.IndexOf('"', i + 1) is var q && q < 0 ? code.Length - 1 : q; continue; }
                if (c == '(') depth++;
                else if (c == ')' && depth-- == 0) break;
                else if (depth > 0) continue;
                else if (c == ';') break;
                else if (c == ',') { items.Add((start, i)); start = i + 1; }
                else if ((i == 0 || !IsWordChar(code[i - 1])) && ListEnd.IsMatch(code, i)) break;
            }
            items.Add((start, i));
            for (int k = items.Count - 1; k >= 0; k--)
            {
                var (s, e) = items[k];
                var m = AliasItem.Match(code[s..e]);
                if (m.Success)
                    code = code[..s] + m.Groups[1].Value + m.Groups[3].Value + " AS " + m.Groups[2].Value + m.Groups[4].Value + code[e..];
            }
        }
        return code;
    }

    static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_';
}
