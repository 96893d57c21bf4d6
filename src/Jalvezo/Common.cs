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
    /// Klasa z metodami ogólnymi
    /// </summary>
    public class Common
    {
        /// <summary>
        /// Zwraca wersję systemu operacyjnego
        /// </summary>
        /// <returns>Wersja systemu operacyjnego w postaci liczby (major * 100 + minor)</returns>
        public int OS()
        {
            try
            {
                // For example version 6.1 gives 601 and 10.0 gives 1000; 0 means the version could
                // not be read.
                return Environment.OSVersion.Version.Major * 100 + Environment.OSVersion.Version.Minor;
            }
            catch { return 0; }
        }

        private bool CheckSqlCompactInstalled(string version)
        {
            bool Key = true;

            Microsoft.Win32.RegistryKey rk = null;

            try
            {
                // Only "3.1" and "3.5" are recognised; any other value leaves rk null and reports
                // false. Only the key's presence is checked, not its values.
                if (version == "3.1")
                    rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Microsoft SQL Server Compact Edition\v3.1");

                if (version == "3.5")
                    rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Microsoft SQL Server Compact Edition\v3.5");
            }
            catch { Key = false; }

            if (rk == null) Key = false;

            return Key;
        }

        /// <summary>
        /// Tworzy hasło z wartości MD5 z ciągu znaków w formacie numerycznym
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public string getMd5HashOnlyNumbers(string input)
        {
            // A null input yields the fixed string "11" rather than a hash.
            if (input == null) return "11";
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            try
            {
                MD5 md5Hash = MD5.Create();
                // Encoding.Default depends on the platform and system code page, so input with
                // non-ASCII characters can give a different result on another machine.
                byte[] data = md5Hash.ComputeHash(Encoding.Default.GetBytes(input));

                for (int i = 0; i < data.Length; i++)
                {
                    try                 
                    {
                        // int.Parse succeeds only when both hex digits are 0-9, so a byte like
                        // 0x3a is dropped and 0x42 is kept as "42"; the result is an even-length
                        // run of 0 to 32 digits.
                        int j = int.Parse(data[i].ToString("x2"));
                        sb.Append(data[i].ToString("x2"));
                    }
                    catch { }
                }
            }
            catch { }
            return sb.ToString();
        }

        /// <summary>
        /// Tworzy hasło z wartości MD5 z ciągu znaków
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public string getMd5Hash(string input)
        {
            // Create a new instance of the MD5 object.
            MD5 md5Hash = MD5.Create();

            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hash.ComputeHash(Encoding.Default.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                // Gives 32 uppercase hex characters, unlike the digits-only variant above, so the
                // two results are not interchangeable.
                sBuilder.Append(data[i].ToString("x2").ToUpper());
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }

        /// <summary>
        /// Usuwa z nazwy znaki niedozwolone w nazwach plików i zamienia spacje na _
        /// </summary>
        /// <param name="source">nazwa do zweryfikowania</param>
        /// <returns></returns>
        public static string ZamienNazwe(string source)
        {
            string p;
            // Characters are removed outright, so different names can map to the same result; null
            // input throws.
            p = source.Replace("/", "");
            p = p.Replace("\\", "");
            p = p.Replace("?", "");
            p = p.Replace(">", "");
            p = p.Replace("<", "");
            p = p.Replace("|", "");
            p = p.Replace("*", "");
            p = p.Replace(":", "");
            p = p.Replace("\"", "");
            p = p.Replace(" ", "_");
            return p;

        }

        /// <summary>
        /// Zamienia polskie litery na zwykły tekst
        /// </summary>
        /// <param name="input">Tekst do zamiany</param>
        /// <returns>Tekst bez polskich liter</returns>
        public string UsunPolskieLitery(string input)
        {
            // Only these nine lowercase and nine uppercase letters are mapped; every other
            // character passes through unchanged.
            input = input.Replace("ą", "a");
            input = input.Replace("ć", "c");
            input = input.Replace("ę", "e");
            input = input.Replace("ł", "l");
            input = input.Replace("ń", "n");
            input = input.Replace("ó", "o");
            input = input.Replace("ś", "s");
            input = input.Replace("ż", "z");
            input = input.Replace("ź", "z");

            input = input.Replace("Ą", "A");
            input = input.Replace("Ć", "C");
            input = input.Replace("Ę", "E");
            input = input.Replace("Ł", "L");
            input = input.Replace("Ń", "N");
            input = input.Replace("Ó", "O");
            input = input.Replace("Ś", "S");
            input = input.Replace("Ż", "Z");
            input = input.Replace("Ź", "Z");

            return input;
        }

        /// <summary>
        /// Sprawdza czy jest to wersja demo aplikacji
        /// </summary>
        /// <param name="SerialNumber">Numer seryjny komputera</param>
        /// <param name="UnlockCode">Kod odblokowujący aplikację</param>
        /// <param name="key">Klucz producenta lub klucz klienta</param>
        /// <returns>True jeżeli jest to wersja DEMO</returns>
        public bool CheckDemo(string SerialNumber, string UnlockCode, string key)
        {
            // An empty serial number or unlock code means demo before any hashing is done.
            if (SerialNumber == "") return true;
            if (UnlockCode == "") return true;

            // The expected code is the digits-only MD5 of the serial number followed by the key.
            if (UnlockCode == getMd5HashOnlyNumbers(SerialNumber + key))
                return false;//Jest to samo

            return true;//Jest to wersja demo
        }

        /// <summary>
        /// Liczy cenę wg wartości netto, stawki VAT oraz metody wyliczania
        /// </summary>
        /// <param name="podstawa">Cena netto lub brutto w zależności od flagi</param>
        /// <param name="vat">Procent stawki VAT</param>
        /// <param name="od_netto">Flaga netto</param>
        /// <returns>Wynik obliczeń</returns>
        private decimal PoliczCene(decimal podstawa, decimal vat, bool od_netto)
        {
            decimal Netto = 0;
            decimal Brutto = 0;


            if (od_netto)
            { //Jest to cena netto
                Netto = podstawa;

                // Example: 100 net at 23 gives 123 gross. An overflow is swallowed and 0 is
                // returned.
                try { Brutto = Netto * (100 + vat) / 100; }
                catch { }

                return Brutto;
            }
            else
            {
                //Jest to cena brutto
                Brutto = podstawa;
                // Divides before multiplying, so 100 gross at 23 gives 81.3008... with no
                // rounding. A vat of -100 divides by zero, which is swallowed and returns 0.
                try { Netto = Brutto / (100 + vat) * 100; }
                catch { }
                return Netto;
            }
        }

        /// <summary>
        /// To jest funkcja realizująca kodowania z kluczem
        /// </summary>
        /// <param name="strToEncrypt">Łańcuch do zakodowania</param>
        /// <param name="strKey">Klucz</param>
        /// <returns>Zakodowany łańcuch</returns>
        public static string Encrypt(string strToEncrypt, string strKey)
        {
            try
            {
                TripleDESCryptoServiceProvider objDESCrypto = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider objHashMD5 = new MD5CryptoServiceProvider();
                byte[] byteHash, byteBuff;
                // The key is the 16-byte MD5 of the ASCII bytes of strKey; non-ASCII characters
                // all become '?', so keys differing only in them encrypt identically. Decrypt must
                // derive the key the same way.
                byteHash = objHashMD5.ComputeHash(Encoding.ASCII.GetBytes(strKey));
                objDESCrypto.Key = byteHash;
                // ECB with the provider's default PKCS7 padding and no IV, so equal plaintexts
                // under one key give equal output.
                objDESCrypto.Mode = CipherMode.ECB;
                byteBuff = Encoding.UTF8.GetBytes(strToEncrypt);
                return Convert.ToBase64String(objDESCrypto.CreateEncryptor().TransformFinalBlock(byteBuff, 0, byteBuff.Length));
            }
            catch (Exception ex)
            {
                // Failure is returned in-band; the text contains a space and a period, which
                // Base64 output never does, so callers can tell it apart.
                return "Wrong Input. " + ex.Message;
            }
        }
        /// <summary>
        /// To jest funkcja realizująca dekodowania z kluczem
        /// </summary>
        /// <param name="strEncrypted">Zakodowany łańcuch</param>
        /// <param name="strKey">Klucz</param>
        /// <returns>Odkodowany łańcuch</returns>
        public static string Decrypt(string strEncrypted, string strKey)
        {
            try
            {
                TripleDESCryptoServiceProvider objDESCrypto = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider objHashMD5 = new MD5CryptoServiceProvider();
                byte[] byteHash, byteBuff;
                byteHash = objHashMD5.ComputeHash(Encoding.ASCII.GetBytes(strKey));
                objDESCrypto.Key = byteHash;
                objDESCrypto.Mode = CipherMode.ECB;
                byteBuff = Convert.FromBase64String(strEncrypted);
                // A wrong key usually fails the padding check and ends in the catch, returning the
                // error text instead of throwing.
                return Encoding.UTF8.GetString(objDESCrypto.CreateDecryptor().TransformFinalBlock(byteBuff, 0, byteBuff.Length));
                    
            }
            catch (Exception ex)
            {
                return "Wrong Input. " + ex.Message;
            }
        }

        /// <summary>
        /// Informacja o tym czy system jest 64-bitowy
        /// </summary>
        public bool Is64bitOS
        {
            get
            {
                // The variable is defined on 64-bit Windows, for 32-bit processes too, and absent
                // on 32-bit Windows.
                return !(Environment.GetEnvironmentVariable("ProgramFiles(x86)") == null);
            }
        }

        /// <summary>
        /// Ścieżka dostępu do programów (dla 64 bitów)
        /// </summary>
        public string ProgramFilesX86
        {
            get
            {
                var PATH = Environment.GetEnvironmentVariable("ProgramFiles(x86)");
                // On 32-bit Windows the x86 variable is missing, so the plain Program Files path
                // is returned.
                if ((PATH == null))
                {
                    PATH = Environment.GetEnvironmentVariable("ProgramFiles");
                }
                return PATH;
            }
        }
    }
}
