/*
 * Reads and writes single key values in a Windows INI file at path through the kernel32
 * profile-string functions; each call opens the file by path, so path is the only state held.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace ChargerStudio
{
    public class IniFile
    {
        public string path;

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);

        /**Constructor*/
        public IniFile()
        {
        }



        public IniFile(string IniPath)
        {
            path = IniPath;
        }

        /**read ini file*/
        public string IniReadValue(string Section, string Key)
        {
            System.Text.StringBuilder temp = new System.Text.StringBuilder(255);
            // Missing keys return the empty default; values longer than the 255-character buffer
            // are cut, and the returned count is not used.
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, this.path);
            return temp.ToString();

        }

        /**write ini file*/
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, this.path);
        }



    }
}
