/*
 * Moves tabular data between WinForms or DataTable objects and files. It writes the visible
 * DataGridView columns as semicolon-separated text, and writes or reads a DataTable as delimited
 * text or as XML with an embedded schema. It also reads a whole text file into a string. When a
 * method gets an empty file name, it asks the user through a Save or Open dialog instead. Text
 * files are read and written in Windows code page 1250.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Security.Cryptography;
using System.IO.MemoryMappedFiles;
using Microsoft.Win32;

namespace Jalvezo
{
    /// <summary>
    /// Zestaw funkcji do obsługi plików CSV i DataGridView
    /// </summary>
    public class JalvezoFile
    {
        /// <summary>
        /// Zrzut kontrolki DataGridView do pliku CSV
        /// </summary>
        /// <param name="grid">Obiekt DataGridView</param>
        /// <param name="name">Nazwa pliku do zapisania</param>
        /// <param name="ShowResult">Informuj o rezultacie</param>
        public void Export2CSV(DataGridView grid, string name, bool ShowResult, bool zapisz_naglowki)
        {
            string fileName = "";
            // An empty name means the user picks the target file. A cancelled dialog leaves
            // FileName empty, so the method returns silently after the dialog.
            if (name == "")
            {
                SaveFileDialog s = new SaveFileDialog();
                s.Filter = "Plik CSV (*.csv)|*.csv";
                if (s.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                }
                if (s.FileName.Equals("")) return;
                fileName = s.FileName;
            }
            else fileName = name;
            if (fileName.Equals("")) return;

            string record = "";
            StreamWriter writer=null;
            try
            {
                // false overwrites any existing file instead of appending to it.
                writer = new StreamWriter(fileName, false, System.Text.Encoding.GetEncoding(1250));
                record = "";
                for (int cols = 0; cols < grid.ColumnCount; cols++)
                {
                    if (grid.Columns[cols].Visible == false) { }
                    else
                        record += grid.Columns[cols].HeaderText + ";";
                }
                // Drops the trailing separator from the header line. With no visible columns,
                // record is empty, Substring(0, -1) throws, and the catch reports that the file
                // was not saved.
                record = record.Substring(0, record.Length - 1);
                // The header line is always built so the trim above runs, but it is written only
                // on request.
                if (zapisz_naglowki) writer.WriteLine(record);//Zapisz nagłówki tylko jeżeli zażądano

                record = "";
                // Each row keeps only the cells in visible columns, in column index order, so data
                // lines line up with the header. A null cell Value joins as an empty string, so
                // three visible cells "a", null, "c" give "a;;c".
                for (int rows = 0; rows < grid.Rows.Count; rows++)
                {
                    record = "";
                    for (int cols = 0; cols < grid.ColumnCount; cols++)
                    {
                        if (grid.Columns[cols].Visible == false) { }
                        else
                            record += grid.Rows[rows].Cells[cols].Value + ";";
                    }
                    record = record.Substring(0, record.Length - 1);
                    writer.WriteLine(record);
                    record = "";
                    
                }
                writer.Close();
            }
            catch
            {   
                // Closes the partly written file so the handle is released before the error
                // message.
                if (writer != null) writer.Close();
                if (ShowResult) MessageBox.Show("Plik nie został zapisany", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (ShowResult)MessageBox.Show("Plik został zapisany", "Komunikat",MessageBoxButtons.OK,MessageBoxIcon.Information);
        }

        /// <summary>
        /// Zrzut kontrolki DataGridView do pliku CSV z nazwa proponowana
        /// </summary>
        /// <param name="grid">Obiekt DataGridView</param>
        /// <param name="name">Nazwa pliku do zapisania</param>
        /// <param name="ShowResult">Informuj o rezultacie</param>
        public void Export2CSV(DataGridView grid, string name, bool ShowResult, bool zapisz_naglowki, string proponuj_nazwe)
        {
            string fileName = "";
            if (name == "")
            {
                SaveFileDialog s = new SaveFileDialog();

                // Fills in the suggested file name before the dialog opens. Unlike the overload
                // above, a cancelled dialog returns at once.
                if (proponuj_nazwe != "")
                    s.FileName = proponuj_nazwe;

                s.Filter = "Plik CSV (*.csv)|*.csv";
                if (s.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                }
                else return;
                if (s.FileName.Equals("")) return;
                fileName = s.FileName;
            }
            else fileName = name;
            if (fileName.Equals("")) return;





            string record = "";
            StreamWriter writer = null;
            try
            {
                writer = new StreamWriter(fileName, false, System.Text.Encoding.GetEncoding(1250));
                record = "";
                for (int cols = 0; cols < grid.ColumnCount; cols++)
                {
                    if (grid.Columns[cols].Visible == false) { }
                    else
                        record += grid.Columns[cols].HeaderText + ";";
                }
                record = record.Substring(0, record.Length - 1);
                if (zapisz_naglowki) writer.WriteLine(record);//Zapisz nagłówki tylko jeżeli zażądano

                record = "";
                for (int rows = 0; rows < grid.Rows.Count; rows++)
                {
                    record = "";
                    for (int cols = 0; cols < grid.ColumnCount; cols++)
                    {
                        if (grid.Columns[cols].Visible == false) { }
                        else
                            record += grid.Rows[rows].Cells[cols].Value + ";";
                    }
                    record = record.Substring(0, record.Length - 1);
                    writer.WriteLine(record);
                    record = "";

                }
                writer.Close();
            }
            catch
            {
                if (writer != null) writer.Close();
                if (ShowResult) MessageBox.Show("Plik nie został zapisany", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The success message here has no caption or icon, unlike the other overload.
            if (ShowResult) MessageBox.Show("Plik został zapisany");
        }

        /// <summary>
        /// Zapisuje dowolny DataTable do pliku tekstowego
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="plik">Nazwa pliku</param>
        /// <param name="separator">Separator kolumn</param>
        /// <param name="ZapiszNazwyKolumn">Informuj o nazwach kolumn</param>
        /// <returns>1 jeżeli się udało</returns>
        public int ExportDataTable(System.Data.DataTable dt, string plik, string separator, bool ZapiszNazwyKolumn)
        {
            int ret = 0;
            // With an empty plik, the user chooses the file. If the dialog is cancelled, FileName
            // stays empty and 0 is returned without writing.
            if (plik == "")
            {
                SaveFileDialog d = new SaveFileDialog();
                d.Filter = "Plik tekstowy (*.txt)|*.txt|Dowolny plik (*.*)|*.*";
                d.FilterIndex = 1;
                d.DefaultExt = "txt";
                d.AddExtension = true;

                if (d.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    plik = d.FileName;
                }
                if (d.FileName.Equals(""))
                {
                    return ret;
                }
            }

            string record = "";
            // Nothing in this method catches exceptions, so file, encoding or empty-table errors
            // reach the caller instead of turning into a 0 result.
            StreamWriter writer = new StreamWriter(plik, false, System.Text.Encoding.GetEncoding(1250));
            record = "";
            for (int cols = 0; cols < dt.Columns.Count; cols++)
            {
                record += dt.Columns[cols].ColumnName + separator;
            }
            // Removes the last separator by its full length, so separators of several characters
            // work. For example, "A||B||" with "||" becomes "A||B". A table with no columns makes
            // the length negative and throws.
            record = record.Substring(0, record.Length - separator.Length) + "\r\n";
            if (ZapiszNazwyKolumn)
            {
                writer.Write(record);
            }

            record = "";
            for (int rows = 0; rows < dt.Rows.Count; rows++)
            {
                record = "";
                for (int cols = 0; cols < dt.Columns.Count; cols++)
                {
                    // Values are written with ToString and no quoting, so DBNull becomes an empty
                    // field.
                    record += dt.Rows[rows].ItemArray[cols].ToString() + separator;
                }
                record = record.Substring(0, record.Length - separator.Length) + "\r\n";
                writer.Write(record);
                record = "";

            }
            writer.Close();
            writer.Dispose();
            // Returns 1 only after every row is written and the file is closed.
            return (1);
        }

        /// <summary>
        /// Importuje plik tekstowy do danych DataTable
        /// </summary>
        /// <param name="nazwa_pliku">Nazwa pliku</param>
        /// <param name="separator">Spearator</param>
        /// <param name="nazwa_kolumny">Nazwy kolumn</param>
        /// <param name="autonazwa">Informuj o automatycznych nazwach</param>
        /// <param name="NazwyKolumnWPierwszymWierszu">Informuj o nazwach kolumn w pierwszym wieszu</param>
        /// <returns>Obiekt DataTable</returns>
        public System.Data.DataTable ImportFile2DataTable(string nazwa_pliku, string separator, string[] nazwa_kolumny, bool autonazwa, bool NazwyKolumnWPierwszymWierszu)
        {
            if (!(System.IO.File.Exists(nazwa_pliku)))
            {
                return null;
            }

            int LiczbaKolumn = 0;

            // Opens a separate reader only to count columns in the first line. Only the first
            // character of separator is used for splitting, here and below. For example, "a;b;c"
            // gives 3.
            System.IO.StreamReader test = new System.IO.StreamReader(nazwa_pliku, System.Text.Encoding.GetEncoding(1250));
            string pierwszaLinia = test.ReadLine();
            if (pierwszaLinia != null)
                LiczbaKolumn = pierwszaLinia.Split(new char[] { separator[0] }).Length;
            test.Close();

            // A missing file and an empty file both give null, so callers cannot tell the two
            // apart.
            if (LiczbaKolumn == 0)
            {
                return null;
            }

            System.Data.DataTable tabela = new System.Data.DataTable();
            // A fresh reader starts again at the first line. Without header mode, that line is
            // loaded as data too.
            System.IO.StreamReader csvreader = new System.IO.StreamReader(nazwa_pliku, System.Text.Encoding.GetEncoding(1250));




            // Without header mode, the columns get the names kolumna_0, kolumna_1, … when
            // autonazwa is set, otherwise the first LiczbaKolumn entries of nazwa_kolumny. A
            // shorter or null array throws, and the table becomes null.
            if (NazwyKolumnWPierwszymWierszu == false)
            {
                try
                {
                    for (int i = 0; i < LiczbaKolumn; i++)
                    {
                        if (autonazwa)
                        {
                            tabela.Columns.Add("kolumna_" + i.ToString());
                        }
                        else
                        {
                            tabela.Columns.Add(nazwa_kolumny[i]);
                        }
                    }
                }
                catch
                {
                    tabela = null;
                }
            }
            else
            {

                try
                {
                    // In header mode the first line supplies the column names and is used up, so
                    // it is not added as a row. Duplicate names make Columns.Add throw, and the
                    // result becomes null.
                    string pierwszy = csvreader.ReadLine();
                    string[] tablica = pierwszy.Split(new char[] { separator[0] });
                    for (int n = 0; n < LiczbaKolumn; n++)
                    {
                        tabela.Columns.Add(tablica[n]);
                    }
                }
                catch
                {
                    tabela = null;
                }

            }




            string inputLine = "";
            while ((inputLine = csvreader.ReadLine()) != null)
            {
                try
                {
                    // Each field is split on the first separator character and trimmed, so "a; b
                    // ;c" gives "a", "b", "c".
                    string[] dataValue = inputLine.Split(new char[] { separator[0] });
                    for (int i = 0; i < dataValue.Length; i++)
                    {
                        dataValue[i] = dataValue[i].Trim();
                    }

                    // A line with more fields than columns throws. A line with fewer leaves the
                    // remaining columns empty.
                    tabela.Rows.Add(dataValue);
                }
                catch
                {
                    // Once tabela is null, every later Rows.Add throws too, so one bad line makes
                    // the whole result null while reading still runs to the end of the file.
                    tabela = null;
                }

            }
            csvreader.Close();
            return tabela;
        }

        /// <summary>
        /// Wczytuje tablicę DataTable z pliku XML
        /// </summary>
        /// <param name="nazwa_pliku">Nazwa pliku XML</param>
        /// <returns>Obiekt DataTable</returns>
        public System.Data.DataTable LoadDataTableFromXML(string nazwa_pliku)
        {
            System.Data.DataTable ret = new System.Data.DataTable();

            // A given file name is read directly. Otherwise an Open dialog asks for one. Any read
            // error, or a cancelled dialog, gives null instead of a partial table.
            if (nazwa_pliku != "")
            { //Nazwa pliku podana na wejściu
                try
                {
                    // ReadXml fills the table from the file, which needs a schema in it. That is
                    // what SaveDataTableAsXML writes with WriteSchema.
                    ret.ReadXml(nazwa_pliku);
                    return ret;
                }
                catch
                {
                    return null;
                }
            }
            else
            {

                OpenFileDialog s = new OpenFileDialog();
                s.Filter = "Plik XML (*.xml)|*.xml|Dowolny plik (*.*)|*.*";
                s.FilterIndex = 1;

                if (s.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {

                    if (s.FileName == "")
                    {
                        return null;
                    }

                    try
                    {
                        ret.ReadXml(s.FileName);
                        return ret;
                    }
                    catch
                    {
                        return null;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Zapisuje obiekt DataTable do pliku XML
        /// </summary>
        /// <param name="dt">Obiekt DataTable</param>
        /// <param name="nazwa_pliku">Nazwa pliku do zapisania</param>
        /// <returns>Informacja true/false o rezultacie</returns>
        public bool SaveDataTableAsXML(System.Data.DataTable dt, string nazwa_pliku)
        {
            if (nazwa_pliku != "")
            {
                try
                {
                    // WriteSchema stores column names and types with the data, so
                    // LoadDataTableFromXML can rebuild the table with its original structure.
                    dt.WriteXml(nazwa_pliku, XmlWriteMode.WriteSchema);
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            SaveFileDialog s = new SaveFileDialog();
            s.Filter = "Plik XML (*.xml)|*.xml|Dowolny plik (*.*)|*.*";
            s.FilterIndex = 1;


            // Returns true only when the user confirms a non-empty name and the write succeeds. A
            // cancelled dialog or a failed write gives false.
            if (s.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                bool ret = false;
                if (s.FileName == "")
                {
                    return false;
                }
                s.DefaultExt = "xml";
                s.AddExtension = true;

                try
                {
                    dt.WriteXml(s.FileName, XmlWriteMode.WriteSchema);
                    ret = true;
                }
                catch
                {
                }
                return (ret);
            }

            return false;

        }

        /// <summary>
        /// Wczytuje cały plik tekstowy do zmiennej
        /// </summary>
        /// <param name="filename">Nazwa pliku</param>
        /// <param name="windows_encoding">Użyj kodowania windows 1250</param>
        /// <returns>Zawartość pliku po sczytaniu</returns>
        public string CzytajPlik(string filename, bool windows_encoding)
        {
            try
            {
                // Without the flag, ReadAllText detects the encoding from a byte order mark and
                // otherwise falls back to UTF-8. Any error, such as a missing file, gives an empty
                // string, the same result as an empty file.
                if (windows_encoding)
                    return System.IO.File.ReadAllText(filename, System.Text.Encoding.GetEncoding(1250));
                else
                    return System.IO.File.ReadAllText(filename);
            }
            catch { return ""; }
        }
    }
}
