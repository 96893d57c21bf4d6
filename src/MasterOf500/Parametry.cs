/*
 * Keeps the program's settings as public static fields and stores them in a name=value .cfg text
 * file by reflection, so a new public static field of a supported type is loaded and saved with no
 * other change. LoadParameters picks the file path, copies the startup-folder file to the per-user
 * location when needed, parses matching lines into fields and then decrypts the two password
 * fields. SaveParameters writes every public field back and encrypts the same two. Encrypt and
 * Decrypt share a TripleDES key derived from ProductName, which neither method reads from or
 * writes to the file. GetConnectionString builds the SQL Server connection string from the SQL_
 * fields.
 */
using System;
using Microsoft.Win32;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Text;

using System.Data.SqlClient;
using System.Runtime.InteropServices;

namespace MasterOf500
{
    internal static class Parametry
    {

        /// <summary>
        /// Win32 processor architecture codes as reported in SYSTEM_INFO.wProcessorArchitecture;
        /// IsOSx64 treats 0 and 0xFFFF as 32-bit and 6 and 9 as 64-bit. They are internal constants
        /// rather than public fields, so the reflection loops never pick them up.
        /// </summary>
        internal const ushort PROCESSOR_ARCHITECTURE_INTEL = 0;
        internal const ushort PROCESSOR_ARCHITECTURE_IA64 = 6;
        internal const ushort PROCESSOR_ARCHITECTURE_AMD64 = 9;
        internal const ushort PROCESSOR_ARCHITECTURE_UNKNOWN = 0xFFFF; // Unknown

        /// <summary>
        /// Managed mirror of the Win32 SYSTEM_INFO structure filled by GetNativeSystemInfo. Field
        /// order and sizes must match the native layout because it is marshalled by reference, and
        /// IntPtr/UIntPtr keep the pointer-sized members correct in both 32- and 64-bit processes.
        /// </summary>
        internal struct SYSTEM_INFO
        {
            public ushort wProcessorArchitecture;
            public ushort wReserved;
            public uint dwPageSize;
            public IntPtr lpMinimumApplicationAddress;
            public IntPtr lpMaximumApplicationAddress;
            public UIntPtr dwActiveProcessorMask;
            public uint dwNumberOfProcessors;
            public uint dwProcessorType;
            public uint dwAllocationGranularity;
            public ushort wProcessorLevel;
            public ushort wProcessorRevision;
        }

        /// <summary>
        /// GetNativeSystemInfo reports the machine's native architecture even when a 32-bit process
        /// runs under WOW64, so IsOSx64 reflects the OS and not the process bitness.
        /// </summary>
        [DllImport("kernel32.dll")]
        internal static extern void GetNativeSystemInfo(ref SYSTEM_INFO lpSystemInfo);

