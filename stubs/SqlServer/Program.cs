// Stand-in for Microsoft SQL Server, the store database that the program reaches through
// System.Data.SqlClient, since no SQL Server can be had here. It listens on 127.0.0.1 at the port
// given on its command line and speaks as much of TDS 7.4 as that client uses, without encryption:
// login, SQL batches, sp_executesql calls with nvarchar and int parameters, and transactions. Every
// statement goes to SQLite (the file given on its command line) through Microsoft.Data.Sqlite, after
// the few T-SQL forms that the program sends are turned into SQLite's. schema.sql beside it creates
// the store's tables when the file is new. Result columns take their types from the tables' declared
// types; decimals go out with scale 4, strings as nvarchar(4000).
// Usage: SqlServer <port> <database file>
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

string connStr = new SqliteConnectionStringBuilder { DataSource = args[1] }.ToString();
if (!File.Exists(args[1]))
{
    using var conn = new SqliteConnection(connStr);
    conn.Open();
    using var cmd = new SqliteCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")), conn);
    cmd.ExecuteNonQuery();
}
var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + args[0] + ", database " + args[1]);
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => new Session(client, connStr).Run()) { IsBackground = true }.Start();
}

/// <summary>One client connection: reads TDS messages and answers each with one token stream.</summary>
class Session(TcpClient client, string connStr)
{
    const byte DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static readonly Regex NoOp = new(@"^\s*(set\s+identity_insert\b|alter\s+table\s+\S+\s+(disable|enable)\s+trigger\s+all\b)", RegexOptions.IgnoreCase);
    static readonly Regex IfNotExists = new(@"^\s*if\s+not\s+exists\s*\(", RegexOptions.IgnoreCase);

    readonly NetworkStream stream = client.GetStream();
    readonly SqliteConnection db = new(connStr);
    long transaction;

    public void Run()
    {
        using (client)
        using (db)
        {
            db.Open();
            try
            {
                while (ReadMessage(out byte type, out byte[] data))
                {
                    var reply = new BinaryWriter(new MemoryStream());
                    if (type == 0x12) PreLogin(reply);
                    else if (type == 0x10) Login(reply, data);
                    else if (type == 6) Done(reply, DoneAttn, 0, 0);
                    else
                    {
                        try
                        {
                            if (type == 1) Execute(reply, Encoding.Unicode.GetString(data, HeadersLength(data), data.Length - HeadersLength(data)), null);
                            else if (type == 3) Rpc(reply, data);
                            else if (type == 0x0E) TransactionRequest(reply, data);
                            else throw new NotSupportedException("TDS message type " + type);
                        }
                        catch (Exception ex)
                        {
                            reply = new BinaryWriter(new MemoryStream());
                            Error(reply, ex.Message);
                        }
                    }
                    Send(((MemoryStream)reply.BaseStream).ToArray());
                }
            }
            catch (IOException) { }
        }
    }

    bool ReadMessage(out byte type, out byte[] data)
    {
        var message = new MemoryStream();
        var header = new byte[8];
        type = 0;
        data = null;
        do
        {
            if (!ReadFully(header)) return false;
            var body = new byte[(header[2] << 8 | header[3]) - 8];
            if (!ReadFully(body)) return false;
            type = header[0];
            message.Write(body);
        } while ((header[1] & 1) == 0);
        data = message.ToArray();
        return true;
    }

