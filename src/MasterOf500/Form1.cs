using System;
using System.Windows.Forms;

namespace MasterOf500
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
            PokazListe();
        }

        //Podłącza aktualną listę towarów do okna
        private void PokazListe()
        {
            dataGridViewTowary.DataSource = Program.ListaTowarow.Tabela;
            textBoxNazwa.Text = Program.ListaTowarow.Nazwa;
            PokazStatus();
        }

        //Tytuł okna i pasek stanu z informacjami o liście
        private void PokazStatus()
        {
            Text = "MasterOf500 - " + Program.ListaTowarow.Filename;
            toolStripStatusLabelInfo.Text = Program.ListaTowarow.Info.Replace("\r", "").Replace("\n", " ").Trim();
            toolStripStatusLabelAktualizacja.Text = "Aktualizacja: " + Program.ListaTowarow.DataAktualizacjiAsString;
            toolStripStatusLabelKlawisze.Text = "Klawisze: " + string.Join(", ", Program.ListaTowarow.ListaDirectKeys);
        }

        //Zapamiętuje plik listy, żeby otworzyć go przy następnym uruchomieniu
        private void ZapamietajListe()
        {
            Parametry.LastUsedLista = Program.ListaTowarow.Filename;
            Parametry.SaveParameters();
        }

        private bool ZapiszListe()
        {
            if (Program.ListaTowarow.Zapisz(Program.ListaTowarow.Filename) == false)
                return false;
            Program.ListaTowarow.IsChanged = false;
            ZapamietajListe();
            PokazStatus();
            return true;
        }

        private void nowaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.ListaTowarow = new ClassListaTowarow();
            PokazListe();
        }

        private void otworzToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClassListaTowarow lista = new ClassListaTowarow();
            try
            {
                if (lista.Otworz("") == false)
                    return;
            }
            catch { return; }

            Program.ListaTowarow = lista;
            ZapamietajListe();
            PokazListe();
        }

        private void zapiszToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZapiszListe();
        }

        private void koniecToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void textBoxNazwa_TextChanged(object sender, EventArgs e)
        {
            if (Program.ListaTowarow.Nazwa == textBoxNazwa.Text)
                return;
            Program.ListaTowarow.Nazwa = textBoxNazwa.Text;
            Program.ListaTowarow.IsChanged = true;
            PokazStatus();
        }

        private void buttonDodaj_Click(object sender, EventArgs e)
        {
            ClassTowar towar = new ClassTowar();
            towar.symbol = textBoxSymbol.Text;
            towar.nazwa = textBoxNazwaTowaru.Text;
            towar.plu = textBoxPLU.Text;
            towar.directkey = (int)numericUpDownDirectKey.Value;

            if (Program.ListaTowarow.DodajDoListy(towar, false) == false)
                MessageBox.Show("Towar o symbolu " + towar.symbol + " jest już na liście.", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            PokazStatus();
        }

        private void buttonUsun_Click(object sender, EventArgs e)
        {
            if (dataGridViewTowary.CurrentRow == null)
                return;
            Program.ListaTowarow.UsunZListy(dataGridViewTowary.CurrentRow.Cells["symbol"].Value.ToString());
            PokazStatus();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Program.ListaTowarow.IsChanged == false)
                return;

            DialogResult odpowiedz = MessageBox.Show("Lista towarów została zmieniona. Czy zapisać zmiany?", "Komunikat", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (odpowiedz == DialogResult.Cancel || (odpowiedz == DialogResult.Yes && ZapiszListe() == false))
                e.Cancel = true;
        }
    }
}