        /// <summary>
        /// Returns false when no config file can be found and also when every line was applied
        /// without error. It returns true only when some value failed to parse or a matching field
        /// has a type with no branch below. Fields with no line in the file keep their initializer
        /// values.
        /// </summary>
        public static bool LoadParameters()
        {



            // Default location is AssemblyName.cfg beside the executable; it also serves as the
            // source for the one-time copy below.
            string nazwapliku = Application.StartupPath + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".cfg";
            string nazwapliku_system = nazwapliku;


            // On Windows with major version 6, or on a 64-bit OS, the file lives in the parent of
            // Application.UserAppDataPath instead, which drops the version folder so the path does
            // not change with the assembly version.
            if (osInfo.Version.Major==6)
                nazwapliku = Directory.GetParent(Application.UserAppDataPath) + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".cfg";

            if (IsOSx64() == true)
            {
                nazwapliku = Directory.GetParent(Application.UserAppDataPath) + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".cfg";

            }


            // Seeds the per-user file from the startup-folder copy the first time; a failed copy
            // is ignored and the existence check below then decides.
            if (File.Exists(nazwapliku) == false)
            {
                if (File.Exists(nazwapliku_system) == true)
                {
                    try
                    {
                        File.Copy(nazwapliku_system, nazwapliku);
                    }
                    catch { }
                }
            }

            bool errorConfigfile = false;

            if (File.Exists(nazwapliku) == false)
                return false;

            StreamReader streamReader = new StreamReader(nazwapliku);
            if (streamReader == null)
            {
                return errorConfigfile;
            }


            String line = "";
            while ((line = streamReader.ReadLine()) != null)
            {

                // Only the text before the first '=' is compared as the name. The value is taken
                // with Substring rather than from the split parts, so it may itself contain '=',
                // e.g. SQL_Server=a=b gives the value a=b.
                string[] configline = line.Split(new char[] { '=' });

                // GetFields with no binding flags returns only public fields, so the private
                // osInfo is never matched; names are compared case-sensitively.
                FieldInfo[] fields = typeof(Parametry).GetFields();

                for (int i = 0; i < fields.Length; i++)
                {
                    FieldInfo field = fields[i];

                    if (field.Name != configline[0])
                        continue;
                    //Zabezpieczenie zeby nie nadpisac zmiennej z nazwa programu
                    if (field.Name == "ProductName")
                        continue;


                    string value = line.Substring(field.Name.Length + 1);
                    try
                    {
                        // The branch is chosen by the CLR type name compared with the TypeCode
                        // names (Boolean, Int32, UInt64, String, Decimal, DateTime). The first
                        // match sets the static field (the target argument is ignored for static
                        // fields) and moves on. Decimal and DateTime parse with the current
                        // culture, matching how SaveParameters writes them with ToString.
                        if (field.FieldType.Name == TypeCode.Boolean.ToString())
                        {
                            field.SetValue(field, bool.Parse(value));
                            continue;
                        }

                        if (field.FieldType.Name == TypeCode.Int32.ToString())
                        {
                            field.SetValue(field, int.Parse(value));
                            continue;
                        }

                        if (field.FieldType.Name == TypeCode.UInt64.ToString())
                        {
                            field.SetValue(field, UInt64.Parse(value));
                            continue;
                        }

                        if (field.FieldType.Name == TypeCode.String.ToString())
                        {
                            field.SetValue(field, value);
                            continue;
                        }

                        if (field.FieldType.Name == TypeCode.Decimal.ToString())
                        {
                            field.SetValue(field, decimal.Parse(value));
                            continue;
                        }

                        if (field.FieldType.Name == TypeCode.DateTime.ToString())
                        {
                            field.SetValue(field, DateTime.Parse(value));
                            continue;
                        }
                        // Reached only for a matching field whose type has no branch above.
                        errorConfigfile = true;
                    }
                    catch { errorConfigfile = true; }

                }



            }
            streamReader.Close();

            // Passwords are stored encrypted, so they are decrypted only after the whole file is
            // read; a value that cannot be decrypted becomes an empty string.
            SbPassword = Decrypt(SbPassword, ProductName );
            SQL_Password = Decrypt(SQL_Password, ProductName );
            return errorConfigfile;

        }
        /// <summary>
        /// Writes one name=value line per public field, overwriting the file at the same path
        /// LoadParameters prefers, without the startup-folder copy step. A field whose value cannot
        /// be written, e.g. a null string, is skipped silently; false is returned only when the
        /// file itself cannot be created or closed.
        /// </summary>
        public static bool SaveParameters()
        {
            bool result = true;
            string nazwapliku = Application.StartupPath + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".cfg";
            if (osInfo.Version.Major == 6)
                nazwapliku = Directory.GetParent(Application.UserAppDataPath) + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".cfg";


            if (IsOSx64() == true)
            {
                nazwapliku = Directory.GetParent(Application.UserAppDataPath) + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".cfg";
            }

            try
            {
                StreamWriter streamWriter = new StreamWriter(nazwapliku, false);


                FieldInfo[] fields = typeof(Parametry).GetFields();
                for (int i = 0; i < fields.Length; i++)
                {
                    FieldInfo field = fields[i];
                    //Zabezpieczenie zeby nie nadpisac zmiennej z nazwa programu
                    if (field.Name == "ProductName")
                        continue;
                    try
                    {

                        // Both password fields are written encrypted with the ProductName key so
                        // that LoadParameters can decrypt them back.
                        if (field.Name == "SQL_Password")
                        {
                            streamWriter.WriteLine(field.Name + "=" + Encrypt(field.GetValue(field).ToString(), ProductName));
                            continue;
                        }

                        if (field.Name == "SbPassword")
                        {
                            streamWriter.WriteLine(field.Name + "=" + Encrypt(field.GetValue(field).ToString(), ProductName ));
                            continue;
                        }

                        streamWriter.WriteLine(field.Name + "=" + field.GetValue(field).ToString());

                    }
                    catch { }
                }
                streamWriter.Close();
            }
            catch { result = false; }

            return result;
        }

        /// <summary>
        /// Hashes the key text with MD5 into 16 bytes, which TripleDES takes as a two-key key, then
        /// encrypts the UTF-8 bytes in ECB mode with the provider's default PKCS7 padding and
        /// returns Base64. On any exception it returns an error text instead of throwing, and
        /// SaveParameters would write that text as the value.
        /// </summary>
        public static string Encrypt (string strToEncrypt, string strKey )
        {
            try
            {
                TripleDESCryptoServiceProvider objDESCrypto = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider objHashMD5 = new MD5CryptoServiceProvider();
                byte[] byteHash, byteBuff;
                byteHash = objHashMD5.ComputeHash(Encoding.ASCII.GetBytes(strKey));
                objDESCrypto.Key = byteHash;
                objDESCrypto.Mode = CipherMode.ECB;
                byteBuff = Encoding.UTF8.GetBytes(strToEncrypt);
                return Convert.ToBase64String(objDESCrypto.CreateEncryptor().TransformFinalBlock(byteBuff, 0, byteBuff.Length));
            }
            catch ( Exception ex)
            {
                return "Wrong Input. " + ex.Message;
            }
        }

