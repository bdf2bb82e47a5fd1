/*
 * Checks whether the current company holds a current Recosteo license. ValidarLicencia reads
 * candidate rows from tblParametros over the caller's connection and decrypts each stored value
 * with clsStringCipher and the shared key. It compares the pipe-separated fields against the RFC
 * that obtenerRFC fetches from admEmpresas through a separate connection that it opens and closes
 * itself. The result is returned as a string, and the expiry text of the last matching row read is
 * also left in the public fields fechaVenLic and FechaVencimientoLicencia.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SistemaRecosteo
{
    class clsFunciones
    {
        /// <summary>
        /// Passphrase passed to clsStringCipher.Decrypt for every license value; it must equal the
        /// one used when the values were encrypted, or the stored values will not decode.
        /// </summary>
        internal string key = "<LICENSE_PASSPHRASE>";
        clsFuncionesSQL objSql = new clsFuncionesSQL();
        DataTable dtLicencias;
        public bool LicenciaValida = false;
        public int licencia = 0;
        public string FechaVencimientoLicencia;
        /// <summary>
        /// Returns "2|clave" for the first matching row whose expiry is today or later, and stops
        /// there. Returns "1|clave" for a matching row that has expired. Otherwise it returns the
        /// invalid-license message. Each row overwrites the result, so without an early "2" the
        /// outcome is that of the last row read.
        /// </summary>
        public string ValidarLicencia(string empresa, SqlConnection conn)
        {
            string validado = "";
            int iValida = 0;
            int Version = 0;
            string txtSistema = "";
            string txtRfc = "";
            DateTime date1;
            string fechaEncriptada = "";
            string[] separadaLicencia;

            string culture = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

            dtLicencias = null;

            // Column 0 (clave_parametro) is echoed back in the result, and column 1
            // (valor_parametro) holds the encrypted license text.
            dtLicencias = objSql.getSelectQueryDataTable("tblParametros", "clave_parametro,valor_parametro", "WHERE valor_parametro like '%Sistema:Recosteo|%'", conn);

            string rfc = obtenerRFC(empresa);

            rfc = rfc.Trim();

            if (dtLicencias != null && dtLicencias.Rows.Count > 0)
            {
                foreach (DataRow dr in dtLicencias.Rows)
                {
                    fechaEncriptada = (clsStringCipher.Decrypt(dr[1].ToString().Trim(), key));

                    separadaLicencia = fechaEncriptada.Split('|');
                    // A decrypted value must split into exactly eight pipe-separated fields, where
                    // 0 is the RFC, 1 the system tag and 6 the expiry date; any other count is
                    // treated as invalid.
                    if(separadaLicencia.Length.Equals(8))
                    {
                        txtRfc = separadaLicencia[0].Trim();
                        txtSistema = separadaLicencia[1].Trim();

                        if(txtSistema== "Sistema:Recosteo")
                        {
                            if (rfc.Equals(txtRfc) == true)
                            {
                                fechaVenLic = separadaLicencia[6].Trim();
                                // When the culture value is neither "es-MX" nor "es-ES", day and
                                // month are swapped before parsing: "25/12/2030" becomes
                                // "25-12-2030", then "12-25-2030", which Convert.ToDateTime reads
                                // with the current culture.
                                if (culture != "es-MX" && culture != "es-ES")
                                {
                                    fechaVenLic = fechaVenLic.Replace('/', '-');
                                    string[] valoresFecha = fechaVenLic.Split('-');
                                    fechaVenLic = valoresFecha[1] + "-" + valoresFecha[0] + "-" + valoresFecha[2];
                                }
                                FechaVencimientoLicencia = fechaVenLic;
                                date1 = Convert.ToDateTime(fechaVenLic);
                                // DateTime.Today has no time part, so a license expiring today
                                // still counts as valid.
                                if (date1 >= DateTime.Today)
                                {
                                    iValida = 2;
                                    validado = iValida + "|" + dr[0].ToString();
                                    break;
                                }
                                else
                                {
                                    iValida = 1;
                                    validado = iValida + "|" + dr[0].ToString();
                                }
                            }
                            else
                            {
                                validado = "Licencia Vencida o Inválida.";
                            }
                        }
                        else
                        {
                            validado = "Licencia Vencida o Inválida.";
                        }
                    }
                    else
                    {
                        validado = "Licencia Vencida o Inválida.";
                    }
                    
                }
            }
            else
            {
                validado = "Licencia Vencida o Inválida.";
            }
            return validado;
        }
        public string fechaVenLic;
        /// <summary>
        /// Reads CRFC from admEmpresas on a connection from doConexionSQLComercial; any exception
        /// yields an empty string rather than propagating to the caller.
        /// </summary>
        public string obtenerRFC(string empresa)
        {
            string rfc = "";
            SqlConnection conSQL = null;
            try
            {
                conSQL = objSql.doConexionSQLComercial();
                rfc = objSql.getSelectQueryString("admEmpresas", "CRFC", "", conSQL);
            }
            catch
            {
                rfc = "";
            }
            finally
            {
                // The connection is closed and disposed here only when it is still open.
                if (conSQL != null)
                {
                    if (conSQL.State == ConnectionState.Open)
                    {
                        conSQL.Close();
                        conSQL.Dispose();
                    }
                }
            }
            return rfc;
        }
    }
}