    bool ReadFully(byte[] buffer)
    {
        for (int read = 0, n; read < buffer.Length; read += n)
        {
            if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0) return false;
        }
        return true;
    }

    /// <summary>Sends a reply as tabular-result packets of at most 4096 bytes, each in one write.</summary>
    void Send(byte[] payload)
    {
        byte packetId = 1;
        for (int offset = 0; ; offset += 4088)
        {
            int size = Math.Min(4088, payload.Length - offset);
            bool last = offset + size == payload.Length;
            var packet = new byte[size + 8];
            packet[0] = 4;
            packet[1] = (byte)(last ? 1 : 0);
            packet[2] = (byte)((size + 8) >> 8);
            packet[3] = (byte)(size + 8);
            packet[6] = packetId++;
            Array.Copy(payload, offset, packet, 8, size);
            stream.Write(packet);
            if (last) return;
        }
    }

    static int HeadersLength(byte[] data) => BitConverter.ToInt32(data, 0);

    /// <summary>VERSION, ENCRYPTION = NOT_SUP (so no TLS follows), INSTOPT, THREADID, MARS off.</summary>
    static void PreLogin(BinaryWriter w)
    {
        byte[][] options = { new byte[] { 15, 0, 7, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
        int offset = options.Length * 5 + 1;
        for (int i = 0; i < options.Length; i++)
        {
            w.Write(new byte[] { (byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length });
            offset += options[i].Length;
        }
        w.Write((byte)0xFF);
        foreach (var option in options) w.Write(option);
    }

    /// <summary>Any login is accepted; the database named in LOGIN7 is echoed back.</summary>
    static void Login(BinaryWriter w, byte[] login)
    {
        // Whatever database is named, every query runs against the one SQLite file, whereas SQL
        // Server switches to that database and fails if it does not exist.
        string database = Encoding.Unicode.GetString(login, BitConverter.ToUInt16(login, 68), BitConverter.ToUInt16(login, 70) * 2);
        EnvChange(w, 1, BVarChar(database), BVarChar(""));
        EnvChange(w, 7, BVarByte(Collation), BVarByte(Array.Empty<byte>()));
        byte[] name = BVarChar("Microsoft SQL Server");
        w.Write((byte)0xAD);
        w.Write((ushort)(1 + 4 + name.Length + 4));
        w.Write(new byte[] { 1, 0x74, 0, 0, 4 });
        w.Write(name);
        w.Write(new byte[] { 15, 0, 7, 0xD0 });
        Done(w, 0, 0, 0);
    }

    /// <summary>Transaction Manager request: 5 begin, 7 commit, 8 rollback.</summary>
    void TransactionRequest(BinaryWriter w, byte[] data)
    {
        int request = BitConverter.ToUInt16(data, HeadersLength(data));
        string sql = request == 5 ? "BEGIN" : request == 7 ? "COMMIT" : request == 8 ? "ROLLBACK" : throw new NotSupportedException("transaction request " + request);
        new SqliteCommand(sql, db).ExecuteNonQuery();
        byte[] descriptor = BVarByte(BitConverter.GetBytes(request == 5 ? ++transaction : transaction)), none = BVarByte(Array.Empty<byte>());
        if (request == 5) EnvChange(w, 8, descriptor, none);
        else EnvChange(w, (byte)(request == 7 ? 9 : 10), none, descriptor);
        Done(w, 0, 0, 0);
    }

    /// <summary>sp_executesql: the statement, the declarations (skipped), then the named values.</summary>
    void Rpc(BinaryWriter w, byte[] data)
    {
        var r = new BinaryReader(new MemoryStream(data, HeadersLength(data), data.Length - HeadersLength(data)));
        int nameLength = r.ReadUInt16();
        bool executeSql = nameLength == 0xFFFF ? r.ReadUInt16() == 10 : Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2)).EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase);
        // Other stored procedures, SQL Server's system ones included, are refused with an error.
        if (!executeSql) throw new NotSupportedException("Only sp_executesql can be called.");
        r.ReadUInt16();
        var values = new List<(string, object)>();
        while (r.BaseStream.Position < r.BaseStream.Length)
        {
            string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
            r.ReadByte();
            values.Add((name, ReadValue(r)));
        }
        Execute(w, (string)values[0].Item2, values.Skip(2).ToList());
    }

    static object ReadValue(BinaryReader r)
    {
        byte type = r.ReadByte();
        if (type == 0xE7 && r.ReadUInt16() != 0xFFFF)
        {
            r.ReadBytes(5);
            int length = r.ReadUInt16();
            return length == 0xFFFF ? null : Encoding.Unicode.GetString(r.ReadBytes(length));
        }
        if (type == 0x26)
        {
            r.ReadByte();
            int length = r.ReadByte();
            return length == 0 ? null : length == 1 ? r.ReadByte() : length == 2 ? r.ReadInt16() : length == 4 ? r.ReadInt32() : r.ReadInt64();
        }
        throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not supported.");
    }

    /// <summary>Runs one T-SQL batch as SQLite and writes its results.</summary>
    void Execute(BinaryWriter w, string sql, List<(string, object)> values)
    {
        sql = Regex.Replace(sql, @"\[dbo\]\.", "", RegexOptions.IgnoreCase);
        // SQLite's datetime gives whole seconds, while SQL Server's getdate keeps milliseconds.
        sql = Regex.Replace(sql, @"\bgetdate\(\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
        // Only an IF NOT EXISTS (query) at the very start of a batch is understood. Other T-SQL
        // control flow, which SQL Server runs, reaches SQLite unchanged and fails there.
        var ifNotExists = IfNotExists.Match(sql);
        if (ifNotExists.Success)
        {
            int i = ifNotExists.Length;
            bool quoted = false;
            for (int depth = 1; depth > 0; i++)
            {
                if (sql[i] == '\'') quoted = !quoted;
                else if (!quoted) depth += sql[i] == '(' ? 1 : sql[i] == ')' ? -1 : 0;
            }
            using (var check = Command(sql[ifNotExists.Length..(i - 1)], values).ExecuteReader())
            {
                if (check.Read())
                {
                    Done(w, 0, 0, 0);
                    return;
                }
            }
            sql = sql[i..];
        }
        // SET IDENTITY_INSERT and turning triggers on or off are answered as done but change
        // nothing, whereas SQL Server would apply the setting.
        if (NoOp.IsMatch(sql))
        {
            Done(w, 0, 0, 0);
            return;
        }
        sql = Regex.Replace(sql, @"^\s*truncate\s+table\b", "DELETE FROM", RegexOptions.IgnoreCase);
        // Statements SQLite does not know, such as BACKUP DATABASE or the DECLARE and msdb job
        // calls that importDal sends, fail here and come back as an error. Its backup methods
        // therefore return false, where SQL Server would run them.
        using var reader = Command(sql, values).ExecuteReader();
        do
        {
            if (reader.FieldCount > 0) Result(w, reader);
        } while (reader.NextResult());
        Done(w, (ushort)(reader.RecordsAffected >= 0 ? DoneCount : 0), 0, Math.Max(reader.RecordsAffected, 0));
    }

    SqliteCommand Command(string sql, List<(string, object)> values)
    {
        var cmd = new SqliteCommand(sql, db);
        foreach (var (name, value) in values ?? new()) cmd.Parameters.AddWithValue(name, value ?? DBNull.Value);
        return cmd;
    }

    /// <summary>COLMETADATA, one ROW a row, and DONE for a select, typed from the declared types.</summary>
    static void Result(BinaryWriter w, SqliteDataReader reader)
    {
        int count = reader.FieldCount;
        var types = Enumerable.Range(0, count).Select(i => reader.GetDataTypeName(i).ToLowerInvariant()).ToArray();
        var rows = new List<byte[]>();
        while (reader.Read())
        {
            var row = new BinaryWriter(new MemoryStream());
            for (int i = 0; i < count; i++) WriteValue(row, types[i], reader.GetValue(i));
            rows.Add(((MemoryStream)row.BaseStream).ToArray());
        }
        w.Write((byte)0x81);
        w.Write((ushort)count);
        for (int i = 0; i < count; i++)
        {
            w.Write(0);
            w.Write((ushort)1);
            w.Write(TypeInfo(types[i]));
            w.Write(BVarChar(reader.GetName(i)));
        }
        foreach (var row in rows)
        {
            w.Write((byte)0xD1);
            w.Write(row);
        }
        Done(w, DoneMore | DoneCount, 0xC1, rows.Count);
    }

    static byte[] TypeInfo(string type) => type switch
    {
        "int" or "integer" => new byte[] { 0x26, 4 },
        "smallint" => new byte[] { 0x26, 2 },
        "bigint" => new byte[] { 0x26, 8 },
        "numeric" or "decimal" or "money" => new byte[] { 0x6A, 17, 38, 4 },
        "datetime" => new byte[] { 0x6F, 8 },
        "float" => new byte[] { 0x6D, 8 },
        _ => new byte[] { 0xE7, 0x40, 0x1F }.Concat(Collation).ToArray(),
    };

    static void WriteValue(BinaryWriter w, string type, object value)
    {
        var culture = CultureInfo.InvariantCulture;
        bool isNull = value is DBNull;
        switch (type)
        {
            case "int" or "integer" or "smallint" or "bigint":
                int size = TypeInfo(type)[1];
                w.Write((byte)(isNull ? 0 : size));
                if (!isNull) w.Write(BitConverter.GetBytes(Convert.ToInt64(value, culture)), 0, size);
                break;
            case "numeric" or "decimal" or "money":
                w.Write((byte)(isNull ? 0 : 17));
                if (isNull) break;
                decimal number = Convert.ToDecimal(value, culture);
                w.Write((byte)(number < 0 ? 0 : 1));
                var bytes = new byte[16];
                new BigInteger(Math.Round(Math.Abs(number) * 10000)).TryWriteBytes(bytes, out _, isUnsigned: true);
                w.Write(bytes);
                break;
            case "datetime":
                w.Write((byte)(isNull ? 0 : 8));
                if (isNull) break;
                DateTime time = value is string text ? DateTime.Parse(text, culture) : Convert.ToDateTime(value, culture);
                w.Write((time.Date - new DateTime(1900, 1, 1)).Days);
                w.Write((uint)Math.Round(time.TimeOfDay.TotalMilliseconds * 0.3));
                break;
            case "float":
                w.Write((byte)(isNull ? 0 : 8));
                if (!isNull) w.Write(Convert.ToDouble(value, culture));
                break;
            default:
                if (isNull)
                {
                    w.Write((ushort)0xFFFF);
                    break;
                }
                string s = Convert.ToString(value, culture);
                if (s.Length > 4000) throw new NotSupportedException("A string longer than 4000 characters can't be sent.");
                w.Write((ushort)(s.Length * 2));
                w.Write(Encoding.Unicode.GetBytes(s));
                break;
        }
    }

    static void Error(BinaryWriter w, string message)
    {
        byte[] server = BVarChar("stand-in"), text = Encoding.Unicode.GetBytes(message);
        w.Write((byte)0xAA);
        w.Write((ushort)(4 + 1 + 1 + 2 + text.Length + server.Length + 1 + 4));
        w.Write(50000);
        w.Write((byte)1);
        w.Write((byte)16);
        w.Write((ushort)message.Length);
        w.Write(text);
        w.Write(server);
        w.Write((byte)0);
        w.Write(1);
        Done(w, DoneError, 0, 0);
    }

    static void EnvChange(BinaryWriter w, byte type, byte[] newValue, byte[] oldValue)
    {
        w.Write((byte)0xE3);
        w.Write((ushort)(1 + newValue.Length + oldValue.Length));
        w.Write(type);
        w.Write(newValue);
        w.Write(oldValue);
    }

    static void Done(BinaryWriter w, int status, ushort command, long count)
    {
        w.Write((byte)0xFD);
        w.Write((ushort)status);
        w.Write(command);
        w.Write(count);
    }

    static byte[] BVarChar(string s) => new[] { (byte)s.Length }.Concat(Encoding.Unicode.GetBytes(s)).ToArray();

    static byte[] BVarByte(byte[] b) => new[] { (byte)b.Length }.Concat(b).ToArray();
}