        /// <summary>
        /// Reverses Encrypt with the same MD5-derived key; any failure, such as text that is not
        /// Base64 or was encrypted under another ProductName, yields an empty string.
        /// </summary>
        public static string Decrypt(string strEncrypted,string strKey)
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
                return Encoding.UTF8.GetString(objDESCrypto.CreateDecryptor().TransformFinalBlock(byteBuff, 0, byteBuff.Length));
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Builds the string from the SQL_ fields; with SQL_NTAuthority true, SqlClient uses
        /// Windows authentication and ignores the stored user and password.
        /// </summary>
        public static string GetConnectionString()
        {

            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder();



            sb.InitialCatalog = SQL_Database;
            sb.IntegratedSecurity = SQL_NTAuthority;
            sb.DataSource = SQL_Server;
            sb.UserID = SQL_User;
            sb.Password = SQL_Password;

            return sb.ToString() ;
        }


        /// <summary>
        /// Starts from false, so an architecture value not among the constants also counts as
        /// 32-bit. If the native call throws, it falls back to Is64bitOS, and any failure there
        /// leaves false.
        /// </summary>
        private static bool IsOSx64()
        {
            bool isX64OS = false;

            SYSTEM_INFO sysInfo = new SYSTEM_INFO();


            try
            {
                GetNativeSystemInfo(ref sysInfo);

                if (sysInfo.wProcessorArchitecture == Parametry.PROCESSOR_ARCHITECTURE_INTEL || sysInfo.wProcessorArchitecture == Parametry.PROCESSOR_ARCHITECTURE_UNKNOWN)
                {
                    isX64OS = false;
                }

                if (sysInfo.wProcessorArchitecture == Parametry.PROCESSOR_ARCHITECTURE_IA64 || sysInfo.wProcessorArchitecture == Parametry.PROCESSOR_ARCHITECTURE_AMD64)
                {
                    isX64OS = true;
                }
            }

            catch
            {
                try
                {
                    if (Is64bitOS == true)
                    {
                        isX64OS = true;
                    }
                    else
                    {
                        isX64OS = false;
                    }


                }
                catch { }
            }


            return isX64OS;


        }

        private enum Platform
        {
            X86,
            X64,
            Unknown
        }


        /// <summary>
        /// 64-bit Windows alone defines the ProgramFiles(x86) variable, so its presence marks a
        /// 64-bit OS.
        /// </summary>
        private static bool Is64bitOS
        {
            get
            {
                return (Environment.GetEnvironmentVariable("ProgramFiles(x86)") != null);
            }
        }

        /// <summary>
        /// Gets the Program Files directory for this version of Windows.
        /// </summary>
        private static string ProgramFilesX86
        {
            get
            {
                // Falls back to ProgramFiles when ProgramFiles(x86) is absent, as on 32-bit
                // Windows.
                string result = System.Environment.GetEnvironmentVariable("ProgramFiles(x86)");
                if (result == null)
                {
                    result = System.Environment.GetEnvironmentVariable("ProgramFiles");
                }

                return result;
            }
        }


        /// <summary>
        /// Set from the assembly name and used as the encryption key; both load and save skip it,
        /// so the config file cannot change it.
        /// </summary>
        public static string ProductName = Assembly.GetExecutingAssembly().GetName().Name;
        public static string LastUsedLista = "";

        /// <summary>
        /// Captured once when the type is initialized; only its major version is read, to choose
        /// the config path.
        /// </summary>
        private static OperatingSystem osInfo = Environment.OSVersion;

        //Komunikacja z SQL
        public static bool ZapiszLog = true;
        /// <summary>
        /// The SQL_ fields feed GetConnectionString; SQL_Password holds plain text in memory and is
        /// encrypted only in the file.
        /// </summary>
        public static string SQL_Server = "";
        public static string SQL_User = "";
        public static string SQL_Password = "";
        public static bool SQL_NTAuthority = true;
        public static string SQL_Database = "";

        //Komunikacja z Sibal
        public static string SbUser = "Szef";
        /// <summary>
        /// Stored encrypted in the file, like SQL_Password.
        /// </summary>
        public static string SbPassword = "";
        public static bool SbSilentMode = false;
        
        //Wybrane Parametry
        public static int WybranaGrupa = 0;
        public static int WybranaCecha = 0;
        public static int WybranaJm = 0;

        public static int WybranaCena = 1;
        public static int WybranaCenaAktualizacja= 1;

        public static bool KodTowaruZPLU = true;
        public static bool NazwazNazwy = true;
        public static string NazwaZawiera = "";

        public static int TrybWysylania = 0;

        public static bool ShowCommuncationWindow = true; //Przed wyslaniem pokaz okno z komunikacja

        public static int CloseCommunicationWindowTime = 3; //czas wyswietlania okna komunkacji po wyslaniu do wag

        public static bool TransmisjaDibal = true; //Zuzycie/Zapotrzebowanie Dibala
    }
}
