/*
 * Runs the built program as a separate mono process from a copied folder and checks what it leaves
 * behind after starting. The test saves a named list, writes a config that names it as the last
 * used list, and saves a weight table that has only an ip column. It then polls the window names
 * on the display until a window titled with the list path appears, and kills the process. Finally
 * it checks that each weight row got a number and that some config under katalog contains
 * WybranaCena=1.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Jalvezo;
using Xunit;

namespace MasterOf500.Tests
{
    public class StartTests : TestZKatalogiem
    {
        // zbudowany program uruchomiony w kopii swojego folderu
        [Fact]
        public void StartZapisujeUstawieniaUzupelniaListeWagIOtwieraOstatniaListe()
        {
            string folder = Path.Combine(katalog, "program");
            string home = Path.Combine(katalog, "home");
            Directory.CreateDirectory(folder);
            Directory.CreateDirectory(home);
            // CodeBase is a file URI, and LocalPath turns it into the folder holding the built exe
            // and dll.
            string zbudowany = Path.GetDirectoryName(new Uri(typeof(Program).Assembly.CodeBase).LocalPath);
            foreach (string plik in new[] { "MasterOf500.exe", "Jalvezo.dll" })
                File.Copy(Path.Combine(zbudowany, plik), Path.Combine(folder, plik));

            string lista = Path.Combine(katalog, "ryby.xml");
            ClassListaTowarow zapisana = new ClassListaTowarow();
            zapisana.Otworz(lista);
            zapisana.Nazwa = "Ryby";
            Assert.True(zapisana.Zapisz(lista));
            File.WriteAllText(Path.Combine(folder, "MasterOf500.cfg"), "LastUsedLista=" + lista + "\n");
            DataTable stareWagi = new DataTable("ListaWag");
            stareWagi.Columns.Add("ip", typeof(string));
            stareWagi.Rows.Add("10.0.0.5");
            stareWagi.Rows.Add("10.0.0.6");
            // The table has no nr column, so the later check shows that the program added the
            // numbers itself.
            new JalvezoFile().SaveDataTableAsXML(stareWagi, Path.Combine(folder, "ListaWagXML"));

            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "MasterOf500.exe") + "\"");
            info.UseShellExecute = false;
            info.WorkingDirectory = folder;
            // HOME points inside katalog and XDG_CONFIG_HOME is removed, so settings written under
            // home stay where the final search looks.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["HOME"] = home;
            info.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            // The quotes are included because xwininfo prints each window name inside quotes.
            string tytul = "\"MasterOf500 - " + lista + "\"";
            bool otwarta = false;
            using (Process program = Process.Start(info))
            {
                // There are at most 120 polls 500 ms apart, about one minute, and the loop stops
                // early once the window shows or the process ends.
                for (int i = 0; i < 120 && !otwarta && !program.HasExited; i++)
                {
                    Thread.Sleep(500);
                    otwarta = Okno.Wyjscie("xwininfo", "-root -tree").Contains(tytul); // nazwy okien na ekranie Xvfb
                }
                if (!program.HasExited)
                    program.Kill();
            }

            Assert.True(otwarta, "brak okna " + tytul);
            DataTable wagi = new JalvezoFile().LoadDataTableFromXML(Path.Combine(folder, "ListaWagXML"));
            Assert.Equal(new object[] { "10.0.0.6", 2 }, wagi.Rows[1].ItemArray);
            // The search covers all subfolders because the config may be written in the program
            // folder or under home.
            string[] ustawienia = Directory.GetFiles(katalog, "MasterOf500.cfg", SearchOption.AllDirectories);
            Assert.Contains(ustawienia, u => File.ReadAllText(u).Contains("WybranaCena=1"));
        }
    }
}
