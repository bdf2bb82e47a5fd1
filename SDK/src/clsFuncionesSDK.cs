/*
 * Starts a session with an external SDK and opens one company in it. fAbreSDK looks up the chosen
 * system's install directory in the registry and makes it the working directory. It then reads
 * login settings from the SDK section of the ini file beside the executable. Next it logs in,
 * selects the system, runs the second login (fInicioSesionSDKCONTPAQi) and opens the company, in
 * that order. rError only passes a nonzero code to the SDK's error lookup.
 */
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Net.NetworkInformation;

using System.IO;
using System;
using System.Net.Mail;
using System.Net.Mime;
using System.Security.Cryptography;

using System.Data.Odbc;

namespace SDK
{
    class clsFuncionesSDK
    {
        /// <summary>
        /// A 512-character buffer is passed with its size so SDK.fError can write the message for
        /// iError; code 0 means no error and is skipped.
        /// </summary>
        public void rError(int iError)
        {
            System.Text.StringBuilder sError = new System.Text.StringBuilder(512);
            if (iError != 0)
            {
                SDK.fError(iError, sError, 512);
            }
        }
        /// <summary>
        /// Returns true on failure and false when the company has been opened.
        /// </summary>
        public bool fAbreSDK(int iSistema, string empresa)
        {
            int iResult = 0;
            Boolean bRegresa = false;
            string sRegistro = "";
            string sNombreEmpresa = "";
            // System code 0 and any unknown code share the same registry key and name; codes 1 and
            // 2 select two other modules.
            switch (iSistema)
            {
                case 0:
                    sRegistro = "Software\\Computación en Acción, SA CV\\CONTPAQ I Comercial";
                    sNombreEmpresa = "CONTPAQ I Comercial";
                    break;
                case 1:
                    sRegistro = "SOFTWARE\\Computación en Acción, SA CV\\CONTPAQ I Bancos";
                    sNombreEmpresa = "CONTPAQ I Bancos";
                    break;
                case 2:
                    sRegistro = "SOFTWARE\\Computación en Acción, SA CV\\CONTPAQ I Contabilidad";
                    sNombreEmpresa = "CONTPAQ I Contabilidad";
                    break;
                default:
                    sRegistro = "Software\\Computación en Acción, SA CV\\CONTPAQ I Comercial";
                    sNombreEmpresa = "CONTPAQ I Comercial";
                    break;
            }
            UIntPtr HKEY_LOCAL_MACHINE = (UIntPtr)0x80000002;
            long resultado;
            UIntPtr registryKey;
            // Opens the key under HKEY_LOCAL_MACHINE with query-value access (0x1) so its
            // DirectorioBase string can be read into Buffer.
            resultado = SDK.RegOpenKeyEx(HKEY_LOCAL_MACHINE, sRegistro, 0, 0x1, out registryKey);
            UInt32 longitudBuffer = 1024;
            System.Text.StringBuilder Buffer = new System.Text.StringBuilder(1024);
            UInt32 regType = 0;
            resultado = SDK.RegQueryValueEx(registryKey, "DirectorioBase", 0, out regType, Buffer, ref longitudBuffer);
            resultado = SDK.RegCloseKey(registryKey);
            resultado = SDK.SetCurrentDirectory(Buffer.ToString());

            clsAdministradorINI objINI = new clsAdministradorINI(Path.GetDirectoryName(Application.ExecutablePath) + @"\Delta_Torvovan.ini");

            String strPassword = objINI.IniReadValue("SDK", "password");
            String strAliasSDK = objINI.IniReadValue("SDK", "Alias");
            String strRutaSDK = objINI.IniReadValue("SDK", "RutaSDK");
            String strAliasBD = objINI.IniReadValue("SDK", "Usuario");

            Boolean blnCerrarEmpresa = false;
            // Alias and Usuario must both be non-empty; otherwise no SDK call is made and true is
            // returned.
            if (strAliasSDK != "")
            {
                if (strAliasBD != "")
                {
                    SDK.fInicioSesionSDK(strAliasSDK, strPassword);
                    iResult = SDK.fSetNombrePAQ(sNombreEmpresa);

                    // A 0 from fSetNombrePAQ lets the chain continue; from here on, cleanup also
                    // calls fCierraEmpresa, even if the second login or fAbreEmpresa fails.
                    if (iResult == 0)
                    {
                        blnCerrarEmpresa = true;
                        iResult = SDK.fInicioSesionSDKCONTPAQi(strAliasBD, strRutaSDK);
                        if (iResult == 0)
                            iResult = SDK.fAbreEmpresa(empresa);
                        if (iResult != 0)
                            bRegresa = true;
                    }
                    else
                    {
                        bRegresa = true;
                    }

                    // Any failure after fInicioSesionSDK runs fTerminaSDK, preceded by
                    // fCierraEmpresa once fSetNombrePAQ succeeded; on success the session is left
                    // open for the caller.
                    if (bRegresa)
                    {
                        if (blnCerrarEmpresa)
                            SDK.fCierraEmpresa();
                        SDK.fTerminaSDK();
                    }
                }
                else
                {
                    bRegresa = true;
                }
            }
            else
            {
                bRegresa = true;
            }
            return bRegresa;
        }
    }
}
