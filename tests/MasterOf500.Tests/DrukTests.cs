/*
 * Prints a generated grid through WydrukDataGridView to a PDF printer queue, handling the print
 * and preview dialogs through Okno.Modalne. A print counts as done when a fresh PDF appears in the
 * PDF folder of the home directory and the chosen queue has gained a job. A grid with no rows must
 * bring up no dialog at all.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Jalvezo;
using Xunit;

namespace MasterOf500.Tests
{
    // drukarką jest kolejka PDF (CUPS z cups-pdf, które .ci/run instaluje i uruchamia)
    public class DrukTests
    {
        static DataGridView Siatka(Form okno, int wiersze)
        {
            DataGridView siatka = Okno.Siatka(okno, wiersze);
            // Mono nie dziedziczy czcionki siatki w InheritedStyle kolumny (Windows tak), a wydruk jej używa
            foreach (DataGridViewColumn kolumna in siatka.Columns)
                kolumna.DefaultCellStyle.Font = siatka.Font;
            return siatka;
        }

        /// <summary>
        /// Counts the jobs of the queue Drugi. The -W all option lists completed jobs as well, so
        /// the count still rises after the job has finished.
        /// </summary>
        static int ZadaniaDrugi()
        {
            return Okno.Wyjscie("lpstat", "-W all -o Drugi").Split('\n').Count(w => w.StartsWith("Drugi-"));
        }

        [Fact]
        public void WydrukPoPotwierdzeniuDialoguZostawiaPlikPDF()
        {
            string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            // Starting one second before now means a PDF written within the same second still
            // counts as new.
            DateTime start = DateTime.Now.AddSeconds(-1);
            int przed = ZadaniaDrugi();
            using (Form okno = new Form())
            {
                DataGridView siatka = Siatka(okno, 3);
                // druga kolejka, "Drugi", nie jest domyślna: wydruk ma trafić tam, gdzie wskazał dialog
                Assert.True(Okno.Modalne(() => new WydrukDataGridView().Wydruk(siatka), dialog =>
                {
                    // The printer choice is the first ComboBox inside the first GroupBox of the
                    // print dialog.
                    dialog.Controls.OfType<GroupBox>().First().Controls.OfType<ComboBox>().First().SelectedItem = "Drugi";
                    dialog.AcceptButton.PerformClick();
                }));
            }
            bool jest = false;
            // Polls every half second for up to 30 seconds, since the PDF can appear after the
            // print call has returned.
            for (int i = 0; i < 60 && !jest; i++)
            {
                Thread.Sleep(500);
                jest = Directory.Exists(folder) && Directory.GetFiles(folder, "*.pdf").Any(p => File.GetLastWriteTime(p) > start);
            }
            Assert.True(jest, "brak nowego PDF w " + folder);
            Assert.True(ZadaniaDrugi() > przed, "brak nowego zadania w kolejce Drugi");
        }

        [Fact]
        public void PodgladPoDialoguIPustaSiatkaBezDialogu()
        {
            using (Form okno = new Form())
            {
                DataGridView siatka = Siatka(okno, 2);
                bool podglad = false;
                // Any modal dialog other than the preview is accepted; the preview itself is only
                // recorded and then closed.
                Okno.Modalne(() => new WydrukDataGridView().PodgladWydruku(siatka), dialog =>
                {
                    if (dialog is PrintPreviewDialog)
                    {
                        podglad = true;
                        dialog.Close();
                    }
                    else
                        dialog.AcceptButton.PerformClick();
                });
                Assert.True(podglad);

                siatka.Rows.Clear();
                // With no rows, neither call shows a modal window, so Modalne reports false.
                Assert.False(Okno.Modalne(() => new WydrukDataGridView().Wydruk(siatka), dialog => dialog.Close()));
                Assert.False(Okno.Modalne(() => new WydrukDataGridView().PodgladWydruku(siatka), dialog => dialog.Close()));
            }
        }
    }
}
