/*
 * Starts the Python script sqlserver.py from the stubs folder as a separate process for the
 * database tests. The constructor reads the listening port from the script's first output line,
 * and Dispose kills the process when xUnit disposes the fixture.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace MasterOf500.Tests
{
    // Uruchamia stubs/sqlserver.py (zastępstwo SQL Servera) na wolnym porcie i zatrzymuje go po testach
    public class SerwerSQL : IDisposable
    {
        readonly Process serwer;
        public readonly string Adres;

        public SerwerSQL()
        {
            string katalog = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output directory until it finds a folder that holds
            // stubs/sqlserver.py.
            while (!File.Exists(Path.Combine(katalog, "stubs", "sqlserver.py")))
                katalog = Path.GetDirectoryName(katalog);

            ProcessStartInfo info = new ProcessStartInfo("python3", "\"" + Path.Combine(katalog, "stubs", "sqlserver.py") + "\" 0");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            serwer = Process.Start(info);
            // The argument 0 leaves the choice of port to the script, and the port is the second
            // space-separated word of its first output line. The host,port form is how SqlClient
            // takes a non-default port.
            Adres = "127.0.0.1," + serwer.StandardOutput.ReadLine().Split(' ')[1];
        }

        public string ConnectionString
        {
            get { return "Data Source=" + Adres + ";Initial Catalog=sklep;User ID=sa;Password=x"; }
        }

        public void Dispose()
        {
            serwer.Kill();
            serwer.Dispose();
        }
    }
}
