// Stands in for Microsoft SQL Server: listens on 127.0.0.1:<port>, speaks TDS to System.Data.SqlClient
// and keeps each database as a SQLite file <name>.sqlite in <datafolder> (master always exists).
// Start: dotnet run --project stubs/SqlServer -- <port> <datafolder>
using System.Net;
using System.Net.Sockets;
using Microsoft.Data.Sqlite;
using SQLitePCL;

static class Server
{
    public static string Folder;

    static void Main(string[] args)
    {
        int port = 0;
        if (args.Length != 2 || !int.TryParse(args[0], out port))
        {
            Console.Error.WriteLine("usage: SqlServer <port> <datafolder>");
            Environment.Exit(2);
        }
        Folder = Path.GetFullPath(args[1]);
        Directory.CreateDirectory(Folder);
        if (FileOf("master") == null) Open(Path.Combine(Folder, "master.sqlite")).Dispose();
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port + ", databases in " + Folder);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }

    /// <summary>The SQLite file of a database, its name matched without regard to case as SQL Server does; null when there is none.</summary>
    public static string FileOf(string db) =>
        Directory.GetFiles(Folder, "*.sqlite").FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), db, StringComparison.OrdinalIgnoreCase));

    /// <summary>Database names, master first: DB_ID is the position in this list.</summary>
    public static string[] Databases() =>
        Directory.GetFiles(Folder, "*.sqlite").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n == "master" ? "" : n, StringComparer.OrdinalIgnoreCase).ToArray();

    public static SqliteConnection Open(string file)
    {
        var con = new SqliteConnection("Data Source=" + file + ";Pooling=False");
        con.Open();
        raw.sqlite3_busy_timeout(con.Handle, 30000);
        // Prerequisites' database check: SELECT DB_ID(@name)
        con.CreateFunction("DB_ID", (string name) => { int i = Array.FindIndex(Databases(), n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase)); return i < 0 ? (long?)null : i + 1; });
        return con;
    }
}

/// <summary>An error sent to the client as a TDS ERROR token, so SqlClient throws SqlException with this number and message.</summary>
class TdsError : Exception
{
    public readonly int Number;
    public TdsError(int number, string message) : base(message) { Number = number; }
}
