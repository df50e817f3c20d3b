/*
 * Holds a mutable struct grouping a byte buffer with two text fields and two integers; nothing
 * here fills or checks them.
 */
namespace ChargerStudio
{    public class Globals
    {
        #region Variables

        #region Files and Strings

        public struct Binardata
        {
            public string bank;
            public string offset;
            public byte[] buff;
            public int n;
            public int crc;
        }
        #endregion

        #endregion
    }
}
