// Stands for SQL Server: one client connection (pre-login, login, SQL batch, RPC, attention).
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>An error the client sees as a SqlException.</summary>
sealed class SqlError(int number, string message, byte cls = 16) : Exception(message)
{
    public int Number = number;
    public byte Class = cls;
}

sealed class Session(TcpClient client)
{
    static readonly List<Session> live = new();
    static int lastSpid = 50;
    public readonly int Spid = Interlocked.Increment(ref lastSpid);
    readonly TdsStream io = new(client.GetStream());
    readonly Dictionary<string, SqliteConnection> open = new(StringComparer.OrdinalIgnoreCase);
    string loginDatabase;
    public string Database;
    public SqliteConnection Connection => open[Database];

    /// <summary>The sessions in a database whose clients are still connected.</summary>
    public static Session[] Live
    {
        get { lock (live) return live.Where(x => x.Database != null && x.Connected()).ToArray(); }
    }

    /// <summary>A socket the client has closed reads as readable and empty.</summary>
    bool Connected() => !(client.Client.Poll(0, SelectMode.SelectRead) && client.Available == 0);

    public void Run()
    {
        lock (live) live.Add(this);
        try
        {
            while (io.Read() is var (type, status, data))
            {
                var t = new Tokens();
                bool close = false;
                switch (type)
                {
                    case 0x12: io.Write(4, PreLogin()); continue;
                    case 0x10: close = !Login(data, t); break;
                    case 0x01: case 0x03:
                        // Only the database is put back; SQL Server's reset also drops temporary
                        // tables and restores SET options, which this SQLite connection keeps.
                        if ((status & 0x18) != 0) Database = loginDatabase; // connection reset (pool)
                        Request(type, data, t);
                        break;
                    // A batch here runs to its end before the next packet is read, so an attention
                    // only gets its acknowledgment and cancels nothing, unlike SQL Server.
                    case 0x06: t.Done(0xFD, Tokens.Attn, 0); break;
                    default: t.Message(true, 50000, 16, $"Request type {type} is not supported."); t.Done(0xFD, Tokens.Error, 0); break;
                }
                io.Write(4, t.ToArray());
                if (close) break;
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.WriteLine("session: " + e); }
        finally
        {
            lock (live) live.Remove(this);
            foreach (var c in open.Values) c.Dispose();
            client.Dispose();
        }
    }

    static byte[] PreLogin()
    {
        // VERSION, ENCRYPTION = not supported, INSTOPT, MARS = off
        return new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF, 11, 0, 0, 0, 0, 0, 2, 0, 0 };
    }

    /// <summary>
    /// Accepts any login name and password; only a database that cannot be opened fails the login,
    /// whereas SQL Server authenticates the user.
    /// </summary>
    bool Login(byte[] d, Tokens t)
    {
        string Field(int at) => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, at), BitConverter.ToUInt16(d, at + 2) * 2);
        int packetSize = BitConverter.ToInt32(d, 8);
        var database = Field(68);
        try
        {
            Use(database.Length > 0 ? database : "master", t);
        }
        catch (SqlError e)
        {
            t.Message(true, 4060, 11, $"Cannot open database \"{database}\" requested by the login. The login failed. ({e.Message})");
            t.Done(0xFD, Tokens.Error, 0);
            return false;
        }
        loginDatabase = Database;
        t.EnvChange(7, TdsType.DefaultCollation);
        t.EnvChange(2, "us_english", "");
        t.LoginAck();
        if (packetSize >= 512 && packetSize <= 32767) io.PacketSize = packetSize;
        t.EnvChange(4, io.PacketSize.ToString(), "4096");
        t.Done(0xFD, 0, 0);
        Console.WriteLine($"login {Field(40)} to {Database}");
        return true;
    }

    /// <summary>USE: opens the database (created from its scripts on first use) and tells the client.</summary>
    public void Use(string name, Tokens t)
    {
        if (!open.ContainsKey(name)) open[name] = Databases.Open(name);
        var old = Database ?? "master";
        Database = open.Keys.First(k => k.Equals(name, StringComparison.OrdinalIgnoreCase));
        t.EnvChange(1, Database, old);
    }

    void Request(byte type, byte[] data, Tokens t)
    {
        var r = new BinaryReader(new MemoryStream(data), Encoding.Unicode);
        r.BaseStream.Position = r.ReadUInt32(); // ALL_HEADERS
        if (type == 1)
        {
            var text = Encoding.Unicode.GetString(data, (int)r.BaseStream.Position, data.Length - (int)r.BaseStream.Position);
            try
            {
                Sql.Run(this, text, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase), t, 0xFD);
                t.Done(0xFD, 0, 0);
            }
            catch (Exception e) { Fail(t, e, 0xFD, ""); }
            return;
        }
        int nameLength = r.ReadUInt16();
        // Of the numbered system procedures only 10, sp_executesql, is known; any other id fails
        // as a missing procedure, while SQL Server runs sp_prepare, sp_execute and the rest.
        string proc = nameLength == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "(procedure id)") : new string(r.ReadChars(nameLength));
        r.ReadUInt16(); // option flags
        var names = new List<string>();
        var types = new List<TdsType>();
        var outputs = new List<bool>();
        var p = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        var values = new List<object>();
        try
        {
            while (r.BaseStream.Position < data.Length && data[r.BaseStream.Position] is not (0x80 or 0xFF or 0xFE))
            {
                names.Add(new string(r.ReadChars(r.ReadByte())));
                outputs.Add((r.ReadByte() & 1) != 0);
                types.Add(TdsType.Read(r));
                values.Add(types[^1].ReadValue(r));
                if (names[^1].Length > 0) p[names[^1]] = Sql.ToSqlite(values[^1]);
            }
            if (proc == "sp_executesql") Sql.Run(this, (string)values[0], p, t, 0xFF);
            else Procedures.Run(this, proc, p, t);
            var tail = new Tokens();
            tail.ReturnStatus(p.TryGetValue("@RETURN_VALUE", out var rv) && rv is not DBNull ? Convert.ToInt32(rv) : 0);
            for (int i = 0; i < names.Count; i++)
                if (outputs[i]) tail.ReturnValue(i, names[i], types[i], p.GetValueOrDefault(names[i]));
            tail.Done(0xFE, 0, 0);
            t.W.Write(tail.ToArray());
        }
        catch (Exception e) { Fail(t, e, 0xFE, proc); }
    }

    static void Fail(Tokens t, Exception e, byte done, string proc)
    {
        var se = e as SqlError;
        t.Message(true, se?.Number ?? 50000, se?.Class ?? 16, e.Message, proc);
        t.Done(done, Tokens.Error, 0);
    }
}
