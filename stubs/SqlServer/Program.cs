// Stands for SQL Server (and its SQL Browser): a loopback TDS server that executes on SQLite, one file per database.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;

namespace SqlServerStandIn;

/// <summary>Settings: stubs/SqlServer/settings.json (folders relative to that file).</summary>
sealed class Settings
{
    public int Port { get; set; }
    public string Instance { get; set; }
    public string DataFolder { get; set; }
    public string[] DatabasesFolders { get; set; }
}

static class Server
{
    public static string Name = Environment.MachineName.ToUpperInvariant();
    public static Settings Settings;

    static void Main(string[] args)
    {
        var file = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "..", "settings.json"));
        Settings = JsonSerializer.Deserialize<Settings>(File.ReadAllText(file), new JsonSerializerOptions { ReadCommentHandling = JsonCommentHandling.Skip });
        var dir = Path.GetDirectoryName(file);
        Settings.DataFolder = Path.GetFullPath(Path.Combine(dir, Settings.DataFolder));
        Settings.DatabasesFolders = Settings.DatabasesFolders.Select(f => Path.GetFullPath(Path.Combine(dir, f))).ToArray();
        Directory.CreateDirectory(Settings.DataFolder);
        // Listens on loopback only, so only clients on this machine connect, unlike SQL Server,
        // which can take network connections.
        var listener = new TcpListener(IPAddress.Loopback, Settings.Port);
        try { listener.Start(); }
        catch (SocketException e) { Console.Error.WriteLine($"Cannot listen on 127.0.0.1,{Settings.Port}: {e.Message}"); Environment.Exit(1); }
        new Thread(Browser) { IsBackground = true }.Start();
        Console.WriteLine($"{Name}\\{Settings.Instance} listening on 127.0.0.1,{Settings.Port}; data in {Settings.DataFolder}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }

    /// <summary>SQL Browser (SSRP, UDP 1434): tells the instance's TCP port.</summary>
    static void Browser()
    {
        UdpClient udp;
        try { udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 1434)); }
        catch (SocketException e) { Console.WriteLine("SQL Browser not started: " + e.Message); return; }
        while (true)
        {
            var from = new IPEndPoint(IPAddress.Any, 0);
            var req = udp.Receive(ref from);
            bool all = req.Length > 0 && req[0] is 2 or 3;
            bool mine = req.Length > 1 && req[0] == 4
                && Encoding.ASCII.GetString(req, 1, req.Length - 1).TrimEnd('\0').Equals(Settings.Instance, StringComparison.OrdinalIgnoreCase);
            if (!all && !mine) continue;
            var text = Encoding.ASCII.GetBytes($"ServerName;{Name};InstanceName;{Settings.Instance};IsClustered;No;Version;11.0.0.0;tcp;{Settings.Port};;");
            var reply = new byte[text.Length + 3];
            reply[0] = 5; reply[1] = (byte)text.Length; reply[2] = (byte)(text.Length >> 8);
            text.CopyTo(reply, 3);
            udp.Send(reply, reply.Length, from);
        }
    }
}
