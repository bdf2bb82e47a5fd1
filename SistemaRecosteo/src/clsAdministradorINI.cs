/*
 * Reads and writes keys of one INI file through the Windows profile-string functions; the file
 * path is fixed when the object is built.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace SistemaRecosteo
{
    class clsAdministradorINI
    {
        public String path; //Nombre del archivo INI completo con su path de acceso
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        public clsAdministradorINI(String INIPath)
        {
            path = INIPath;
        }
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, this.path);
        }
        public string IniReadValue(string Section, string Key)
        {
            // Values are read into a 255-character buffer, so longer values come back cut short. A
            // missing section or key returns the empty default.
            StringBuilder Temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", Temp, 255, this.path);
            return Temp.ToString();
        }
    }
}
