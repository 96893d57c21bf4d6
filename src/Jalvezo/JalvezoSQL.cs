/*
 * Holds the SQL texts for warehouses, product groups, price levels, VAT rates and product lookups,
 * and provides helpers that run queries against SQL Server. The two FillDataTableSQL overloads
 * open a closed connection, fill a DataTable with invariant culture and leave the connection open
 * for the caller. The FillListOf methods read one column by ordinal from an already open command,
 * keep distinct values in first-seen order, then close the reader and dispose the command.
 * TestSQLConnection opens and closes a fresh connection and reports 1 or 0, optionally in a
 * message box.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

namespace Jalvezo
{
    public class JalvezoSQL
    {
        /// <summary>
        /// Query fields have no access modifier, so they are private instance strings; each aliases
        /// its columns so that callers can bind to the names id and Nazwa.
        /// </summary>
        string sql_listamagazynow = "Select mag_Id as [id],mag_Nazwa as [Nazwa] FROM sl_Magazyn";
        string sql_lista_gruptowarowych = "SELECT grt_Id AS [id], grt_Nazwa AS [Nazwa] FROM sl_GrupaTw";
        string sql_lista_poziomycenowe = @"SELECT IDENT AS [id], NAZWA as [Nazwa] FROM  vwPoziomyCen";
        /// <summary>
        /// Returns one pair per listed document type with subtype 0, giving the price level id that
        /// type uses.
        /// </summary>
        string sql_lista_domyslne_poziomy_dla_dokumentow = @"SELECT dkp_Typ as [TypDokumentu],dkp_CenyPoziom as [IdCeny] FROM dok_Parametr WHERE dkp_Typ IN (11,2,21,16,10,1,15,52,9) AND dkp_Podtyp=0";
        string sql_lista_stawek_vat = @"SELECT vat_Id,vat_Nazwa,vat_Stawka FROM sl_StawkaVAT WHERE vat_CzyWidoczna=1";
        string sql_szukaj_towar_wg_kodu = @"SELECT     tw__Towar.tw_Id, tw__Towar.tw_Symbol, tw__Towar.tw_Nazwa, tw__Towar.tw_Opis, tw__Towar.tw_PodstKodKresk, tw_KodKreskowy.kk_Kod,
                      tw_Cena.tc_CenaNetto0, tw_Cena.tc_CenaBrutto0, tw_Cena.tc_CenaNetto1, tw_Cena.tc_CenaNetto2, tw_Cena.tc_CenaNetto3, tw_Cena.tc_CenaNetto4, 
                      tw_Cena.tc_CenaNetto5, tw_Cena.tc_CenaNetto6, tw_Cena.tc_CenaNetto7, tw_Cena.tc_CenaNetto8, tw_Cena.tc_CenaNetto9, tw_Cena.tc_CenaNetto10, 
                      tw_Cena.tc_CenaBrutto1, tw_Cena.tc_CenaBrutto2, tw_Cena.tc_CenaBrutto3, tw_Cena.tc_CenaBrutto4, tw_Cena.tc_CenaBrutto5, 
                      tw_Cena.tc_CenaBrutto6, tw_Cena.tc_CenaBrutto7, tw_Cena.tc_CenaBrutto8, tw_Cena.tc_CenaBrutto9, tw_Cena.tc_CenaBrutto10, 
                      tw_Stan.st_Stan,tw__Towar.tw_JednMiary as [Jm]
FROM         tw__Towar LEFT JOIN
                      tw_KodKreskowy ON tw__Towar.tw_Id = tw_KodKreskowy.kk_IdTowar INNER JOIN
                      tw_Cena ON tw__Towar.tw_Id = tw_Cena.tc_IdTowar INNER JOIN
                      tw_Stan ON tw__Towar.tw_Id = tw_Stan.st_TowId
WHERE     (tw_Stan.st_MagId = @magazyn) AND ((tw__Towar.tw_PodstKodKresk=@kod) OR (tw_KodKreskowy.kk_Kod=@kod))";

        string sql_szukaj_towar_wg_symbolu = @"SELECT     tw__Towar.tw_Id, tw__Towar.tw_Symbol, tw__Towar.tw_Nazwa, tw__Towar.tw_Opis, tw__Towar.tw_PodstKodKresk, tw_Cena.tc_CenaNetto0, 
                      tw_Cena.tc_CenaBrutto0, tw_Cena.tc_CenaNetto1, tw_Cena.tc_CenaNetto2, tw_Cena.tc_CenaNetto3, tw_Cena.tc_CenaNetto4, tw_Cena.tc_CenaNetto5, 
                      tw_Cena.tc_CenaNetto6, tw_Cena.tc_CenaNetto7, tw_Cena.tc_CenaNetto8, tw_Cena.tc_CenaNetto9, tw_Cena.tc_CenaNetto10, tw_Cena.tc_CenaBrutto1, 
                      tw_Cena.tc_CenaBrutto2, tw_Cena.tc_CenaBrutto3, tw_Cena.tc_CenaBrutto4, tw_Cena.tc_CenaBrutto5, tw_Cena.tc_CenaBrutto6, 
                      tw_Cena.tc_CenaBrutto7, tw_Cena.tc_CenaBrutto8, tw_Cena.tc_CenaBrutto9, tw_Cena.tc_CenaBrutto10, tw_Stan.st_Stan,tw__Towar.tw_JednMiary as [Jm]
FROM         tw__Towar INNER JOIN
                      tw_Cena ON tw__Towar.tw_Id = tw_Cena.tc_IdTowar INNER JOIN
                      tw_Stan ON tw__Towar.tw_Id = tw_Stan.st_TowId
WHERE     (tw_Stan.st_MagId = @magazyn) AND (tw__Towar.tw_Symbol = @symbol)";

        string sql_szukaj_towar_wg_Id = @"SELECT     tw__Towar.tw_Id, tw__Towar.tw_Symbol, tw__Towar.tw_Nazwa, tw__Towar.tw_Opis, tw__Towar.tw_PodstKodKresk, tw_Cena.tc_CenaNetto0, 
                      tw_Cena.tc_CenaBrutto0, tw_Cena.tc_CenaNetto1, tw_Cena.tc_CenaNetto2, tw_Cena.tc_CenaNetto3, tw_Cena.tc_CenaNetto4, tw_Cena.tc_CenaNetto5, 
                      tw_Cena.tc_CenaNetto6, tw_Cena.tc_CenaNetto7, tw_Cena.tc_CenaNetto8, tw_Cena.tc_CenaNetto9, tw_Cena.tc_CenaNetto10, tw_Cena.tc_CenaBrutto1, 
                      tw_Cena.tc_CenaBrutto2, tw_Cena.tc_CenaBrutto3, tw_Cena.tc_CenaBrutto4, tw_Cena.tc_CenaBrutto5, tw_Cena.tc_CenaBrutto6, 
                      tw_Cena.tc_CenaBrutto7, tw_Cena.tc_CenaBrutto8, tw_Cena.tc_CenaBrutto9, tw_Cena.tc_CenaBrutto10, tw_Stan.st_Stan,tw__Towar.tw_JednMiary as [Jm]
FROM         tw__Towar INNER JOIN
                      tw_Cena ON tw__Towar.tw_Id = tw_Cena.tc_IdTowar INNER JOIN
                      tw_Stan ON tw__Towar.tw_Id = tw_Stan.st_TowId
WHERE     (tw_Stan.st_MagId = @magazyn) AND (tw__Towar.tw_Id = @Id)";

        /// <summary>
        /// Exact name equality, not a pattern, so a partial name finds nothing.
        /// </summary>
        string sql_szukaj_towar_wg_nazwy = @"SELECT     tw__Towar.tw_Id, tw__Towar.tw_Symbol, tw__Towar.tw_Nazwa, tw__Towar.tw_Opis, tw__Towar.tw_PodstKodKresk, tw_Cena.tc_CenaNetto0, 
                      tw_Cena.tc_CenaBrutto0, tw_Cena.tc_CenaNetto1, tw_Cena.tc_CenaNetto2, tw_Cena.tc_CenaNetto3, tw_Cena.tc_CenaNetto4, tw_Cena.tc_CenaNetto5, 
                      tw_Cena.tc_CenaNetto6, tw_Cena.tc_CenaNetto7, tw_Cena.tc_CenaNetto8, tw_Cena.tc_CenaNetto9, tw_Cena.tc_CenaNetto10, tw_Cena.tc_CenaBrutto1, 
                      tw_Cena.tc_CenaBrutto2, tw_Cena.tc_CenaBrutto3, tw_Cena.tc_CenaBrutto4, tw_Cena.tc_CenaBrutto5, tw_Cena.tc_CenaBrutto6, 
                      tw_Cena.tc_CenaBrutto7, tw_Cena.tc_CenaBrutto8, tw_Cena.tc_CenaBrutto9, tw_Cena.tc_CenaBrutto10, tw_Stan.st_Stan,tw__Towar.tw_JednMiary as [Jm]
FROM         tw__Towar INNER JOIN
                      tw_Cena ON tw__Towar.tw_Id = tw_Cena.tc_IdTowar INNER JOIN
                      tw_Stan ON tw__Towar.tw_Id = tw_Stan.st_TowId
WHERE     (tw_Stan.st_MagId = @magazyn) AND (tw__Towar.tw_Nazwa=@nazwa)";

        string sql_szukaj_towar_wg_nazwy_lista2 = @"SELECT  tw_Id, tw_Symbol, tw_Nazwa, tw_Opis, tw_PodstKodKresk,tw_JednMiary FROM    tw__Towar WHERE (tw_Nazwa LIKE @nazwa) AND tw_Zablokowany=0";
        /// <summary>
        /// Unlike the name search above, this symbol search has no tw_Zablokowany filter.
        /// </summary>
        string sql_szukaj_towar_wg_nazwy_lista3 = @"SELECT  tw_Id, tw_Symbol, tw_Nazwa, tw_Opis, tw_PodstKodKresk,tw_JednMiary FROM    tw__Towar WHERE (tw_Symbol LIKE @symbol)";

        /// <summary>
        /// Failures in opening, in building the adapter and in filling all end in the catch below.
        /// </summary>
        public DataTable FillDataTableSQL(SqlConnection connection, string selectCommand)
        {
            DataTable dataTable = new DataTable();

            // Any exception ends the fill, and the caller then gets null instead of the table.
            try
            {
                // Only a Closed connection is opened; a connection in any other non-open state
                // makes Fill fail, and null is returned.
                if (connection.State == ConnectionState.Closed)
                    connection.Open();

                SqlDataAdapter adapter = new SqlDataAdapter(selectCommand, connection);
                // Invariant locale keeps sorting and string comparisons in the table independent
                // of the user's regional settings.
                dataTable.Locale = CultureInfo.InvariantCulture;
                adapter.Fill(dataTable);

            }
            catch
            {
                dataTable = null;
            }
            return dataTable;
        }

        /// <summary>
        /// Overload for prepared or parameterized commands; the connection comes from the command
        /// itself.
        /// </summary>
        public DataTable FillDataTableSQL(SqlCommand command)
        {
            SqlConnection connection = command.Connection;
            DataTable dataTable = new DataTable();

            // Only SqlException is caught here, and the caller then gets null. Any other exception,
            // such as a null Connection or a Broken one, reaches the caller.
            try
            {
                if (connection.State == ConnectionState.Closed)
                    connection.Open();

                SqlDataAdapter adapter = new SqlDataAdapter(command);
                dataTable.Locale = CultureInfo.InvariantCulture;
                adapter.Fill(dataTable);
            }

            catch (SqlException)
            {
                dataTable = null;
            }

            return dataTable;

        }

        /// <summary>
        /// Each row's column nr_pola is read as Int32. A NULL or a value of another type throws and
        /// that row is skipped silently. ExecuteReader needs the command's connection already open;
        /// an exception from it reaches the caller before the reader or the command is disposed.
        /// </summary>
        public List<int> FillListOfInt32(SqlCommand command, int nr_pola)
        {
            List<int> lista = new List<int>();

            SqlDataReader rdr = command.ExecuteReader();

            while (rdr.Read())
            {
                try
                {
                    int zawartosc = rdr.GetInt32(nr_pola);

                    // Linear Contains keeps only the first copy of each value, so rows 5, 3, 5
                    // give [5, 3].
                    if (!lista.Contains(zawartosc))
                    { lista.Add(zawartosc); }
                }
                catch
                { }
            }

            if (rdr != null) { if (!rdr.IsClosed) rdr.Close(); rdr.Dispose(); }

            // The caller's command is disposed here, so it can't be run again after this call.
            command.Dispose();
            return lista;
        }

        /// <summary>
        /// Same flow as the Int32 version; for example, rows "A", NULL, "A", "B" give ["A", "B"],
        /// because the NULL throws in GetString and is skipped.
        /// </summary>
        public List<string> FillListOfString(SqlCommand command, int nr_pola)
        {
            List<string> lista = new List<string>();

            SqlDataReader rdr = command.ExecuteReader();

            while (rdr.Read())
            {
                try
                {
                    string zawartosc = rdr.GetString(nr_pola);

                    if (!lista.Contains(zawartosc))
                    { lista.Add(zawartosc); }
                }
                catch
                { }
            }

            if (rdr != null) { if (!rdr.IsClosed) rdr.Close(); rdr.Dispose(); }

            command.Dispose();
            return lista;
        }

        /// <summary>
        /// Duplicates are judged on the full DateTime value, so two readings on the same day at
        /// different times are both kept.
        /// </summary>
        public List<DateTime> FillListOfDateTime(SqlCommand command, int nr_pola)
        {
            List<DateTime> lista = new List<DateTime>();

            SqlDataReader rdr = command.ExecuteReader();

            while (rdr.Read())
            {
                try
                {
                    DateTime zawartosc = rdr.GetDateTime(nr_pola);

                    if (!lista.Contains(zawartosc))
                    { lista.Add(zawartosc); }
                }
                catch
                { }
            }

            if (rdr != null) { if (!rdr.IsClosed) rdr.Close(); rdr.Dispose(); }

            command.Dispose();
            return lista;
        }

        /// <summary>
        /// Deduplicates on the yyyy-MM-dd text rather than the DateTime, so two timestamps on one
        /// day at different hours give a single entry.
        /// </summary>
        public List<string> FillListOfDateTimeToStringShort(SqlCommand command, int nr_pola)
        {
            List<string> lista = new List<string>();

            SqlDataReader rdr = command.ExecuteReader();

            while (rdr.Read())
            {
                try
                {
                    DateTime zawartosc = rdr.GetDateTime(nr_pola);

                    if (!lista.Contains(zawartosc.ToString("yyyy-MM-dd")))
                    { lista.Add(zawartosc.ToString("yyyy-MM-dd")); }
                }
                catch
                { }
            }

            if (rdr != null) { if (!rdr.IsClosed) rdr.Close(); rdr.Dispose(); }

            command.Dispose();
            return lista;
        }


        /// <summary>
        /// Returns 1 only when the connection reaches the Open state, otherwise 0. Only
        /// SqlException is caught; other exceptions, including those from the SqlConnection
        /// constructor for a malformed string, reach the caller before the cursor is reset.
        /// </summary>
        public int TestSQLConnection(string ConnectionString, bool showmessage)
        {
            int wynik = 0;

            // Open blocks the UI thread, so the wait cursor is shown until the result is known.
            Cursor.Current = Cursors.WaitCursor;

            SqlConnection sqlConnection = new SqlConnection(ConnectionString);

            try
            {
                sqlConnection.Open();

                if (sqlConnection.State == System.Data.ConnectionState.Open)
                {
                    // The connection is closed at once, because it only serves as a probe.
                    sqlConnection.Close();

                    wynik = 1;

                    if (showmessage == true)
                    {
                        MessageBox.Show("Połączenie powiodło się", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (SqlException ex)
            {
                wynik = 0;

                if (showmessage == true)
                {
                    MessageBox.Show("Połączenie z SQL serwerem nie powiodło się.\nKomunikat błedu brzmi:\n\n" + ex.Message + "\n", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            Cursor.Current = Cursors.Arrow;
            return wynik;
        }

    }
}
