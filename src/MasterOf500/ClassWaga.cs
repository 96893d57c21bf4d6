/*
 * Stores a scale's IP address both as text and as an IPAddress and keeps the two in step through
 * the setters. It also offers a check on an address string.
 */
using System;

namespace MasterOf500
{
    class ClassWaga
    {
        /* INIT */
        //Zmienne wace

        private String _IP_String;
        private System.Net.IPAddress _IP;

        public ClassWaga()
        {
            Init();
        }

        private void Init()
        {
            // Both fields start from the same fixed default address, so they agree from
            // construction.
            _IP_String = "127.0.0.1";
            _IP = System.Net.IPAddress.Parse(_IP_String);
        }

        //WŁAŚCIWOŚCI
        /* ADRES IP  w postaci string */
        public String IPString
        {
            get
            {
                return _IP_String;
            }
            set
            {
                try
                {
                    // Parsing runs first, so an unparsable value throws before either field
                    // changes and both previous values stay.
                    _IP = System.Net.IPAddress.Parse(value);
                    _IP_String = value;
                }
                catch
                {
                }
            }
        }

        /* ADRES IP w postaci Adress */
        public System.Net.IPAddress IP
        {
            get
            {
                return _IP;
            }
            set
            {
                _IP = value;
                try
                {
                    // A null value makes ToString throw, which leaves _IP null and the text empty.
                    _IP_String = value.ToString();
                }
                catch
                {
                    _IP_String = "";
                }
            }
        }

        /* METODY*/
        //Sprawdza poprawność adresu wagi
        public bool ValidateAdress(string adres)
        {
            //Sprawdzenie znaków
            System.Text.RegularExpressions.Regex regExpr = new System.Text.RegularExpressions.Regex(@"^[a-zA-Z]\w{1,39}$");
            // Empty input returns false, and so does input matching a letter followed by 1 to 39
            // word characters; anything else returns true, e.g. "a1" gives false and "1a" gives
            // true.
            if (adres == "") return false;
            if (regExpr.Match(adres).Success)
                return false;
            else
                return true;
        }
    }
}
