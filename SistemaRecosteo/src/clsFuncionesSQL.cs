/*
 * Wraps SQL Server access. Two methods open connections using the Conexión section of Config.ini
 * beside the executable. The rest build SELECT, INSERT, UPDATE, DELETE or MAX statements by
 * joining the given table, field and condition text, and run them on the caller's open connection.
 * Read helpers return only the first column of the first row, or a default when there is none;
 * write helpers return true when the statement threw. getFormatoFechaSql turns the server's date
 * order into a culture name. Callers own the returned connections and must close them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SistemaRecosteo
{
    class clsFuncionesSQL
    {        
        /// <summary>
        /// The path is resolved once per instance, but every IniReadValue call reads the file
        /// again.
        /// </summary>
        clsAdministradorINI objIni = new clsAdministradorINI(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + @"\Config.ini");

        public SqlConnection doConexionSQLComercial()
        {
            // Only the last backslash segment is kept: a Server value of PC01\INST gives INST, and
            // a name without a backslash is kept whole.
            string[] arrServidor = (objIni.IniReadValue("Conexión", "Server").Trim().Split('\\'));
            string pServidor = "";
            foreach (string s in arrServidor)
            {
                pServidor = s;
            }
            SqlConnection con = new SqlConnection();
            // The catalog is that segment plus _contab, so PC01\INST connects to INST_contab.
            string sqlCadenaConexion = "Data Source=" + objIni.IniReadValue("Conexión", "Server") + ";User ID=" + objIni.IniReadValue("Conexión", "InstUser") + ";Initial Catalog=" + pServidor + "_contab;Password=" + objIni.IniReadValue("Conexión", "InstPassword");
            con.ConnectionString = sqlCadenaConexion;
            if (sqlCadenaConexion.CompareTo("") != 0)
            {
                try
                {
                    con.ConnectionString = sqlCadenaConexion;
                    con.Open();
                    return con;
                }
                catch (Exception ex)
                {
                    // The full exception text is shown and null is returned, so callers must check
                    // for null before using the connection.
                    MessageBox.Show("No se pudo realizar la conexión: " + ex,"ERROR",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        public SqlConnection doConexionSQL()
        {            
            SqlConnection con = new SqlConnection();
            // No Initial Catalog is given, so the connection opens on the login's default
            // database.
            string sqlCadenaConexion = "Data Source=" + objIni.IniReadValue("Conexión", "Server") + ";User ID=" + objIni.IniReadValue("Conexión", "InstUser") + ";Password=" + objIni.IniReadValue("Conexión", "InstPassword");
            if (sqlCadenaConexion.CompareTo("") != 0)
            {
                try
                {
                    con.ConnectionString = sqlCadenaConexion;
                    con.Open();
                    return con;
                }
                catch
                {
                    // Unlike the other connection method, this one does not show the exception
                    // detail.
                    MessageBox.Show("No se pudo realizar la conexión: ", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        public bool getSelectQueryExiste(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            bool regresaExiste = false;
            // recibeWhere is appended as written, so it must carry its own WHERE keyword or be
            // empty.
            string sqlQuery = "Select " + recibeCampos + " from " + recibeTabla + " " + recibeWhere;
            SqlCommand execSql = new SqlCommand(sqlQuery, recibeConexion);
            SqlDataReader reader = execSql.ExecuteReader();
            // Returns true only when there is at least one row and every row's first column is
            // non-null. No rows gives false, and the first null ends the loop with false.
            while (reader.Read())
            {
                if (reader[0] != DBNull.Value)
                    regresaExiste = true;
                else
                {
                    regresaExiste = false;
                    break;
                }
            }
            reader.Close();
            return regresaExiste;
        }

        public int getSelectQueryId(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            string sqlQuery = "Select " + recibeCampos + " from " + recibeTabla + " " + recibeWhere;
            SqlCommand execSql = new SqlCommand(sqlQuery, recibeConexion);
            SqlDataReader reader = execSql.ExecuteReader();
            int regresaId = 0;
            if (reader.Read())
            {
                if (reader[0] != DBNull.Value)
                    regresaId = reader.GetInt32(0);
            }
            reader.Close();
            return regresaId;
        }

        public double getSelectQueryDouble(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            string sqlQuery = "Select " + recibeCampos + " from " + recibeTabla + " " + recibeWhere;
            SqlCommand execSql = new SqlCommand(sqlQuery, recibeConexion);
            SqlDataReader reader = execSql.ExecuteReader();
            double regresaValor = 0;
            if (reader.Read())
            {
                if (reader[0] != DBNull.Value)
                    regresaValor = Convert.ToDouble(reader[0].ToString());
            }
            reader.Close();
            return regresaValor;
        }

        public string getSelectQueryString(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            string sqlQuery = "Select " + recibeCampos + " from " + recibeTabla + " " + recibeWhere;
            SqlCommand execSql = new SqlCommand(sqlQuery, recibeConexion);
            SqlDataReader reader = execSql.ExecuteReader();
            string regresaCadena = "";
            if (reader.Read())
            {
                if (reader[0] != DBNull.Value)
                    regresaCadena += reader[0].ToString();
            }
            reader.Close();
           
            return regresaCadena;
        }

        public DataTable getSelectQueryDataTable(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            DataTable regresaTabla = new DataTable();
            string sqlQuery = "Select " + recibeCampos + " from " + recibeTabla + " " + recibeWhere;
            SqlCommand execSql = new SqlCommand(sqlQuery, recibeConexion);
            // The limit is 300 seconds. The adapter reuses this same command, so the limit covers
            // both runs of the query.
            execSql.CommandTimeout = 300;
            // This first execution is outside the try, so an error here reaches the caller.
            SqlDataReader reader = execSql.ExecuteReader();
            try
            {
                
                // The first Read only tests for rows. The reader is closed before the adapter runs
                // the same query again, because an open reader blocks other commands on the same
                // connection.
                if (reader.Read())
                {                    
                    reader.Close();
                    SqlDataAdapter adapter = new SqlDataAdapter(execSql);                    
                    adapter.Fill(regresaTabla);                                        
                }
                else
                {
                    // No rows returns null rather than an empty table, so callers must test for
                    // null.
                    regresaTabla = null;                                        
                    reader.Close();
                }
                
                return regresaTabla;
            }
            catch 
            {
                // On an error, the table built so far is returned, empty or partly filled, not
                // null.
                reader.Close();
                
                return regresaTabla;
            }
            
        }

        public bool setInsertQuery(string recibeTabla, string recibeCampos, string recibeContenido, SqlConnection recibeConexion)
        {
            bool resultado = false;
            // recibeCampos and recibeContenido are placed inside the parentheses as written, so
            // values must already be quoted for their types.
            string pQuery = "insert into " + recibeTabla + " (" + recibeCampos + ") values (" + recibeContenido + ")";
            SqlCommand cmdSql = new SqlCommand(pQuery, recibeConexion);
            try
            {
                SqlDataReader reader = cmdSql.ExecuteReader();
                reader.Close();
            }
            catch (Exception e)
            {
                // True means failure, as in the delete and update helpers; only this helper shows
                // the message.
                resultado = true;
                MessageBox.Show(e.Message);
            }

            return resultado;
        }

        public bool setDeleteQuery(string recibeTabla, string recibeWhere, SqlConnection recibeConexion)
        {
            // The WHERE keyword is added here, so recibeWhere holds only the condition. Errors are
            // swallowed and reported only through the true result.
            string pQuery = "Delete from " + recibeTabla + " where " + recibeWhere;
            bool regresaResultado = false;
            SqlCommand cmdSql = new SqlCommand(pQuery, recibeConexion);
            try
            {
                SqlDataReader reader = cmdSql.ExecuteReader();
                reader.Close();
            }
            catch
            {
                regresaResultado = true;
            }

            return regresaResultado;
        }

        public bool setUpdateQuery(string recibeTabla, string recibeCampos, string recibeWhere, SqlConnection recibeConexion)
        {
            bool sResultado = false;
            // recibeCampos is the whole SET list, such as a = 1, b = 'x'. The WHERE keyword is
            // added here, and errors are reported only as true.
            string pQuery = "Update " + recibeTabla + " set " + recibeCampos + " where " + recibeWhere;
            SqlCommand cmdSql = new SqlCommand(pQuery, recibeConexion);
            try
            {
                SqlDataReader reader = cmdSql.ExecuteReader();
                reader.Close();
            }
            catch
            {
                sResultado = true;
            }

            return sResultado;
        }

        public int doObtenerMaximo(string tabla, string campoID, SqlConnection conexion)
        {
            string sql = "select max(" + campoID + ") from " + tabla;
            int regresarID = 0;             
            SqlCommand cmd = new SqlCommand(sql, conexion);            
            SqlDataReader reader = cmd.ExecuteReader();
            // MAX returns a NULL row on an empty table, which becomes 0. The column must be an int
            // for GetInt32.
            if (reader.Read()) if (reader[0] != DBNull.Value) regresarID = reader.GetInt32(0); else regresarID = 0; else regresarID = 0;
            reader.Close();
            return regresarID;
        }

        public string getFormatoFechaSql(SqlConnection recibeConexion)
        {
            string sqlQuery = "SELECT @@DATEFORMAT AS 'DATEFORMAT'";
            SqlCommand execSql = new SqlCommand(sqlQuery, recibeConexion);
            SqlDataReader reader = execSql.ExecuteReader();
            string regresaCadena = "";
            if (reader.Read())
            {
                if (reader[0] != DBNull.Value)
                    regresaCadena += reader[0].ToString();
            }
            reader.Close();
            // dmy maps to es-ES, mdy to en-US and ymd to ja-JP, whose short date orders match. Any
            // other setting, such as ydm, is returned unchanged.
            if (regresaCadena == "dmy") regresaCadena = "es-ES";
            if (regresaCadena == "mdy") regresaCadena = "en-US";
            if (regresaCadena == "ymd") regresaCadena = "ja-JP";
            
            return regresaCadena;
        }
    }
}
