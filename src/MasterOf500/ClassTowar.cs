/*
 * Carries one product's fields and looks up its current gross or net retail price through the
 * shared Program.Connection, matching the product by symbol. Each price method runs one scalar
 * query and returns 0 when it cannot get a value.
 */
using System;
using System.Data.SqlClient;
using Jalvezo;
using System.Data;
using System.Data.OleDb;

namespace MasterOf500
{
    public class ClassTowar
    {
        /* ZMIENNE */

        public string nazwa;
        public string nazwa_na_urzadzeniu;
        public string symbol;
        public decimal cena_detaliczna;
        public string ean;
        public string grupa;
        public string plu;
        public int code;
        public string terminstring;
        public int id;
        public int directkey;
        public DateTime termin;

        /* INIT */

        public ClassTowar()
        {
            Init();
        }

        private void Init()
        {
            //Pola
            nazwa_na_urzadzeniu = nazwa = symbol = "";
            cena_detaliczna = 0;
            grupa = plu = ean = "";
            code = 0;
            directkey = 0;
            // The date defaults to the moment the object is created.
            termin = DateTime.Now;
            terminstring = "";
        }

        //Znajduje aktualną cenę detaliczną towaru

        public Decimal AktualnaCenaDetalicznaBrutto(int numer_ceny)
        {
            Decimal Cena = 0;

            // Returns 0 without querying when the shared connection is not open.
            if (Program.Connection.State != System.Data.ConnectionState.Open) return Cena;

            SqlCommand cmd = new SqlCommand("", Program.Connection);

            // numer_ceny selects the column suffix, e.g. 2 reads tc_CenaBrutto2, while the symbol
            // goes in as a parameter.
            cmd.CommandText = "SELECT c.tc_CenaBrutto" + numer_ceny.ToString() + " FROM tw__Towar t JOIN tw_Cena c ON t.tw_Id=c.tc_IdTowar WHERE t.tw_Symbol=@symbol";
            cmd.Parameters.AddWithValue("@symbol", symbol);
            try{
            // When no row matches or the price is NULL, the cast throws and the catch keeps the
            // result at 0.
            Cena = (decimal)cmd.ExecuteScalar();
            }catch{}
            return Cena;
        }

        public Decimal AktualnaCenaDetalicznaNetto(int numer_ceny)
        {
            Decimal Cena = 0;

            if (Program.Connection.State != System.Data.ConnectionState.Open) return Cena;

            SqlCommand cmd = new SqlCommand("", Program.Connection);
            // Same lookup as the gross price, reading the net column with the same numbered
            // suffix.
            cmd.CommandText = "SELECT c.tc_CenaNetto" + numer_ceny.ToString() + " FROM tw__Towar t JOIN tw_Cena c ON t.tw_Id=c.tc_IdTowar WHERE t.tw_Symbol=@symbol";
            cmd.Parameters.AddWithValue("@symbol", symbol);
            try
            {
                Cena = (decimal)cmd.ExecuteScalar();
            }
            catch { }
            return Cena;
        }
    }
}
