using System.Data;
using System.IO;
using System.Windows.Forms;
using Jalvezo;
using Xunit;

namespace MasterOf500.Tests
{
    public class WagiTests
    {
        // wagi dodane i usunięte w zakładce "Wagi" trafiają do ListaWagXML, który czyta start
        [Fact]
        public void WagiZOknaZapisaneDoListaWagXML()
        {
            string plik = Application.StartupPath + "\\ListaWagXML";
            Program.TabelaWag = new DataTable("ListaWag");
            Program.TabelaWag.Columns.Add("ip", typeof(string));
            Program.TabelaWag.Columns.Add("nr", typeof(int));
            Program.ListaTowarow = new ClassListaTowarow();
            try
            {
                using (Form1 okno = new Form1())
                {
                    okno.Show();
                    TextBox ip = Okno.Pole<TextBox>(okno, "textBoxIP");
                    ip.Text = "192.168.1.20";
                    Okno.Kliknij(okno, "buttonDodajWage");
                    ip.Text = "192.168.1.21";
                    Okno.Kliknij(okno, "buttonDodajWage");
                    foreach (string zly in new[] { "waga1", "300.1.1.1" })
                    {
                        ip.Text = zly;
                        // Each rejected address must open a modal message; the callback closes it
                        // so the test can go on.
                        Assert.True(Okno.Modalne(() => Okno.Kliknij(okno, "buttonDodajWage"), komunikat => komunikat.Close()));
                    }
                    DataGridView siatka = Okno.Pole<DataGridView>(okno, "dataGridViewWagi");
                    siatka.CurrentCell = siatka.Rows[0].Cells[0];
                    Okno.Kliknij(okno, "buttonUsunWage");
                }

                DataTable wagi = new JalvezoFile().LoadDataTableFromXML(plik);
                Assert.Equal(1, wagi.Rows.Count);
                // The kept row keeps number 2, so the numbers are not shifted down after a
                // removal.
                Assert.Equal(new object[] { "192.168.1.21", 2 }, wagi.Rows[0].ItemArray);
            }
            finally
            {
                File.Delete(plik);
            }
        }
    }
}
