/*
 * Tests the Jalvezo helper classes one call at a time: file export and import, XML and text
 * reading, hashes and name cleanup, encryption, system checks, serial port lists and page
 * download. Each test instance gets its own temporary directory from TestZKatalogiem, and Plik
 * maps a file name into it, so files never collide between tests. Exported text is read back as
 * code page 1250.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Jalvezo;
using Xunit;

namespace MasterOf500.Tests
{
    public class JalvezoTests : TestZKatalogiem
    {
        readonly JalvezoFile pliki = new JalvezoFile();
        static readonly Encoding cp1250 = Encoding.GetEncoding(1250);

        string Plik(string nazwa)
        {
            return Path.Combine(katalog, nazwa);
        }

        [Fact]
        public void Export2CSVPomijaUkryteKolumnyINaglowkiNaZadanie()
        {
            using (Form okno = new Form())
            {
                DataGridView siatka = Okno.Siatka(okno, 1);
                siatka.Columns.Add("ukryta", "Ukryta");
                siatka.Columns["ukryta"].Visible = false;

                // The fourth argument chooses whether a header line is written. The hidden column
                // is left out of both files, and fields are joined with semicolons.
                pliki.Export2CSV(siatka, Plik("z.csv"), false, true);
                pliki.Export2CSV(siatka, Plik("bez.csv"), false, false, "propozycja.csv");

                Assert.Equal(new[] { "Symbol;Nazwa", "T0;Towar żółty 0" }, File.ReadAllLines(Plik("z.csv"), cp1250));
                Assert.Equal(new[] { "T0;Towar żółty 0" }, File.ReadAllLines(Plik("bez.csv"), cp1250));

                // bez widocznych kolumn zapis się nie udaje: komunikat o błędzie, plik zwolniony
                siatka.Columns[0].Visible = siatka.Columns[1].Visible = false;
                string tytul = null;
                // The failed export reports through a modal message box, whose title is captured
                // before the box is closed.
                Okno.Modalne(() => pliki.Export2CSV(siatka, Plik("z.csv"), true, true, ""), dialog => { tytul = dialog.Text; dialog.Close(); });
                Assert.Equal("Błąd", tytul);
                File.WriteAllText(Plik("z.csv"), "");
            }
        }

        [Fact]
        public void ExportDataTableIImportZNazwamiKolumn()
        {
            DataTable tabela = new DataTable();
            tabela.Columns.Add("symbol");
            tabela.Columns.Add("cena");
            tabela.Rows.Add("KARP", "24,00");
            // ExportDataTable returns 1 on success, and with the header flag on, the first line
            // holds the column names.
            Assert.Equal(1, pliki.ExportDataTable(tabela, Plik("t.txt"), ";", true));

            DataTable zPliku = pliki.ImportFile2DataTable(Plik("t.txt"), ";", null, false, true);
            Assert.Equal("cena", zPliku.Columns[1].ColumnName);
            Assert.Equal(new object[] { "KARP", "24,00" }, zPliku.Rows[0].ItemArray);

            // Without the header flag, the name line is read as data, so the one-row table comes
            // back with two rows. Generated names are used, and the second column becomes
            // kolumna_1.
            DataTable auto = pliki.ImportFile2DataTable(Plik("t.txt"), ";", null, true, false);
            Assert.Equal("kolumna_1", auto.Columns[1].ColumnName);
            Assert.Equal(2, auto.Rows.Count);

            // Names passed in by the caller label the columns when neither flag is set.
            DataTable podane = pliki.ImportFile2DataTable(Plik("t.txt"), ";", new[] { "a", "b" }, false, false);
            Assert.Equal("b", podane.Columns[1].ColumnName);

            // A missing file gives null instead of an empty table.
            Assert.Null(pliki.ImportFile2DataTable(Plik("brak.txt"), ";", null, true, false));
            // The appended line has three fields against two header columns, and such a file gives
            // null rather than a partial table.
            File.AppendAllText(Plik("t.txt"), "KARP;24,00;nadmiar\r\n");
            Assert.Null(pliki.ImportFile2DataTable(Plik("t.txt"), ";", null, false, true));
        }

        [Fact]
        public void XMLICzytajPlik()
        {
            DataTable tabela = new DataTable("Test");
            tabela.Columns.Add("nazwa");
            tabela.Rows.Add("Żółw");
            // The table round-trips through XML with its Polish letters intact, while text that is
            // not XML loads as null.
            Assert.True(pliki.SaveDataTableAsXML(tabela, Plik("t.xml")));
            Assert.Equal("Żółw", pliki.LoadDataTableFromXML(Plik("t.xml")).Rows[0]["nazwa"]);
            File.WriteAllText(Plik("zly.xml"), "to nie XML");
            Assert.Null(pliki.LoadDataTableFromXML(Plik("zly.xml")));

            File.WriteAllText(Plik("1250.txt"), "Zażółć", cp1250);
            File.WriteAllText(Plik("utf8.txt"), "Zażółć");
            // The flag selects the encoding: true reads code page 1250, and false reads the UTF-8
            // that File.WriteAllText writes by default. A missing file reads as an empty string.
            Assert.Equal("Zażółć", pliki.CzytajPlik(Plik("1250.txt"), true));
            Assert.Equal("Zażółć", pliki.CzytajPlik(Plik("utf8.txt"), false));
            Assert.Equal("", pliki.CzytajPlik(Plik("brak.txt"), true));
        }

        [Fact]
        public void SkrotyMD5INazwy()
        {
            Common common = new Common();
            // Worked example for the numbers-only form below: of the digest bytes 90 01 50 98 3C
            // D2 4F B0 D6 96 3F 7D 28 E1 7F 72, the ones written without letters are 90, 01, 50,
            // 98, 96, 28 and 72, joined in order.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", common.getMd5Hash("abc"));
            // tylko bajty, których zapis szesnastkowy nie ma liter
            Assert.Equal("90015098962872", common.getMd5HashOnlyNumbers("abc"));
            // The nine forbidden path characters and the space after them end up as a single
            // underscore.
            Assert.Equal("a_b.txt", Common.ZamienNazwe("a/\\?<>|*:\" b.txt"));
            // Both lower and upper case Polish letters map to plain ASCII letters.
            Assert.Equal("Zazolc gesla jazn ZOLW", common.UsunPolskieLitery("Zażółć gęślą jaźń ŻÓŁW"));
        }

        [Fact]
        public void SzyfrowanieIWersjaDemo()
        {
            // Decrypt with the same key restores the text. Input that is not Base64 gives a
            // message beginning with Wrong Input. instead of throwing.
            string zaszyfrowane = Common.Encrypt("Hasło123", "klucz");
            Assert.NotEqual("Hasło123", zaszyfrowane);
            Assert.Equal("Hasło123", Common.Decrypt(zaszyfrowane, "klucz"));
            Assert.StartsWith("Wrong Input.", Common.Decrypt("to nie base64!", "klucz"));

            Common common = new Common();
            // CheckDemo returns true with an empty first argument, with an empty second argument
            // and with both filled.
            Assert.True(common.CheckDemo("", "123", "klucz"));
            Assert.True(common.CheckDemo("ABC-1", "", "klucz"));
            Assert.True(common.CheckDemo("ABC-1", "123", "klucz"));
        }

        [Fact]
        public void SystemIProgramFiles()
        {
            Common common = new Common();
            Version wersja = Environment.OSVersion.Version;
            // OS() packs the version as major times 100 plus minor, so version 6.1 would give 601.
            Assert.Equal(wersja.Major * 100 + wersja.Minor, common.OS());

            Environment.SetEnvironmentVariable("ProgramFiles", "/opt/programy");
            // Is64bitOS follows whether ProgramFiles(x86) is set, and ProgramFilesX86 falls back
            // to ProgramFiles when that variable is missing.
            Environment.SetEnvironmentVariable("ProgramFiles(x86)", null);
            Assert.False(common.Is64bitOS);
            Assert.Equal("/opt/programy", common.ProgramFilesX86);
            Environment.SetEnvironmentVariable("ProgramFiles(x86)", "/opt/programy86");
            Assert.True(common.Is64bitOS);
            Assert.Equal("/opt/programy86", common.ProgramFilesX86);
            // The variable is cleared again because environment changes last for the rest of the
            // test process.
            Environment.SetEnvironmentVariable("ProgramFiles(x86)", null);
        }

        // na Linuksie porty to /dev/tty*, bez numeru COM: lista i ComboBox zostają jak przyszły
        [Fact]
        public void PortyCOM()
        {
            Assert.Equal(SerialPort.GetPortNames(), new ComLib().GetComPorts());
            ComboBox porty = new ComboBox();
            porty.Items.Add("COM99");
            // The placeholder COM99 is gone afterwards, so the method replaces the items instead
            // of adding to them.
            new ComLib().GetComPorts2ComboBox(porty);
            Assert.Equal(SerialPort.GetPortNames(), porty.Items.Cast<string>());
        }

        [Fact]
        public void DownloadWebPagePobieraStrone()
        {
            // Binding to port 0 lets the system pick a free port, which is released at once and
            // handed to HttpListener.
            TcpListener wolny = new TcpListener(IPAddress.Loopback, 0);
            wolny.Start();
            int port = ((IPEndPoint)wolny.LocalEndpoint).Port;
            wolny.Stop();
            using (HttpListener serwer = new HttpListener())
            {
                serwer.Prefixes.Add("http://127.0.0.1:" + port + "/");
                serwer.Start();
                string naglowki = null;
                // The server thread answers exactly one request and records its User-Agent and
                // Referer.
                Thread watek = new Thread(() =>
                {
                    HttpListenerContext zapytanie = serwer.GetContext();
                    naglowki = zapytanie.Request.UserAgent + "|" + zapytanie.Request.Headers["Referer"];
                    byte[] strona = Encoding.UTF8.GetBytes("<html>Cennik</html>");
                    zapytanie.Response.OutputStream.Write(strona, 0, strona.Length);
                    zapytanie.Response.Close();
                });
                watek.Start();

                Assert.Equal("<html>Cennik</html>", new JalvezoNet().DownloadWebPage("http://127.0.0.1:" + port + "/cennik"));
                // Join waits for the handler, so the recorded headers are set before they are
                // compared; the expected pair is the one DownloadWebPage sends.
                watek.Join();
                Assert.Equal(".NET Framework/2.0|http://www.vendor.example/", naglowki);
            }
        }
    }
}
