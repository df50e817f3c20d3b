/*
 * Wraps one serial port used to talk to a device: opening sets odd parity and 7 data bits, and a
 * read takes whatever text is buffered and reformats it into a comma decimal string. Callers open
 * the port through UNT_SerialInit before UNT_ReadValue, which otherwise warns and returns an empty
 * string.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using ZedGraph;

namespace ChargerStudio
{
    public class Uni_t
    {
        public MainForm m_MainForm;

        public SerialPort UnitPort = new SerialPort();

        public Uni_t(MainForm mm)
        {
            m_MainForm = mm;
        }

        public void UNT_Close()
        {
            if (UnitPort.IsOpen) UnitPort.Close();
            // Pauses 100 ms after closing, even when the port was already closed.
            Thread.Sleep(100);
        }

        /// <summary>
        /// Returns true only when it actually opened or closed the port; asking to open an open
        /// port, or to close a closed one, falls to the final else and returns false without a
        /// message.
        /// </summary>
        public bool UNT_SerialInit(string portname, int speed, bool status)
        {
            //Inicializuje alebo zatvara port
            if ((status) && (!UnitPort.IsOpen))
            {
                UnitPort.BaudRate = speed;
                UnitPort.PortName = portname;
                UnitPort.Parity = Parity.Odd;
                UnitPort.DataBits = 7;
                try
                {
                    UnitPort.Open();
                    UnitPort.DtrEnable = true;
                return true;
                }
                catch (System.Exception)
                {
                    MessageBox.Show("Chyba pri otváraní portu " + UnitPort.PortName + "!", "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else if ((!status) && (UnitPort.IsOpen))
            {
                try
                {
                    UnitPort.Close();
                return true;
                }
                catch (System.Exception)
                {
                    MessageBox.Show("Chyba pri zatváraní portu " + UnitPort.PortName + "!", "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else return false;
        }

        public bool UNT_SerialCheck(bool message)
        {
            //Kontrola otvoreneho portu
            if (UnitPort.IsOpen)
            {
                return true;

            }
            else
            {
                if (message) MessageBox.Show("Nie je otvorený port!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

        }

        public string UNT_ReadValue()
        {
            String s = String.Empty;
            String ss = String.Empty;
            if (UNT_SerialCheck(true))
            {
                UnitPort.ReadTimeout = 500;
                // ReadExisting returns only what is already buffered, so a reply that has not yet
                // arrived leads to the empty result.
                ss = UnitPort.ReadExisting();
                s = ss;

                // Padding to 7 keeps Substring from throwing on short input; the text is accepted
                // only when characters 5 and 6 are "19". Example: "01234195" gives "01234", then
                // "01,234", then "1,234".
                if (s.PadRight(7).Substring(5, 2) == "19")
                {
                    s = s.Substring(0, 5);
                    s = s.Insert(2, ",");
                    if (s[0] == '0') s = s.Substring(1, s.Length - 1);
                    return s;
                }

            }
            return "";
        }
    }
}
