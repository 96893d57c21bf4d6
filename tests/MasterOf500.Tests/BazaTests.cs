/*
 * Runs database-backed tests against a server process that xUnit starts once for the whole class
 * through the SerwerSQL fixture and disposes after the last test. The window tests put a
 * connection into the static Program.Connection, open it themselves and close it at the end. The
 * JalvezoSQL tests pass their own connection or connection string instead. Any static setting in
 * Parametry that a test changes is set back before it returns, because later tests read the same
 * values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Jalvezo;
using Xunit;

namespace MasterOf500.Tests
{
    public class BazaTests : IClassFixture<SerwerSQL>
    {
        readonly SerwerSQL serwer;

        /// <summary>
        /// xUnit passes in the one fixture instance that all tests of this class share.
        /// </summary>
        public BazaTests(SerwerSQL serwer)
        {
            this.serwer = serwer;
        }

        [Fact]
        public void CenyBruttoINettoZBazy()
        {
            // Price lookups read this static connection, so it must be open before any call below.
            Program.Connection = new SqlConnection(serwer.ConnectionString);
            Program.Connection.Open();
            ClassTowar karp = new ClassTowar();
            karp.symbol = "KARP";
            ClassTowar nieznany = new ClassTowar();
            nieznany.symbol = "BRAK";

            Assert.Equal(24.00m, karp.AktualnaCenaDetalicznaBrutto(1));
            Assert.Equal(22.00m, karp.AktualnaCenaDetalicznaBrutto(2));
            Assert.Equal(22.22m, karp.AktualnaCenaDetalicznaNetto(1));
            Assert.Equal(20.37m, karp.AktualnaCenaDetalicznaNetto(2));
            // An unknown symbol gives 0 rather than an exception, and so does price level 11.
            Assert.Equal(0m, nieznany.AktualnaCenaDetalicznaBrutto(1));
            Assert.Equal(0m, karp.AktualnaCenaDetalicznaBrutto(11));

            // Once the connection is closed, the lookup that gave 24.00 gives 0, so a failed query
            // shows up as a zero price.
            Program.Connection.Close();
            Assert.Equal(0m, karp.AktualnaCenaDetalicznaBrutto(1));
        }

        // "Dodaj" bierze cenę WybranaCena, "Aktualizuj ceny" cenę WybranaCenaAktualizacja i datę
        [Fact]
        public void CenaDodanegoTowaruIAktualizacjaCenWOknie()
        {
            Program.Connection = new SqlConnection(serwer.ConnectionString);
            Program.Connection.Open();
            // A fresh list keeps the added product at row 0 for the price checks.
            Program.ListaTowarow = new ClassListaTowarow();
            // Dodaj prices the product from level 1, giving 30.00, and the update menu re-reads it
            // from level 2, giving 29.00. The change in value shows which setting each path uses.
            Parametry.WybranaCena = 1;
            Parametry.WybranaCenaAktualizacja = 2;
            using (Form1 okno = new Form1())
            {
                okno.Show();
                Okno.Pole<TextBox>(okno, "textBoxSymbol").Text = "SER01";
                Okno.Kliknij(okno, "buttonDodaj");
                Assert.Equal(30.00m, Program.ListaTowarow.Tabela.Rows[0]["cena"]);

                Okno.Menu(okno, "aktualizujCenyToolStripMenuItem");

                Assert.Equal(29.00m, Program.ListaTowarow.Tabela.Rows[0]["cena"]);
                // The update stamps the list with the current time; one minute is slack for a slow
                // run.
                Assert.True(DateTime.Now - Program.ListaTowarow.DataAktualizacji < TimeSpan.FromMinutes(1));
                Assert.Equal("Aktualizacja: " + Program.ListaTowarow.DataAktualizacjiAsString, Okno.Status(okno, "toolStripStatusLabelAktualizacja"));
                // Adding and updating both mark the list as changed, so the flag is cleared to
                // leave no unsaved state behind when the window is disposed.
                Program.ListaTowarow.IsChanged = false;
            }
            // Parametry is static, so the level that other tests use is set back to 1.
            Parametry.WybranaCenaAktualizacja = 1;
            Program.Connection.Close();
        }

        // dane wpisane w zakładce "Połączenie", "Zapisz" zapisuje je i otwiera połączenie
        [Fact]
        public void ZapisPolaczeniaWOknieOtwieraPolaczenie()
        {
            // The connection starts without a connection string; only the save button can give it
            // one and open it.
            Program.Connection = new SqlConnection();
            Program.ListaTowarow = new ClassListaTowarow();
            using (Form1 okno = new Form1())
            {
                okno.Show();
                Okno.Pole<TextBox>(okno, "textBoxSerwer").Text = serwer.Adres;
                Okno.Pole<TextBox>(okno, "textBoxBaza").Text = "sklep";
                Okno.Pole<TextBox>(okno, "textBoxUzytkownik").Text = "sa";
                Okno.Pole<TextBox>(okno, "textBoxHaslo").Text = "Hasło1";
                Okno.Pole<CheckBox>(okno, "checkBoxNTAuthority").Checked = false;
                Okno.Kliknij(okno, "buttonZapiszPolaczenie");
            }
            Assert.Equal(ConnectionState.Open, Program.Connection.State);
            // Blanking server and password and then reloading must bring back the same string.
            // That proves the save wrote both values to the stored settings and did not only keep
            // them in memory.
            string zapisany = Parametry.GetConnectionString();
            Parametry.SQL_Server = Parametry.SQL_Password = "";
            Parametry.LoadParameters();
            Assert.Equal(zapisany, Parametry.GetConnectionString());
            Program.Connection.Close();
        }

        [Fact]
        public void ZapytaniaJalvezoSQL()
        {
            JalvezoSQL sql = new JalvezoSQL();
            // The connection is never opened here, yet the CREATE TABLE command below runs on it
            // directly. The test therefore relies on the first FillDataTableSQL call leaving it
            // open.
            using (SqlConnection polaczenie = new SqlConnection(serwer.ConnectionString))
            {
                DataTable towary = sql.FillDataTableSQL(polaczenie, "SELECT tw_Symbol AS [Symbol], tw_Id FROM tw__Towar ORDER BY tw_Id");
                // The alias becomes the column name, and ORDER BY tw_Id puts the product with id 1
                // in the first row.
                Assert.Equal(new object[] { "KARP", 1 }, towary.Rows[0].ItemArray);
                Assert.Equal(3, towary.Rows.Count);

                new SqlCommand("CREATE TABLE dostawy (id INT, dostawca NVARCHAR(20), data DATETIME, kwota DECIMAL(10,2))", polaczenie).ExecuteNonQuery();
                foreach (object[] d in new[] {
                    new object[] { 1, "Rybex", new DateTime(2026, 12, 1, 8, 0, 0), 10.5m },
                    new object[] { 2, "Rybex", new DateTime(2026, 12, 1, 15, 30, 0), 20m },
                    new object[] { 1, "Serpol", new DateTime(2026, 12, 2, 9, 0, 0), 30.25m } })
                {
                    // Each row goes in through parameters, and every insert must report exactly
                    // one affected row.
                    SqlCommand wstaw = new SqlCommand("INSERT INTO dostawy VALUES (@id, @dostawca, @data, @kwota)", polaczenie);
                    wstaw.Parameters.AddWithValue("@id", d[0]);
                    wstaw.Parameters.AddWithValue("@dostawca", d[1]);
                    wstaw.Parameters.AddWithValue("@data", d[2]);
                    wstaw.Parameters.AddWithValue("@kwota", d[3]);
                    Assert.Equal(1, wstaw.ExecuteNonQuery());
                }

                SqlCommand wgDostawcy = new SqlCommand("SELECT kwota, data FROM dostawy WHERE dostawca=@dostawca", polaczenie);
                wgDostawcy.Parameters.AddWithValue("@dostawca", "Rybex");
                // The overload that takes a prepared command keeps its parameters; two of the
                // three rows match the supplier filter.
                DataTable rybex = sql.FillDataTableSQL(wgDostawcy);
                Assert.Equal(new object[] { 10.5m, new DateTime(2026, 12, 1, 8, 0, 0) }, rybex.Rows[0].ItemArray);
                Assert.Equal(2, rybex.Rows.Count);

                string zapytanie = "SELECT id, dostawca, data FROM dostawy";
                // The list helpers return each value once: ids 1, 2, 1 give two items, and the
                // three supplier names also give two. The three timestamps all differ and stay
                // three. The short form keeps only the date, so three timestamps on two days
                // collapse to two strings.
                Assert.Equal(new List<int> { 1, 2 }, sql.FillListOfInt32(new SqlCommand(zapytanie, polaczenie), 0));
                Assert.Equal(new List<string> { "Rybex", "Serpol" }, sql.FillListOfString(new SqlCommand(zapytanie, polaczenie), 1));
                Assert.Equal(3, sql.FillListOfDateTime(new SqlCommand(zapytanie, polaczenie), 2).Count);
                Assert.Equal(new List<string> { "2026-12-01", "2026-12-02" }, sql.FillListOfDateTimeToStringShort(new SqlCommand(zapytanie, polaczenie), 2));

                // błędne zapytanie daje null, nie pustą tabelę
                Assert.Null(sql.FillDataTableSQL(polaczenie, "SELECT * FROM brak"));
                Assert.Null(sql.FillDataTableSQL(new SqlCommand("SELECT * FROM brak", polaczenie)));
            }
        }

        [Fact]
        public void TestPolaczeniaZSerweremIBezSerwera()
        {
            JalvezoSQL sql = new JalvezoSQL();
            // The call returns 1 when the connection opens. Port 1 on loopback has no listener,
            // and the two-second timeout keeps the failing case short.
            Assert.Equal(1, sql.TestSQLConnection(serwer.ConnectionString, false));
            Assert.Equal(0, sql.TestSQLConnection("Data Source=127.0.0.1,1;User ID=sa;Password=x;Connect Timeout=2", false));
        }
    }
}
