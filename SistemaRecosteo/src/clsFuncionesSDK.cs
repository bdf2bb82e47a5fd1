/*
 * Opens an SDK session for one company. rError turns a nonzero SDK error code into a message box.
 * fAbreSDK finds the SDK folder in the registry and makes it the working directory, reads login
 * values from Config.ini beside the executable, then starts the two sign-ins and opens the company
 * in that order. fAbreSDK returns true on failure and false on success; on success the sessions
 * and company stay open for later SDK calls.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace SistemaRecosteo
{
    using SDK = global::SDK.SDK;

    class clsFuncionesSDK
    {
        public void rError(int iError)
        {
            //Esta función la emplearemos para mostrar al usuario los errores que se vayan generando
            //Primero creamos la variable donde se guardará la descripción del error encontrado.
            StringBuilder sMessage = new StringBuilder(512);

            if (0 != iError) //Verificamos si sí existe un error.
            {
                // The SDK fills sMessage with up to 512 characters of text for the given code.
                SDK.fError(iError, sMessage, 512); //Desplegamos el mensaje de error.
                MessageBox.Show("Descripcion: " + sMessage);
            }
        }
        //Procedimineto para vinculación del SDK
        public bool fAbreSDK(int iSistema, string empresa)
        {
            int iError = 0;

            bool error = false;
            //muestra de la selección de sistema 
            string sKey = ""; //Regvalue
            string sKeyAlias = ""; //NombreSistema
            // Any value other than 1 or 2 uses the same key and alias as 0.
            switch (iSistema)
            {
                case 0: //Comercial
                    sKey = "SOFTWARE\\Computación en Acción, SA CV\\CONTPAQ I COMERCIAL";
                    sKeyAlias = "adCONTPAQiComercial.Comercial";
                    break;
                case 1: //Bancos
                    sKey = "SOFTWARE\\Computación en Acción, SA CV\\CONTPAQ I BANCOS";
                    sKeyAlias = "adCONTPAQiBancos.Bancos";
                    break;
                case 2: //Nomina
                    sKey = "SOFTWARE\\Computación en Acción, SA CV\\CONTPAQ I NOMINAS";
                    sKeyAlias = "adCONTPAQiNominas.nominas";
                    break;
                default:
                    sKey = "SOFTWARE\\Computación en Acción, SA CV\\CONTPAQ I COMERCIAL"; //Regvalue de comerciales
                    sKeyAlias = "adCONTPAQiComercial.Comercial";
                    break;
            }

            long lResult;
            UIntPtr hKeyResult = new UIntPtr(0x80000002); //El 0x80000002 significa ; HKEY_LOCAL_MACHINE y usa registro
            // hKeyResult goes in as the root key and comes back as the handle of the opened
            // subkey, which is then queried and closed.
            lResult = SDK.RegOpenKeyEx(hKeyResult, sKey, 0, 1, out hKeyResult);
            if (0 != lResult)
            {
                MessageBox.Show("No se encontró el registro del sistema está mal instalado");
                // True signals failure, matching the error flag returned at the end.
                return true;
            }
            uint lpcbData = 1024;
            StringBuilder ValorRegistro = new StringBuilder(1024);
            uint dwType = 0;
            // DIR_SDK holds the SDK folder. The handle is closed right after the read, and the
            // folder becomes the process working directory.
            lResult = SDK.RegQueryValueEx(hKeyResult, "DIR_SDK", 0, out dwType, ValorRegistro, ref lpcbData);
            lResult = SDK.RegCloseKey(hKeyResult);
            lResult = SDK.SetCurrentDirectory(ValorRegistro.ToString());

            clsAdministradorINI objIni = new clsAdministradorINI(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + @"\Config.ini");

            // Min and Mpass sign into the SDK, and Cmin and Cpass sign into the system named by
            // sKeyAlias. All four come from the Login section; an empty Mpass or Cpass stops
            // before any SDK call is made.
            string Min = objIni.IniReadValue("Login", "Min"); string Mpass = objIni.IniReadValue("Login", "Mpass");
            string Cmin = objIni.IniReadValue("Login", "Cmin"); string Cpass = objIni.IniReadValue("Login", "Cpass");
            bool CloseSDK = false;
            if (Mpass != "")
            {
                if (Cpass != "")
                {
                    //Abrimos el SDK
                    SDK.fInicioSesionSDK(Min, Mpass);
                    //Nos aseguramos de declarar el "Sistema", ya sea comerciales, bancos o nomina 
                    iError = SDK.fSetNombrePAQ(sKeyAlias);
                    if (iError == 0)
                    {
                        // Set once the system name is accepted, so cleanup closes the company only
                        // on this path.
                        CloseSDK = true;
                        iError = SDK.fInicioSesionSDKCONTPAQi(Cmin, Cpass);
                        //conectado al sistema lograremos abrir la base de datos
                        if (iError == 0) iError = SDK.fAbreEmpresa(empresa);
                        if (iError != 0)
                        {
                            error = true;
                            MessageBox.Show("No se pudo abrir la empresa", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        error = true;
                        MessageBox.Show("No se pudo setear el sistema", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // On any failure after the first sign-in, the SDK is terminated so no session
                    // is left open. On success nothing is closed here.
                    if (error == true)
                    {
                        if (CloseSDK) { SDK.fCierraEmpresa(); }
                        SDK.fTerminaSDK();
                    }
                }
                else
                {
                    error = true;
                    MessageBox.Show("No se pudo iniciar sesión en CONTPAQi", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                error = true;
                MessageBox.Show("No se pudo aperturar SDK", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return error;
        }
    }
}
