/*
 * Reseeds the database, runs the server stub as a child dotnet process on a free loopback port and
 * waits until it answers. Start and Type then drive the Plugin stub and return its screen text,
 * and Dispose kills the server.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using Npgsql;
using Silverlight;

namespace SilverlightShopping.Tests
{
    // The site started from its built dll by stubs/WebServer on a free loopback port, over the
    // database its Web.config names, emptied and filled with the rows the tests expect.
    public sealed class Site : IDisposable
    {
        private readonly Process server;

        public Site()
        {
            string tests = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../.."));
            // When the output folder sits three levels under the tests project, as bin/Debug/
            // followed by the framework folder does, build is that relative path, and the site and
            // the server stub are looked up at the same place under their own projects.
            string build = Path.GetRelativePath(tests, AppContext.BaseDirectory);
            string site = Path.Combine(tests, "../SilverlightShopping.Web", build, "SilverlightShopping.Web.dll");
            // The connection string is read from the first add element in the file, so it must
            // come before any other add element.
            XElement connection = XDocument.Load(Path.Combine(Path.GetDirectoryName(site), "Web.config")).Descendants("add").First();
            using (NpgsqlConnection db = new NpgsqlConnection(connection.Attribute("connectionString").Value))
            {
                db.Open();
                Execute(db, "TRUNCATE \"Orders\", \"Customers\", \"ShoppingItems\", sysdiagrams");
                Execute(db, "INSERT INTO \"ShoppingItems\" VALUES ($1, $2, $3, $4, $5, $6, $7)", 1, "Teapot", "A round teapot", "White", "teapot.png", 12.5, 3);
                Execute(db, "INSERT INTO \"ShoppingItems\" VALUES ($1, $2, $3, $4, $5, $6, $7)", 2, "Mug", "A tall mug", "Blue", "mug.png", 4.25, 10);
                Execute(db, "INSERT INTO \"Customers\" VALUES ($1, $2, $3, $4)", 1, "Ann", "ann@example.com", "France");
                Execute(db, "INSERT INTO \"Orders\" VALUES ($1, $2, $3, $4)", 1, 1, 2, new DateTime(2026, 12, 1));
                Execute(db, "INSERT INTO sysdiagrams VALUES ($1, $2, $3, $4, $5)", 1, "diagram", 1, 1, new byte[] { 1, 2 });
            }
            // Port 0 makes the system pick a free port; the listener is stopped at once so that
            // the server can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The site path becomes the server's first argument, and --urls with the address is
            // passed on to the web host.
            ProcessStartInfo start = new ProcessStartInfo("dotnet") { ArgumentList = { Path.Combine(tests, "../stubs/WebServer", build, "WebServer.dll"), site, "--urls", Address } };
            start.Environment["Logging__LogLevel__Default"] = "Warning";
            server = Process.Start(start);
            using (HttpClient http = new HttpClient())
            {
                // Any HTTP reply ends the loop, even the 404 the server gives for the root path. A
                // failed connection is retried every 300 ms, and after 100 retries the filter no
                // longer matches and the error escapes the constructor.
                for (int tries = 0; ; tries++)
                {
                    try
                    {
                        http.GetAsync(Address).Wait();
                        break;
                    }
                    catch (AggregateException) when (tries < 100)
                    {
                        Thread.Sleep(300);
                    }
                }
            }
        }

        public string Address { get; }

        // Starts the app as its program does, with its .xap served by the site or by the address given.
        public string Start(string address = null)
        {
            Plugin.Start(typeof(App).Assembly, new Uri((address ?? Address) + "/ClientBin/SilverlightShopping.xap"));
            return Plugin.Screen();
        }

        public string Type(string line)
        {
            Plugin.Type(line);
            return Plugin.Screen();
        }

        public void Dispose()
        {
            server.Kill();
        }

        private static void Execute(NpgsqlConnection db, string sql, params object[] values)
        {
            using (NpgsqlCommand command = new NpgsqlCommand(sql, db))
            {
                // The parameters carry no names, so they fill $1, $2 and onward in the order
                // given.
                foreach (object value in values)
                    command.Parameters.Add(new NpgsqlParameter { Value = value });
                command.ExecuteNonQuery();
            }
        }
    }
}
