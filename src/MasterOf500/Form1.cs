/*
 * The main window edits three shared things: the product list in Program.ListaTowarow, the scale
 * table Program.TabelaWag and the SQL connection settings in Parametry. Its grids are bound
 * directly to these objects. Each handler changes the shared data and then calls PokazListe or
 * PokazStatus to refresh the title and status bar. Saving a list also stores its file name in
 * Parametry, and scale changes are written to an XML file after every add or remove. On closing,
 * IsChanged decides whether the user is asked to save the list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Jalvezo;

namespace MasterOf500
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it writes into the grid and text box
            // created there.
            PokazListe();
            dataGridViewWagi.DataSource = Program.TabelaWag;

            textBoxSerwer.Text = Parametry.SQL_Server;
            textBoxBaza.Text = Parametry.SQL_Database;
            textBoxUzytkownik.Text = Parametry.SQL_User;
            textBoxHaslo.Text = Parametry.SQL_Password;
            checkBoxNTAuthority.Checked = Parametry.SQL_NTAuthority;
        }

        //Podłącza aktualną listę towarów do okna
        private void PokazListe()
        {
            dataGridViewTowary.DataSource = Program.ListaTowarow.Tabela;
            // Setting this fires textBoxNazwa_TextChanged. The text now equals the list's name, so
            // that handler returns without marking the list changed.
            textBoxNazwa.Text = Program.ListaTowarow.Nazwa;
            PokazStatus();
        }

        //Tytuł okna i pasek stanu z informacjami o liście
        private void PokazStatus()
        {
            Text = "MasterOf500 - " + Program.ListaTowarow.Filename;
            // Info may span several lines. Carriage returns are dropped and line feeds become
            // spaces so it fits the one-line label, e.g. "a\r\nb" becomes "a b".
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
            // Saves under the list's current file name. On failure IsChanged stays set and the
            // remembered file is left as it was.
            if (Program.ListaTowarow.Zapisz(Program.ListaTowarow.Filename) == false)
                return false;
            Program.ListaTowarow.IsChanged = false;
            ZapamietajListe();
            PokazStatus();
            return true;
        }

        private void nowaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Replaces the shared list at once, without asking about unsaved changes in the old
            // one.
            Program.ListaTowarow = new ClassListaTowarow();
            PokazListe();
        }

        private void otworzToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens into a separate object, so a false result or an exception leaves the current
            // list untouched.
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

        //Odczytuje z bazy sklepu aktualne ceny wszystkich towarów z listy
        private void aktualizujCenyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each row is rebuilt into a ClassTowar priced with WybranaCenaAktualizacja and passed
            // to Aktualizuj. The casts expect termin to hold a DateTime and directkey and code to
            // hold ints.
            foreach (DataRow wiersz in Program.ListaTowarow.Tabela.Rows)
            {
                ClassTowar towar = new ClassTowar();
                towar.symbol = wiersz["symbol"].ToString();
                towar.nazwa = wiersz["nazwa"].ToString();
                towar.plu = wiersz["plu"].ToString();
                towar.ean = wiersz["ean"].ToString();
                towar.termin = (DateTime)wiersz["termin"];
                towar.terminstring = wiersz["terminstring"].ToString();
                towar.directkey = (int)wiersz["directkey"];
                towar.grupa = wiersz["grupa"].ToString();
                towar.code = (int)wiersz["code"];
                towar.cena_detaliczna = towar.AktualnaCenaDetalicznaBrutto(Parametry.WybranaCenaAktualizacja);
                Program.ListaTowarow.Aktualizuj(towar);
            }
            // The list is marked changed even if no price moved, so closing will still prompt.
            Program.ListaTowarow.DataAktualizacji = DateTime.Now;
            Program.ListaTowarow.IsChanged = true;
            PokazStatus();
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
            // New items are priced with WybranaCena, not with the setting used by the price
            // update.
            towar.cena_detaliczna = towar.AktualnaCenaDetalicznaBrutto(Parametry.WybranaCena);

            // A false result is reported to the user as a symbol that is already on the list.
            if (Program.ListaTowarow.DodajDoListy(towar, false) == false)
                MessageBox.Show("Towar o symbolu " + towar.symbol + " jest już na liście.", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            PokazStatus();
        }

        private void buttonUsun_Click(object sender, EventArgs e)
        {
            if (dataGridViewTowary.CurrentRow == null)
                return;
            // The row to remove is identified by the value in the selected row's symbol column.
            Program.ListaTowarow.UsunZListy(dataGridViewTowary.CurrentRow.Cells["symbol"].Value.ToString());
            PokazStatus();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Program.ListaTowarow.IsChanged == false)
                return;

            DialogResult odpowiedz = MessageBox.Show("Lista towarów została zmieniona. Czy zapisać zmiany?", "Komunikat", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // Cancel keeps the form open, and so does Yes when the save fails. No closes without
            // saving.
            if (odpowiedz == DialogResult.Cancel || (odpowiedz == DialogResult.Yes && ZapiszListe() == false))
                e.Cancel = true;
        }

        private void buttonDodajWage_Click(object sender, EventArgs e)
        {
            ClassWaga waga = new ClassWaga();
            waga.IPString = textBoxIP.Text;
            // Rejected if ValidateAdress fails or if assigning to IPString altered the text, so
            // only an address kept exactly as typed is added.
            if (waga.ValidateAdress(textBoxIP.Text) == false || waga.IPString != textBoxIP.Text)
            {
                MessageBox.Show("Niepoprawny adres IP wagi: " + textBoxIP.Text, "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The second column gets twice the row count taken before adding: 0 for the first
            // scale, 2 for the second, 4 for the third.
            Program.TabelaWag.Rows.Add(waga.IPString, Program.TabelaWag.Rows.Count * 2);
            ZapiszWagi();
        }

        private void buttonUsunWage_Click(object sender, EventArgs e)
        {
            if (dataGridViewWagi.CurrentRow == null)
                return;
            Program.TabelaWag.Rows.Remove(((DataRowView)dataGridViewWagi.CurrentRow.DataBoundItem).Row);
            ZapiszWagi();
        }

        //Listę wag czyta Program.Main przy starcie
        private void ZapiszWagi()
        {
            // Written next to the executable under the name ListaWagXML.
            new JalvezoFile().SaveDataTableAsXML(Program.TabelaWag, Application.StartupPath + "\\ListaWagXML");
        }

        //Przepisuje do parametrów dane połączenia wpisane w zakładce "Połączenie"
        private void PobierzPolaczenie()
        {
            Parametry.SQL_Server = textBoxSerwer.Text;
            Parametry.SQL_Database = textBoxBaza.Text;
            Parametry.SQL_User = textBoxUzytkownik.Text;
            Parametry.SQL_Password = textBoxHaslo.Text;
            Parametry.SQL_NTAuthority = checkBoxNTAuthority.Checked;
        }

        private void buttonTestuj_Click(object sender, EventArgs e)
        {
            PobierzPolaczenie();
            // PobierzPolaczenie runs first, so the test uses the values as typed. Those values
            // stay in Parametry even if they are never saved.
            new JalvezoSQL().TestSQLConnection(Parametry.GetConnectionString(), true);
        }

        private void buttonZapiszPolaczenie_Click(object sender, EventArgs e)
        {
            PobierzPolaczenie();
            // Settings are saved before Program.Polacz, so the reconnect uses the new values.
            Parametry.SaveParameters();
            Program.Polacz();
        }
    }
}
