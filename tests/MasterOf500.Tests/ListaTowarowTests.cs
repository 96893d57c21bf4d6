/*
 * Tests ClassListaTowarow on its own and through the main window: adding, updating and removing
 * products, direct key lists, saving and reopening list files, and settings that survive a reload.
 * The window tests set the static Program.ListaTowarow, and Program.Connection where needed,
 * before creating Form1. They clear IsChanged before the window is disposed. Each test gets its
 * own temporary directory for list files.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MasterOf500.Tests
{
    public class ListaTowarowTests : TestZKatalogiem
    {

        /// <summary>
        /// The name is derived from the symbol, so KARP becomes Towar KARP, as the file read-back
        /// test checks.
        /// </summary>
        static ClassTowar Towar(string symbol, int directkey)
        {
            ClassTowar towar = new ClassTowar();
            towar.symbol = symbol;
            towar.nazwa = "Towar " + symbol;
            towar.directkey = directkey;
            return towar;
        }

        // nazwa wpisana w oknie, "Zapisz", plik zapamiętany w ustawieniach na następny start
        [Fact]
        public void ZapisListyWOknieZapamietujeJejPlik()
        {
            string plik = Path.Combine(katalog, "lista.xml");
            Program.ListaTowarow = new ClassListaTowarow();
            // Opening a file that does not exist fails but keeps its path as the list's file name,
            // and the later save uses that path.
            Program.ListaTowarow.Otworz(plik);
            using (Form1 okno = new Form1())
            {
                okno.Show();
                // Editing the list name in the window marks the list as changed.
                Okno.Pole<TextBox>(okno, "textBoxNazwa").Text = "Ryby";
                Assert.True(Program.ListaTowarow.IsChanged);
                // zamknięcie ze zmianami pyta o zapis; "Anuluj" zostawia okno
                Assert.True(Okno.Modalne(() => okno.Close(), pytanie => pytanie.Close()));
                Assert.True(okno.Visible);

                Okno.Menu(okno, "zapiszToolStripMenuItem");

                Assert.False(Program.ListaTowarow.IsChanged);
                // After saving, the window title carries the file path.
                Assert.Equal("MasterOf500 - " + plik, okno.Text);
            }
            // Blanking the stored path and reloading proves that the save wrote the path into the
            // settings.
            Parametry.LastUsedLista = "";
            Parametry.LoadParameters();
            Assert.Equal(plik, Parametry.LastUsedLista);

            ClassListaTowarow lista = new ClassListaTowarow();
            Assert.True(lista.Otworz(Parametry.LastUsedLista));
            Assert.Equal("Ryby", lista.Nazwa);
        }

        // towar wpisany w oknie i "Dodaj", potem "Usuń" zaznaczonego
        [Fact]
        public void DodanieIUsuniecieTowaruWOknie()
        {
            // The connection has no connection string, and adding a product still works here.
            Program.Connection = new SqlConnection();
            Program.ListaTowarow = new ClassListaTowarow();
            using (Form1 okno = new Form1())
            {
                okno.Show();
                Okno.Pole<TextBox>(okno, "textBoxSymbol").Text = "KARP";
                Okno.Pole<TextBox>(okno, "textBoxNazwaTowaru").Text = "Karp żywy";
                Okno.Pole<TextBox>(okno, "textBoxPLU").Text = "12";
                Okno.Pole<NumericUpDown>(okno, "numericUpDownDirectKey").Value = 7;
                Okno.Kliknij(okno, "buttonDodaj");

                Assert.Equal(1, Program.ListaTowarow.Count);
                Assert.Equal("Karp żywy", Program.ListaTowarow.Tabela.Rows[0]["nazwa"]);
                Assert.Equal("12", Program.ListaTowarow.Tabela.Rows[0]["plu"]);
                // The status bar lists the direct keys in use, which here is only key 7.
                Assert.Equal("Klawisze: 7", Okno.Status(okno, "toolStripStatusLabelKlawisze"));

                DataGridView siatka = Okno.Pole<DataGridView>(okno, "dataGridViewTowary");
                // Usun removes the product in the current row, so a cell of row 0 is selected
                // first.
                siatka.CurrentCell = siatka.Rows[0].Cells[0];
                Okno.Kliknij(okno, "buttonUsun");

                Assert.Equal(0, Program.ListaTowarow.Count);
                Program.ListaTowarow.IsChanged = false;
            }
        }

        [Fact]
        public void DodajUsunIAktualizujZwracajaWynikZmiany()
        {
            ClassListaTowarow lista = new ClassListaTowarow();

            // The symbol contains an apostrophe, so lookups by symbol must cope with a quote. A
            // second product with the same symbol is refused, and the list stays at one item.
            Assert.True(lista.DodajDoListy(Towar("A'B", 3), false));
            Assert.False(lista.DodajDoListy(Towar("A'B", 4), false));
            Assert.Equal(1, lista.Count);

            ClassTowar zmieniony = Towar("A'B", 5);
            zmieniony.cena_detaliczna = 9.99m;
            // Aktualizuj finds the row by symbol and writes the new retail price into the cena
            // column.
            Assert.True(lista.Aktualizuj(zmieniony));
            Assert.Equal(9.99m, lista.Tabela.Rows[0]["cena"]);

            Assert.True(lista.UsunZListy("A'B"));
            Assert.Equal(0, lista.Count);
        }

        [Fact]
        public void ListaDirectKeysPomijaZeraIPowtorzenia()
        {
            ClassListaTowarow lista = new ClassListaTowarow();
            lista.DodajDoListy(Towar("1", 3), false);
            lista.DodajDoListy(Towar("2", 0), false);
            lista.DodajDoListy(Towar("3", 3), false);
            lista.DodajDoListy(Towar("4", 5), false);

            // Keys 3, 0, 3 and 5 give 3 and 5: the zero is dropped and the repeated 3 appears
            // once.
            Assert.Equal(new[] { 3, 5 }, lista.ListaDirectKeys);
        }

        [Fact]
        public void ZapisIOdczytZachowujaWierszeNazweIDate()
        {
            string plik = Path.Combine(katalog, "nowa.xml");
            ClassListaTowarow lista = new ClassListaTowarow();
            // Otworz returns false for a file that does not exist yet but still records its path
            // as Filename.
            Assert.False(lista.Otworz(plik));
            Assert.Equal(plik, lista.Filename);

            lista.DodajDoListy(Towar("KARP", 1), false);
            lista.Nazwa = "Ryby";
            lista.DataAktualizacji = new DateTime(2026, 12, 1, 8, 30, 0);
            Assert.True(lista.Zapisz(lista.Filename));

            ClassListaTowarow odczytana = new ClassListaTowarow();
            Assert.True(odczytana.Otworz(plik));
            Assert.Equal(1, odczytana.Count);
            Assert.Equal("Towar KARP", odczytana.Tabela.Rows[0]["nazwa"]);
            Assert.Equal("Ryby", odczytana.Nazwa);
            // The date is formatted as year-month-day with hours and minutes, so the seconds are
            // not shown.
            Assert.Equal("2026-12-01 08:30", odczytana.DataAktualizacjiAsString);
        }

        [Fact]
        public void UstawieniaZachowujaHasloSQLPrzezSzyfrowanie()
        {
            // The old password is kept so it can be set back, because Parametry is static and
            // shared with other tests.
            string haslo = Parametry.SQL_Password;
            Parametry.SQL_Password = "Tajne#123";
            Assert.True(Parametry.SaveParameters());
            Parametry.SQL_Password = "";

            // Loading after blanking must restore the password from the saved settings.
            Parametry.LoadParameters();

            Assert.Equal("Tajne#123", Parametry.SQL_Password);
            Parametry.SQL_Password = haslo;
        }
    }
}
