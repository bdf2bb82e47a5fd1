/*
 * Reads and writes ini-file values through the Win32 private-profile API, using one path fixed at
 * construction; nothing is cached between calls.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace SDK
{
    class clsAdministradorINI
    {
        public string path;
        
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section,
        string key, string val,string filePath);
        
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size,string filePath);
        
        public clsAdministradorINI(string INIPath)
        {
            path = INIPath;
        }
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, this.path);
        }
        public string IniReadValue(string Section, string Key)
        {
            StringBuilder temp = new StringBuilder(255);
            // A missing section, key or file yields the empty default, and longer values are cut
            // to 254 characters to fit the 255-char buffer.
            GetPrivateProfileString(Section, Key, "", temp, 255, this.path);
            return temp.ToString();
        }
    }
}
