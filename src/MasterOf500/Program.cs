/*
 * Starts the application. It loads the settings from Parametry, writing them back when loading
 * returns false, and opens the SQL connection. It then loads TabelaWag from the ListaWagXML file
 * in the startup folder and restores ListaTowarow from LastUsedLista before showing Form1. The
 * three static fields hold this shared state for the rest of the program, and Polacz can be called
 * again to reconnect after the settings change.
 */
using System;
using System.Windows.Forms;

using System.Data;
using System.Data.SqlClient;



using Jalvezo;

namespace MasterOf500
{
    static class Program
    {

        public static ClassListaTowarow ListaTowarow;
        public static SqlConnection Connection = null;
        public static DataTable TabelaWag = null;
            
           [STAThread]
        static void Main()
        {

            try
            {
                // A false result also covers a missing file, so on first run this writes a config
                // file with the default field values.
                if ( Parametry.LoadParameters() == false)
                    Parametry.SaveParameters();
            }
            catch {  }
    
            // Runs even with empty settings; code using Connection has to check its State.
            Polacz();
            



            try
            {
                TabelaWag = new JalvezoFile().LoadDataTableFromXML(System.Windows.Forms.Application.StartupPath + "\\ListaWagXML");

                // A null result is turned into an exception so the same fallback builds an empty
                // table with ip and nr columns.
                if (TabelaWag == null)
                    throw new Exception();
            }
            catch
            {
                TabelaWag = new DataTable("ListaWag");
                TabelaWag.Columns.Add("ip", typeof(string));
                TabelaWag.Columns.Add("nr", typeof(int));
                // The empty table is saved only when no file exists, so an existing file that
                // failed to load is not overwritten.
                if (!System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\ListaWagXML"))
                    new JalvezoFile().SaveDataTableAsXML(TabelaWag, System.Windows.Forms.Application.StartupPath + "\\ListaWagXML");

            }

            // A table loaded without nr gets the column filled with even numbers by row index,
            // e.g. rows 0, 1, 2 get 0, 2, 4, and the extended table is saved back.
            if (TabelaWag.Columns["nr"]==null)
            {
                TabelaWag.Columns.Add("nr", typeof(int));
                for (int i = 0; i < TabelaWag.Rows.Count; i++)
                    TabelaWag.Rows[i]["nr"] = i*2;
                new JalvezoFile().SaveDataTableAsXML(TabelaWag, System.Windows.Forms.Application.StartupPath + "\\ListaWagXML");

            }


            ListaTowarow = new ClassListaTowarow();
            // If Otworz returns false or throws, a fresh empty list replaces it.
            if (Parametry.LastUsedLista != "")
            {
                try
                {
                    if (ListaTowarow.Otworz(Parametry.LastUsedLista) == false)
                        ListaTowarow = new ClassListaTowarow();
                }
                catch
                {
                    ListaTowarow = new ClassListaTowarow();
                }
            }
            else
            {
                ListaTowarow = new ClassListaTowarow();
            }


            
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());


        }

        //Otwiera połączenie z bazą sklepu wg parametrów; nieudane zostawia je zamknięte
        internal static void Polacz()
        {
            // Closing first lets a repeated call replace the previous connection instead of
            // leaving it open.
            if (Connection != null)
                Connection.Close();
            Connection = new SqlConnection(Parametry.GetConnectionString());
            try
            {
                Connection.Open();
            }
            catch { }
        }
    }
}
