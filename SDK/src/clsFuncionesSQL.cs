/*
 * Opens SQL Server connections from the BD section of the ini file. It also runs statements
 * assembled by concatenating caller-supplied table, column and condition text.
 * doConexionSQLComercial and doConexionSQL return an open connection, or null after showing an
 * error box. Callers pass that connection into the query helpers, which need it open and never
 * close it. Scalar read helpers fall back to 0 or an empty string, getSelectQueryDataTable returns
 * null on no rows, and the insert, delete and update helpers return true when the statement
 * failed.
 */
using System.Linq;
using System.Data;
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
    class clsFuncionesSQL
    {
        /// <summary>
        /// The path is fixed when the class is created, but each connection method rereads the BD
        /// keys, so ini edits apply to the next connection.
        /// </summary>
        clsAdministradorINI objIni = new clsAdministradorINI(Path.GetDirectoryName(Application.ExecutablePath) + @"\Delta_Torvovan.ini");
        public SqlConnection doConexionSQLComercial()
        {
            SqlConnection cnnSQLOrigen = new SqlConnection();
            // Ini keys map as follows: String is the data source, Usuario the user id, Password
            // the password and Origen the database.
            String strNombreBDOrigenSQL = ("Data source=" + objIni.IniReadValue("BD", "String") + ";user id=" + objIni.IniReadValue("BD", "Usuario") + ";password=" + objIni.IniReadValue("BD", "Password") + ";database=" + objIni.IniReadValue("BD", "Origen"));
            cnnSQLOrigen.ConnectionString = strNombreBDOrigenSQL;
            if (strNombreBDOrigenSQL.CompareTo("") != 0)
            {
                try
                {

                    cnnSQLOrigen.ConnectionString = strNombreBDOrigenSQL;
                    cnnSQLOrigen.Open();
                    return cnnSQLOrigen;
                }
                catch (Exception er)
                {
                    // Shows the full exception text and returns null, so callers must check for
                    // null before use.
                    MessageBox.Show("Error al conectar con la BD: " + er, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }//-----------------------------------------------------
        public SqlConnection doConexionSQL() {
            SqlConnection cnnSQLOrigen = new SqlConnection();
            // Unlike doConexionSQLComercial, no password is added, the session is encrypted while
            // the server certificate is accepted without validation, and the connect timeout is
            // 20000 seconds.
            String strNombreBDOrigenSQL = ("Data source=" + objIni.IniReadValue("BD","String")
                + ";user id=" + objIni.IniReadValue("BD","Usuario")
                + ";Encrypt=Yes;TrustServerCertificate=True"
                + ";Connect timeout=20000"
                + ";database=" + objIni.IniReadValue("BD","Origen"));
            if (strNombreBDOrigenSQL.CompareTo("") != 0)
            {
                try
                {
                    cnnSQLOrigen.ConnectionString = strNombreBDOrigenSQL;
                    cnnSQLOrigen.Open();
                    return cnnSQLOrigen;
                }
                catch (Exception er)
                {
                    MessageBox.Show("Error al conectar con la BD: " + er, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            else {
                return null;
            }
        }//-----------------------------------------------------
        public Boolean getSelectQueryExiste(String recibeTabla, String recibeCampos, String recibeWhere, SqlConnection recibeConexion)
        {
            Boolean regresa = false;
            // recibeWhere is appended verbatim after a space, so it must carry its own WHERE
            // keyword, or be empty to read every row.
            String querySQL = "Select " + recibeCampos + "  from " + recibeTabla + " " + recibeWhere;
            SqlCommand exeSQL = new SqlCommand(querySQL, recibeConexion);
             SqlDataReader reader = exeSQL.ExecuteReader();
            // The result is true only if at least one row exists and no row read has a null first
            // column: rows (5, 7) give true, (5, NULL) give false, and no rows give false.
            while (reader.Read())
            {
                if (reader[0] != System.DBNull.Value)
                    regresa = true;
                else {
                    regresa = false;
                    break;
                }
            }
            reader.Close();
            return regresa;
        }//----------------------------------------------
        public int getSelectQueryId(String recibeTabla, String recibeCampos, String recibeWhere, SqlConnection recibeConexion)
        {
            String querySQL = "Select " + recibeCampos + "  from " + recibeTabla + " " + recibeWhere;
            SqlCommand exeSQL = new SqlCommand(querySQL, recibeConexion);
             SqlDataReader reader = exeSQL.ExecuteReader();
            int reading = 0;
            // Only the first row is read. GetInt32 needs an int column, and an empty result or a
            // null gives 0, the same as a stored 0.
            if (reader.Read())
            {
                if (reader[0] != System.DBNull.Value)
                    reading = reader.GetInt32(0);
            }
            reader.Close();
            return reading;
        }//----------------------------------------------
        public Double getSelectQueryDouble(String recibeTabla, String recibeCampos, String recibeWhere, SqlConnection recibeConexion)
        {
            String querySQL = "Select " + recibeCampos + "  from " + recibeTabla + " " + recibeWhere;
            SqlCommand exeSQL = new SqlCommand(querySQL, recibeConexion);
             SqlDataReader reader = exeSQL.ExecuteReader();
            Double reading = 0;
            if (reader.Read())
            {
                if (reader[0] != System.DBNull.Value)
                    reading = Convert.ToDouble(reader[0].ToString());
            }
            reader.Close();
            return reading;
        }//----------------------------------------------
        public String getSelectQueryString(String recibeTabla, String recibeCampos, String recibeWhere, SqlConnection recibeConexion)
        {
            String querySQL = "Select " + recibeCampos + "  from " + recibeTabla + " " + recibeWhere;
            SqlCommand exeSQL = new SqlCommand(querySQL, recibeConexion);
             SqlDataReader reader = exeSQL.ExecuteReader();
            String reading = "";
            if (reader.Read())
            {
                if (reader[0] != System.DBNull.Value)
                    reading += reader[0].ToString();
            }
            reader.Close();
            return reading;
        }//----------------------------------------------
        public DataTable getSelectQueryDataTable(String recibeTabla, String recibeCampos, String recibeWhere, SqlConnection recibeConexion)
        {
            DataTable dtbReading = new DataTable();

            String querySQL = "Select " + recibeCampos + "  from " + recibeTabla + " " + recibeWhere;
            SqlCommand exeSQL = new SqlCommand(querySQL, recibeConexion);
            // The 300-second limit applies to both executions below, since the adapter reuses this
            // command.
            exeSQL.CommandTimeout = 300;

            SqlDataReader reader = exeSQL.ExecuteReader();
            try
            {
                // The query runs once just to test for a row. The reader is then closed, because
                // without MARS a connection allows only one open reader, and the adapter runs the
                // query again to fill the table.
                if (reader.Read())
                {
                    reader.Close();
                    SqlDataAdapter da = new SqlDataAdapter(exeSQL);
                    da.Fill(dtbReading);
                }
                else
                {
                    // No rows gives null rather than an empty table, so callers must test for
                    // null.
                    dtbReading = null;
                    reader.Close();
                }
                return dtbReading;
            }
            catch
            {
                // The reader is closed before rethrowing so the connection stays usable for the
                // caller.
                reader.Close();
                throw;
            }
        }
        /// <summary>
        /// Returns true on failure and false on success. recibeContenido is inserted as literal
        /// SQL, so text and date values must already be quoted.
        /// </summary>
        public Boolean setInsertQuery(String recibeTabla, String recibeCampos, String recibeContenido, SqlConnection recibeConexion) {
            Boolean regresa = false;
            String querySQL = "INSERT INTO " + recibeTabla + "("+recibeCampos+") VALUES (" + recibeContenido + ")";
            SqlCommand exeSQL = new SqlCommand(querySQL, recibeConexion);
            
            try
            {
                SqlDataReader reader = exeSQL.ExecuteReader();
                reader.Close();
            }
            catch (Exception er)
            {
                regresa = true;
                MessageBox.Show(er.Message);
            }
            return regresa;
        }//-----------------------------------------------------
        public Boolean setDeleteQuery(String recibeTabla, String recibeWhere, SqlConnection recibeConexion)
        {
            // An empty recibeWhere leaves the DELETE unfiltered, removing every row. Like the
            // other writers it returns true on failure, here without any message.
            String querySQL = "DELETE FROM " + recibeTabla + " " + recibeWhere;
            Boolean regresa = false;
            SqlCommand exeSQL = new SqlCommand(querySQL, recibeConexion);
            try
            {
                SqlDataReader reader = exeSQL.ExecuteReader();
                reader.Close();
            }
            catch { 
                regresa = true;
            }
            return regresa;
        }//-----------------------------------------------------
        public Boolean setUpdateQuery(String recibeTabla, String recibeCampos, String recibeWhere, SqlConnection recibeConexion)
        {
            Boolean regresa = false;
            // recibeCampos is the SET list, such as col = value, and recibeWhere needs its own
            // WHERE keyword; an empty recibeWhere updates every row.
            String querySQL = "UPDATE " + recibeTabla + " SET " + recibeCampos + " " + recibeWhere;
            SqlCommand exeSQL = new SqlCommand(querySQL, recibeConexion);
            
            try
            {
                SqlDataReader reader = exeSQL.ExecuteReader();
                reader.Close();
            }
            catch
            {
               
                regresa = true;
            }
            return regresa;
        }//-----------------------------------------------------
        public int doObtenerMaximo(String tabla, String campoID, SqlConnection conexion)
        {
            // isnull turns the max of an empty table into 0, and GetInt32 then needs campoID to be
            // an int column; for ids 3, 8 and 5 the result is 8.
            String querySQL = "select isnull(max(" + campoID + "),0) from " + tabla;
            int intContenido = 0;
            SqlCommand exeSQL = new SqlCommand(querySQL, conexion);

             SqlDataReader reader = exeSQL.ExecuteReader();
            if (reader.Read())
                if (reader[0] != System.DBNull.Value)
                    intContenido = reader.GetInt32(0);
                else intContenido = 0;
            else
                intContenido = 0;

            reader.Close();
            return intContenido;
        }
        public string getFormatoFechaSql(SqlConnection recibeConexion) {
            // Reads the format text stored in sysformats under oid 232 on the given connection; no
            // row or a null gives an empty string.
            string querySQL = "select format from sysformats where oid=232";
            SqlCommand exeSQL = new SqlCommand(querySQL, recibeConexion);
             SqlDataReader reader = exeSQL.ExecuteReader();
            string reading = "";
            if (reader.Read())
            {
                if (reader[0] != System.DBNull.Value)
                    reading +=  reader[0].ToString();
            }
            reader.Close();
            // Widens single-letter month, day and hour patterns to two-digit ones, so month 3 and
            // day 5 render as 03/05 instead of 3/5; any other pattern is returned unchanged.
            if (reading == "M/d/yyyy")
                reading = "MM/dd/yyyy";
            if (reading == "H:mm:ss")
                reading = "HH:mm:ss";
            if (reading == "MM/d/yyyy H:mm:ss")
                reading = "MM/dd/yyyy HH:mm:ss";

            return reading;
        }
    }
}
