// Stand-in for SQL Server: starts the TDS server on 127.0.0.1 with the port and data folder of
// App.config (Port, default 1433; DataDirectory, default "data" beside the exe). Given a database
// name and a script file, it loads the script into that database instead (batches split at "GO"
// lines, as sqlcmd does) and ends.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (!int.TryParse(ConfigurationManager.AppSettings["Port"], out port)) port = 1433;
            var data = ConfigurationManager.AppSettings["DataDirectory"];
            if (string.IsNullOrEmpty(data)) data = "data";
            data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, data);
            if (args.Length == 2)
            {
                try
                {
                    int batches = LoadScript(data, args[0], args[1]);
                    Console.WriteLine(args[1] + ": " + batches + " batches loaded into " + args[0] + " (" + Path.GetFullPath(data) + ")");
                    return 0;
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                    return 1;
                }
            }
            var server = new TdsServer(port, data);
            server.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + server.Port + ", databases in " + Path.GetFullPath(data));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>Runs a script's batches (split at "GO" lines) in the database, in order; stops at the
        /// first batch that fails, naming its first line. Returns the number of batches run.</summary>
        public static int LoadScript(string dataDirectory, string database, string scriptFile)
        {
            Directory.CreateDirectory(dataDirectory);
            var lines = File.ReadAllLines(scriptFile, Encoding.UTF8);
            int count = 0, start = 0;
            using (var engine = new Engine(Path.GetFullPath(dataDirectory)))
            {
                engine.Use(database);
                for (int i = 0; i <= lines.Length; i++)
                {
                    if (i < lines.Length && !Regex.IsMatch(lines[i], @"^\s*go\s*$", RegexOptions.IgnoreCase)) continue;
                    var batch = string.Join("\n", lines, start, i - start);
                    if (batch.Trim().Length > 0)
                    {
                        try { engine.ExecuteBatch(batch, new List<object>()); }
                        catch (Exception e) { throw new TsqlException(scriptFile + ", line " + (start + 1) + ": " + e.Message); }
                        count++;
                    }
                    start = i + 1;
                }
            }
            return count;
        }
    }
}
