// Stand-in for SQL Server: speaks enough TDS for the site's System.Data.SqlClient and hands the statements to SQLite.
// SQL Server cannot be had on these machines; this program listens on 127.0.0.1 and keeps one SQLite file per
// database name in the data folder.
//
//   dotnet SqlServer.dll --port 1433 --data <folder> --init FenlaBex=db/schema.sql --init FenlaBexEn=db/schema.sql ...
//
// --init DB=FILE runs FILE (batches split on lines reading GO) against database DB, in the order given, only
// when the data folder is new (missing or empty). Any login and password are accepted; LOGIN7's database
// selects the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            int port = 1433;
            string data = "data";
            var inits = new List<(string db, string file)>();
            for (int i = 0; i < args.Length; i++)
            {
                string next = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--port": port = int.Parse(next); i++; break;
                    case "--data": data = next; i++; break;
                    case "--init":
                        int eq = next?.IndexOf('=') ?? -1;
                        if (eq <= 0) { Console.Error.WriteLine("--init needs DB=FILE"); return 2; }
                        inits.Add((next.Substring(0, eq), next.Substring(eq + 1)));
                        i++;
                        break;
                    default:
                        Console.Error.WriteLine("usage: SqlServer --port N --data FOLDER [--init DB=FILE]...");
                        return 2;
                }
            }
            data = Path.GetFullPath(data);
            bool isNew = !Directory.Exists(data) || !Directory.EnumerateFileSystemEntries(data).Any();
            Directory.CreateDirectory(data);
            if (isNew)
            {
                int errors = 0;
                foreach (var (db, file) in inits) errors += RunScript(data, db, file);
                if (errors > 0) Console.Error.WriteLine("SqlServer stand-in: " + errors + " error(s) in init scripts");
            }

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SqlServer stand-in listening on 127.0.0.1:" + port);
            Console.Out.Flush();
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                var conn = new Connection(client, data);
                new Thread(conn.Run) { IsBackground = true }.Start();
            }
        }

        class Discard : IOutput
        {
            public void Result(ResultSet rs) { }
            public void Done(bool inProc, int curCmd, long count, bool counted) { }
        }

        static int RunScript(string folder, string db, string file)
        {
            if (!File.Exists(file))
            {
                Console.Error.WriteLine("init script not found: " + file);
                return 1;
            }
            string text = File.ReadAllText(file);
            var batches = Regex.Split(text, @"^[ \t]*GO[ \t]*;?[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            int errors = 0;
            using var s = new Session(folder, db, new Discard());
            foreach (var batch in batches)
            {
                if (batch.Trim().Length == 0) continue;
                try { s.ExecBatch(batch, new Scope(), false); }
                catch (Exception e)
                {
                    errors++;
                    Console.Error.WriteLine(file + " (" + db + "): " + e.Message);
                    Console.Error.WriteLine("  in: " + (s.FailedStatement ?? batch.Trim()));
                }
            }
            while (s.TranCount > 0) s.Commit();
            return errors;
        }
    }
}
