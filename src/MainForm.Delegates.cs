/*
 * Declares nested delegate types on the partial main form; each fixes only a callback signature,
 * such as a progress update taking a value, a maximum, two texts and a button flag.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.IO.Ports;
using ZedGraph;


namespace ChargerStudio
{
    /// <summary>
    /// Description of MainForm_.
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        public delegate void DelegateUI(int val, int max, string text, string status, bool buttons);
        public delegate void DelegateSample();
        public delegate void DelegateMultiSample();
        public delegate void DelegateSliders(int val1, int val2);
        public delegate void DelegateResetKalib(int copy);
    }
}
