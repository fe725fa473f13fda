// Stand-in for SQL Server: entry point — reads the settings, listens on 127.0.0.1 and serves each TDS client on a thread.
// Usage: dotnet SqlServer.dll [--port 1433] [--pg "Host=...;Database=erp"] [--log]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port = 1433;
            string pg = "Host=127.0.0.1;Port=5432;Username=postgres;Password=postgres;Database=erp";
            foreach (var dir in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
            {
                var file = Path.Combine(dir, "appsettings.json");
                if (!File.Exists(file)) continue;
                using var doc = JsonDocument.Parse(File.ReadAllText(file));
                if (doc.RootElement.TryGetProperty("Port", out var p)) port = p.GetInt32();
                if (doc.RootElement.TryGetProperty("Postgres", out var c)) pg = c.GetString();
                break;
            }
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
                else if (args[i] == "--pg" && i + 1 < args.Length) pg = args[++i];
                else if (args[i] == "--log") Session.Log = true;
            }
            // Accepts connections only on the loopback address, unlike SQL Server, which by
            // default listens on all of the machine's addresses once TCP is enabled.
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, PostgreSQL: {new Npgsql.NpgsqlConnectionStringBuilder(pg) { Password = null }}");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                new Thread(() =>
                {
                    using (client)
                        try { new Session(client.GetStream(), pg).Run(); }
                        catch (Exception e) { Console.Error.WriteLine("connection failed: " + e); }
                }) { IsBackground = true }.Start();
            }
        }
    }
}
