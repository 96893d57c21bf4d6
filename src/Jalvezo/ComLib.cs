/*
 * Lists the machine's serial port names sorted by the number after "COM" rather than as plain
 * text, either as a returned array or straight into a ComboBox. Both methods put each name into a
 * 256-slot array at the index of its number, then read the slots upward. For example, "COM10" and
 * "COM3" come out as COM3, COM10.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace Jalvezo
{
    /// <summary>
    /// Zestaw funkcji do obsługi portów COM w .NET
    /// </summary>
    public class ComLib
    {

        /// <summary>
        /// Zwraca tablicę z dostępnymi portami szeregowymi
        /// </summary>
        /// <returns>Tablica z portami szeregowymi</returns>
        public string[] GetComPorts()
        {
            string[] porty = System.IO.Ports.SerialPort.GetPortNames();
            // wynik is the same array object as porty, so the sorted names overwrite the returned
            // array in place. If parsing stops midway, the array comes back partly reordered.
            string[] wynik = porty;
            string[] wgNumeru = new string[256];

            try
            {



                for (int i = 0; i < porty.Length; i++)
                {
                    // A name not of the form "COMn", or with a number of 256 or more, throws here
                    // and ends the sort in the empty catch.
                    int numer_com = int.Parse(porty[i].Replace("COM", ""));
                    wgNumeru[numer_com] = porty[i];
                }
                int n = 0;
                for (int x = 0; x < wgNumeru.Length; x++)
                {
                    if (wgNumeru[x] != null)
                    {
                        wynik[n++] = wgNumeru[x];
                    }
                }

            }
            catch { }



            return wynik;
        }

        /// <summary>
        /// Pobiera porty szeregowe do przekazanej kontrolki ComboBox
        /// </summary>
        /// <param name="cmb_port">Kontrolka ComboBox</param>
        public void GetComPorts2ComboBox(ComboBox cmb_port)
        {
            string[] porty = System.IO.Ports.SerialPort.GetPortNames();
            cmb_port.Items.Clear();

            string[] wgNumeru = new string[256];

            // If any name fails to parse or falls outside slots 0–255, the catch adds the names in
            // the order GetPortNames returned them.
            try
            {

                for (int i = 0; i < porty.Length; i++)
                {
                    int numer_com = int.Parse(porty[i].Replace("COM", ""));
                    wgNumeru[numer_com] = porty[i];
                }
                for (int x = 0; x < wgNumeru.Length; x++)
                {
                    if (wgNumeru[x] != null)
                    {
                        cmb_port.Items.Add(wgNumeru[x]);
                    }
                }

            }
            catch { cmb_port.Items.AddRange(porty); }
        }
    }
}
