/*
 * Holds a product list as a DataTable with a fixed set of columns. The list's name and update date
 * are kept in the table's extended properties, so they travel with the XML file. Otworz and Zapisz
 * move the table to and from XML through JalvezoFile, showing a file dialog when no file name is
 * known, and read or write those two properties around that step. DodajDoListy, UsunZListy and
 * Aktualizuj find rows by symbol through a filter expression and set the new-list and changed
 * flags. These methods report failure by returning false rather than by throwing.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.IO;
using Jalvezo;

namespace MasterOf500
{
    class ClassListaTowarow
    {
        /* PUBLICZNE ZMIENNE */
        public DataTable Tabela;

        //Nazwa pliku XML do którego zapisana jest lista towarów
        private String _filename;
        //Czy to jest nowa, czy operujemy na istniejacej
        private Boolean _nowa;
        //Czy w liscie byly zmiany
        private Boolean _byly_zmiany;

        /// <summary>
        /// Copied to and from the "nazwa" extended property only inside Otworz and Zapisz; setting
        /// Nazwa alone does not touch the table.
        /// </summary>
        private string _nazwa;
        //Zmienna z data aktualizacji
        private DateTime _dataaktualizacji;


        /* INIT */
        public ClassListaTowarow()
        {
            Init();
        }

        private void Init()
        {
            _nowa = true;
            _byly_zmiany = false;
            _filename = "";
            _nazwa = "";
            // This fixed default date stands for "never updated"; DataAktualizacjiAsString
            // compares against the same value to print "---".
            _dataaktualizacji = DateTime.Parse("1970-01-01");

            //Tabela
            Tabela = new DataTable("ListaTowarow");
            // Both extended properties exist from the start, so Otworz can still read them after a
            // failed load has reset the table through Init.
            Tabela.ExtendedProperties.Add("nazwa", "");
            Tabela.ExtendedProperties.Add("aktualizacja", _dataaktualizacji);

            // These column names are the keys used by every row read and write below; renaming one
            // here needs the same change in DodajDoListy, Aktualizuj and ListaDirectKeys, and in
            // any XML files already saved.
            Tabela.Columns.Add("symbol", typeof(string));
            Tabela.Columns.Add("nazwa", typeof(string));
            Tabela.Columns.Add("cena", typeof(Decimal));

            Tabela.Columns.Add("ean", typeof(string));
            Tabela.Columns.Add("plu", typeof(string));
            Tabela.Columns.Add("termin", typeof(DateTime));
            Tabela.Columns.Add("terminstring", typeof(string));
            Tabela.Columns.Add("code", typeof(int));
            Tabela.Columns.Add("directkey", typeof(int));
            Tabela.Columns.Add("grupa", typeof(string));
            Tabela.Columns.Add("towar_wazony", typeof(Boolean));
            Tabela.Columns.Add("transmituj", typeof(Boolean));

        }

        //Ile towarów znajduje się w tej tabeli
        public int Count
        {
            get { return Tabela.Rows.Count; }
        }

        //Czy Lista Towarów jest nowa, czy istniejąca w pliku
        public bool IsNowa
        {
            get { return _nowa; }
        }

        //Czy w liście były jakieś zmiany
        public bool IsChanged
        {
            set { _byly_zmiany = value; }
            get { return _byly_zmiany; }
        }

        //Nazwa pliku do którego będzie zapisywana lista
        public string Filename
        {
            get { return _filename; }
        }

        //Nazwa aktualnej listy
        public string Nazwa
        {
            get { return _nazwa; }
            set { _nazwa = value;  }
        }

        public DateTime DataAktualizacji{
            get { return _dataaktualizacji; }
            set { _dataaktualizacji = value; }
        }

        public string DataAktualizacjiAsString
        {
            get 
            {
                 // Any other date is formatted as year-month-day hour:minute in 24-hour time.
                 if (_dataaktualizacji == DateTime.Parse("1970-01-01")) return "---";
                 else return _dataaktualizacji.ToString("yyyy-MM-dd HH:mm"); 
            }
        }

        //Zwraca ile towarów w liście, nazwę listy itd.
        public string Info
        {
            get
            {
                // A fresh list with no name gives an empty string; otherwise the result is the
                // name and the row count, e.g. a list with 12 rows gives the second line "Liczba
                // towarów:12".
                if (_nowa && _nazwa == "") return "";
                String info = "";
                info += Nazwa + "\r\n";
                info += "Liczba towarów:" + Count.ToString() + "\n\r";
                return info;
            }

        }

        //Zwraca listę wszystkich directkeys używanych w towarach
        public List<int> ListaDirectKeys
        {
            get
            {
                List<int> lista_directkeys = new List<int>();
                foreach (DataRow dr in Tabela.Rows)
                {
                    // Zero means no direct key and is skipped, and repeats are dropped, so keys
                    // come back in order of first appearance, e.g. rows with 3, 0, 5, 3 give [3,
                    // 5].
                    int directkey = (int)dr["directkey"];
                    if (directkey == 0) continue;
                    if (lista_directkeys.Contains(directkey)) continue;
                    lista_directkeys.Add(directkey);
                }
                return lista_directkeys;
            }
        }

        /* METODY */

        //Otwiera Listę Towarów z pliku. Jeśli filename = "" pozwala użytkownikowi wybrać plik
        public bool Otworz(string filename)
        {
            bool success = false;
            // The dialog is shown only for an empty argument; cancelling it leaves filename empty,
            // so the method returns false.
            if (filename == "")
            {
                System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
                openFileDialog1.Filter = "Plik XML (*.xml)|*.xml|Dowolny plik (*.*)|*.*";
                openFileDialog1.FilterIndex = 1;
                if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    filename = openFileDialog1.FileName;
            }

            if (filename == "")
                return false;

            // _filename is stored before the existence check, so a path to a missing file still
            // becomes the current Filename.
            _filename = filename;

            if (!System.IO.File.Exists(_filename))
                return false;

            try
            {
                // On success the whole table is replaced by the loaded one and the list stops
                // counting as new.
                Tabela = new JalvezoFile().LoadDataTableFromXML(filename);
                success = true;
                _nowa = false;
            }
            catch
            {
                //Inicjuj tylko, jeśli nieudana próba otwarcia pliku
                Init();
            }

            // After a failed load, Init has just reset the table, so these reads get the empty
            // name and the default date. After a successful load they expect the properties that
            // Zapisz writes before saving.
            _nazwa = Tabela.ExtendedProperties["nazwa"].ToString();
            _dataaktualizacji = DateTime.Parse(Tabela.ExtendedProperties["aktualizacja"].ToString());
            return success;
        }

        //Zapisuje Listę Towarów do pliku.
        public bool Zapisz(string filename)
        {
            bool success = false;

            // The dialog appears only while no file is remembered. Once one is, the filename
            // argument is used as given and replaces _filename, so passing Filename saves to the
            // same file.
            if (_filename == "")
            {
                System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog1.Filter = "Plik XML (*.xml)|*.xml|Dowolny plik (*.*)|*.*";
                saveFileDialog1.FilterIndex = 1;
                saveFileDialog1.DefaultExt = "xml";
                saveFileDialog1.AddExtension = true;

                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    filename = saveFileDialog1.FileName;
                }
            }

            // A cancelled dialog leaves the argument unchanged, so an empty argument clears
            // _filename and then returns false.
            _filename = filename;

            if (filename == "")
                return false;

            // Name and date are copied into the table just before saving so that Otworz can
            // restore them; IsChanged is left as it was.
            Tabela.ExtendedProperties["nazwa"] = _nazwa;
            Tabela.ExtendedProperties["aktualizacja"] = _dataaktualizacji;
            try
            {
                success = new JalvezoFile().SaveDataTableAsXML(Tabela, filename);
            }
            catch { }
            return success;
        }

        //Zabezpiecza wartość wstawianą do wyrażenia filtra
        private static string EscapeFilter(string value)
        {
            // Doubles each single quote so it is read literally inside a quoted filter value, e.g.
            // a'b becomes a''b.
            return value == null ? null : value.Replace("'", "''");
        }

        //Jeśli symbol nie występuje jeszcze w tabeli, dodaje go na końcu
        public bool DodajDoListy(ClassTowar towar, bool nazwa_na_urzadzeniu)
        {
            // Returns false without changing anything when the symbol is already in the table.
            Boolean success = false;

            //Sprawdz czy już nie dodany
            if (Tabela.Select("Symbol='" + EscapeFilter(towar.symbol) + "'", "").Length > 0)
                return false;

            try
            {
                // The row is added only after every column is set, so an exception while filling
                // it leaves the table as it was and returns false.
                DataRow dr = Tabela.NewRow();
                // The flag chooses which of the product's two names is stored in the list's single
                // name column.
                if (nazwa_na_urzadzeniu)
                    dr["nazwa"] = towar.nazwa_na_urzadzeniu;
                else
                    dr["nazwa"] = towar.nazwa;
                dr["symbol"] = towar.symbol;
                dr["cena"] = towar.cena_detaliczna;
                dr["plu"] = towar.plu;
                dr["ean"] = towar.ean;
                dr["termin"] = towar.termin;
                dr["terminstring"] = towar.terminstring;
                dr["directkey"] = towar.directkey;
                dr["grupa"] = towar.grupa;
                dr["code"] = towar.code;
                // Rows added here are always marked as weighed and to be transmitted, whatever the
                // product holds.
                dr["towar_wazony"] = true;
                dr["transmituj"] = true;
                Tabela.Rows.Add(dr);
                _nowa = false;
                _byly_zmiany = true;
                success = true;
            }
            catch { }
            return success;
        }

        public bool UsunZListy(string symbol)
        {
            Boolean success = false;

            // Takes the first row whose symbol matches; only the Remove call is inside the try.
            DataRow myRow = Tabela.Select("Symbol='" + EscapeFilter(symbol) + "'", "")[0];

            try
            {
                Tabela.Rows.Remove(myRow);
                _nowa = false;
                _byly_zmiany = true;
                success = true;
            }
            catch { }
            return success;
        }

        //Aktualizuje towar w Liście. Symbol zostaje niezmieniony. Pozostałe dane zmienione.
        public bool Aktualizuj(ClassTowar towar)
        {
            Boolean success = false;

            // The row is found by the product's symbol, which is written back unchanged. The name
            // always comes from nazwa, never from nazwa_na_urzadzeniu.
            DataRow myRow = Tabela.Select("Symbol='" + EscapeFilter(towar.symbol) + "'", "")[0];
            try
            {
                myRow["nazwa"] = towar.nazwa;
                myRow["symbol"] = towar.symbol;
                myRow["cena"] = towar.cena_detaliczna;
                myRow["plu"] = towar.plu;
                myRow["ean"] = towar.ean;
                myRow["termin"] = towar.termin;
                myRow["terminstring"] = towar.terminstring;
                myRow["directkey"] = towar.directkey;
                myRow["grupa"] = towar.grupa;
                myRow["code"] = towar.code;
                myRow["towar_wazony"] = true;
                myRow["transmituj"] = true;
                // AcceptChanges marks the row unchanged in the DataTable's own row state, while
                // the list's pending changes are tracked by _byly_zmiany. A failure before this
                // line keeps the columns already set and returns false.
                myRow.AcceptChanges();
                _nowa = false;
                _byly_zmiany = true;
                success = true;
            }
            catch { }
            return success;
        }
    }
}
