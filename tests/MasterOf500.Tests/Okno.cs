/*
 * Shared test helpers. The assembly attribute makes all tests run one at a time, TestZKatalogiem
 * gives each test class instance its own temporary directory, and Okno drives Windows Forms
 * windows by control name. Okno.Modalne pairs an action that blocks in a modal window with a
 * handler that a timer calls on that window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;

// Testy dzielą stan statyczny programu (Program, Parametry), więc idą po kolei.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MasterOf500.Tests
{
    // Katalog tymczasowy testu, usuwany po nim
    public abstract class TestZKatalogiem : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps the directories of different test instances apart.
        /// </summary>
        protected readonly string katalog = Path.Combine(Path.GetTempPath(), "masterof500_" + Guid.NewGuid().ToString("N"));

        protected TestZKatalogiem()
        {
            Directory.CreateDirectory(katalog);
        }

        public void Dispose()
        {
            // The recursive delete removes whatever files the test left behind.
            Directory.Delete(katalog, true);
        }
    }

    // Dostęp do kontrolek okna po nazwach nadanych w Form1.Designer.cs
    static class Okno
    {
        public static T Pole<T>(Form okno, string nazwa) where T : Control
        {
            // Searches all nested controls; a name that does not exist throws on the index.
            return (T)okno.Controls.Find(nazwa, true)[0];
        }

        public static void Menu(Form okno, string nazwa)
        {
            // Only the items one level under each top-level menu are searched, and every match is
            // clicked. DoEvents then lets queued window messages run.
            foreach (ToolStripMenuItem menu in okno.MainMenuStrip.Items)
                if (menu.DropDownItems[nazwa] != null)
                    menu.DropDownItems[nazwa].PerformClick();
            Application.DoEvents();
        }

        public static void Kliknij(Form okno, string nazwa)
        {
            // Przycisk działa tylko na widocznej zakładce
            Button przycisk = Pole<Button>(okno, nazwa);
            // The button must sit directly on a TabPage inside a TabControl, otherwise the casts
            // throw.
            TabPage zakladka = (TabPage)przycisk.Parent;
            ((TabControl)zakladka.Parent).SelectedTab = zakladka;
            przycisk.PerformClick();
            Application.DoEvents();
        }

        // Wykonuje akcję, która otwiera okno modalne (komunikat, dialog), i oddaje to okno obsłudze
        public static bool Modalne(Action akcja, Action<Form> obsluga)
        {
            bool bylo = false;
            // The timer ticks on the UI thread while the modal window's own message loop runs, so
            // the handler runs while akcja is still blocked. The handler must close the window, or
            // akcja never returns. If no modal window opens, akcja normally returns before any
            // tick, and the result stays false.
            Timer zegar = new Timer();
            zegar.Interval = 200;
            zegar.Tick += delegate
            {
                foreach (Form okno in Application.OpenForms)
                    if (okno.Modal)
                    {
                        bylo = true;
                        obsluga(okno);
                        // Only the first modal form found on a tick is handled.
                        return;
                    }
            };
            zegar.Start();
            akcja();
            zegar.Dispose();
            return bylo;
        }

        // Siatka z kolumnami symbol i nazwa oraz podaną liczbą wierszy, na pokazanym oknie
        public static DataGridView Siatka(Form okno, int wiersze)
        {
            DataGridView siatka = new DataGridView();
            // Without the extra new-row line, the row count equals the requested number.
            siatka.AllowUserToAddRows = false;
            siatka.Columns.Add("symbol", "Symbol");
            siatka.Columns.Add("nazwa", "Nazwa");
            for (int i = 0; i < wiersze; i++)
                siatka.Rows.Add("T" + i, "Towar żółty " + i);
            okno.Controls.Add(siatka);
            okno.Show();
            return siatka;
        }

        // Standardowe wyjście polecenia, po jego zakończeniu
        public static string Wyjscie(string polecenie, string argumenty)
        {
            ProcessStartInfo info = new ProcessStartInfo(polecenie, argumenty);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process p = Process.Start(info))
            {
                // Output is read to the end before waiting, so a full pipe cannot stall the child
                // process while this side waits for it to exit.
                string wynik = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return wynik;
            }
        }

        public static string Status(Form okno, string nazwa)
        {
            // Items of the status strip named statusStrip1 are looked up by item name.
            return Pole<StatusStrip>(okno, "statusStrip1").Items[nazwa].Text;
        }
    }
}
