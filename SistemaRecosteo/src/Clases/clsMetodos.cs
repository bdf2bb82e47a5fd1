/*
 * Builds SQL SELECT statements in pieces and runs them through clsFuncionesSQL on a connection
 * from doConexionSQLComercial, returning DataTables of products, exercises and periods, and
 * classifications, plus the company's date format as a string. Each query method clears and
 * refills the same StringBuilders and reassigns the same conexion field, so one call must finish
 * before the next one starts on the same instance. Exceptions are not rethrown: they set the
 * public error flag and mensajeError, so callers check error after each call. SELECT_Productos
 * calls SELECT_FormatoFechaSQL first, to write its date range in the format the database column
 * expects.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace SistemaRecosteo.Clases
{
    public class ClsMetodos
    {
        //Objetos Principales
        private SqlConnection conexion;
        /// <summary>
        /// Supplies the connection (doConexionSQLComercial) and runs each query
        /// (getSelectQueryDataTable, getSelectQueryString), receiving the table, field list and
        /// trailing clause as separate strings.
        /// </summary>
        private clsFuncionesSQL objSql;

        //VARIABLES
        private StringBuilder campos;
        /// <summary>
        /// campos holds the select list, tabla the FROM target, and where everything after it,
        /// including GROUP BY and ORDER BY. Every query method clears them first, so text from an
        /// earlier query never leaks into the next.
        /// </summary>
        private StringBuilder tabla;
        private StringBuilder contenido;
        private StringBuilder where;

        /// <summary>
        /// Optional filter fragments of the form "AND admProductos.CCVEPROn = '...'".
        /// SELECT_Productos resets each one to "" before use, so an unused classification adds only
        /// whitespace to the query.
        /// </summary>
        private string clasificacion1;
        private string clasificacion2;
        private string clasificacion3;
        private string clasificacion4;
        private string clasificacion5;
        private string clasificacion6;

        /// <summary>
        /// Mensaje de Salida si hubo algún error.
        /// </summary>
        public string mensajeError;
        /// <summary>
        /// Bandera de error.
        /// </summary>
        public bool error;

        //Instancias a los DataTables
        private DataTable dtProductos;
        /// <summary>
        /// Each method assigns a new empty table before querying. If the query throws before the
        /// assignment, that empty table is what gets returned.
        /// </summary>
        private DataTable dtPeriodos;
        private DataTable dtClasificaciones;
        private DataTable dtTemp;

        /// <summary>
        /// Only prepares empty builders and a clear error state. No connection is opened here; each
        /// query method opens its own.
        /// </summary>
        public ClsMetodos()
        {
            objSql = new clsFuncionesSQL();

            campos = new StringBuilder();
            tabla = new StringBuilder();
            contenido = new StringBuilder();
            where = new StringBuilder();

            clasificacion1 = "";
            clasificacion2 = "";
            clasificacion3 = "";
            clasificacion4 = "";
            clasificacion5 = "";
            clasificacion6 = "";

            mensajeError = "";
            error = false;
        }

        /// <summary>
        /// Escapa las comillas simples de un valor que se concatena en la consulta.
        /// </summary>
        private static string EscaparSQL(string valor)
        {
            // Doubling single quotes keeps a value inside its quoted literal. For example, O'Neil
            // becomes O''Neil. A null passes through, and C# concatenation then writes it as
            // nothing, giving ''.
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Método que consulta los productos iniciales y finales de la empresa del 
        /// 1er Periodo hasta la ultima de Cada Ejercicio
        /// </summary>
        /// <param name="opcion">Inicial = primer código de producto que contenga movimientos en la empresa</param>
        /// <returns></returns>
        public DataTable SELECT_ProductoInicialFinal(string opcion)
        {
            // This is a placeholder replaced at the connect call. If that call throws, finally
            // sees the unopened placeholder and skips the close block.
            conexion = new SqlConnection();

            campos.Clear();
            tabla.Clear();
            contenido.Clear();
            where.Clear();
            dtTemp = new DataTable();

            try
            {
                conexion = objSql.doConexionSQLComercial();

                // TOP(1) together with the ORDER BY chosen below returns either the lowest or the
                // highest product code.
                campos.AppendLine("TOP(1)");
                campos.AppendLine("PK_CCODIGOPRODUCTO");
                campos.AppendLine(",PK_CNOMBREPRODUCTO");

                tabla.AppendLine("admProductos");
                where.AppendLine("WHERE");
                where.AppendLine("(PFK_PPRIMER_MOVIMIENTO_IDEJERCICIO = (SELECT");
                where.AppendLine("PK_PIDEJERCICIO");
                where.AppendLine("FROM");
                where.AppendLine("admEjercicios))");


                // The match is ordinal and case-sensitive: only exactly "Inicial" sorts ascending,
                // and any other text returns the highest code. A null opcion throws inside the try
                // and is recorded in error.
                if (opcion.Equals("Inicial"))
                {
                    where.AppendLine("ORDER BY PK_CCODIGOPRODUCTO ASC");
                }
                else
                {
                    where.AppendLine("ORDER BY PK_CCODIGOPRODUCTO DESC");
                }

                dtTemp = objSql.getSelectQueryDataTable(tabla.ToString(),
                                                        campos.ToString(),
                                                        where.ToString(),
                                                        conexion);

            }
            catch (Exception e)
            {
                // This method never resets error, so a true value here may come from an earlier
                // call.
                mensajeError = e.Message;
                error = true;
            }
            finally
            {
                //Nulas por seguridad.
                if (conexion != null)
                {
                    // Closed connections skip this block, including the placeholder left when
                    // connecting failed.
                    if (conexion.State == ConnectionState.Open)
                    {
                        conexion.Close();
                        conexion.Dispose();
                    }
                }
            }


            // The result holds one row with code and name, or no rows when no product matches.
            return dtTemp;

        }

        /// <summary>
        /// Método que obtiene los productos con datos almacenados en la DB
        /// </summary>
        /// <returns></returns>
        public DataTable SELECT_Productos(string[] clasificaciones,
                                          bool filtrarProductosMovtosFecha,
                                          DateTime fechaInicio,
                                          DateTime fechaFin,
                                          string codigoProductoInicial,
                                          string codigoProductoFinal)
        {

            // SELECT_FormatoFechaSQL below reassigns conexion, so this placeholder is replaced
            // twice before the real query runs.
            conexion = new SqlConnection();
            dtProductos = new DataTable();
            campos.Clear();
            tabla.Clear();
            contenido.Clear();
            where.Clear();

            // This call reuses the conexion field, which is reassigned below. If the lookup fails
            // it returns "" and sets error, which is cleared so that only this search's own failure
            // is reported; DateTime.ToString("") falls back to the general culture format.
            string formatoFechaEmpresa = SELECT_FormatoFechaSQL(); //Formato de la feha de la empresa
            error = false;


            try
            {
                conexion = objSql.doConexionSQLComercial();

                // The fields keep values between calls, so they are cleared here; otherwise a
                // classification from a previous search would still filter this one.
                clasificacion1 = "";
                clasificacion2 = "";
                clasificacion3 = "";
                clasificacion4 = "";
                clasificacion5 = "";
                clasificacion6 = "";
                // Each of the six entries is trimmed and used only if non-blank. For {"A1", " ",
                // "", "", "", ""}, only clasificacion1 is set, to "AND admProductos.CCVEPRO1 =
                // 'A1'". Fewer than six entries, or a null entry, throws and is caught as an
                // error.
                if (clasificaciones[0].Trim().Length > 0) { clasificacion1 = "AND admProductos.CCVEPRO1 = " + "'" + EscaparSQL(clasificaciones[0].Trim()) + "'"; }
                if (clasificaciones[1].Trim().Length > 0) { clasificacion2 = "AND admProductos.CCVEPRO2 = " + "'" + EscaparSQL(clasificaciones[1].Trim()) + "'"; }
                if (clasificaciones[2].Trim().Length > 0) { clasificacion3 = "AND admProductos.CCVEPRO3 = " + "'" + EscaparSQL(clasificaciones[2].Trim()) + "'"; }
                if (clasificaciones[3].Trim().Length > 0) { clasificacion4 = "AND admProductos.CCVEPRO4 = " + "'" + EscaparSQL(clasificaciones[3].Trim()) + "'"; }
                if (clasificaciones[4].Trim().Length > 0) { clasificacion5 = "AND admProductos.CCVEPRO5 = " + "'" + EscaparSQL(clasificaciones[4].Trim()) + "'"; }
                if (clasificaciones[5].Trim().Length > 0) { clasificacion6 = "AND admProductos.CCVEPRO6 = " + "'" + EscaparSQL(clasificaciones[5].Trim()) + "'"; }

             

                // Only the code is selected, although the outer GROUP BY below also names
                // PK_CNOMBREPRODUCTO.
                campos.AppendLine("PK_CCODIGOPRODUCTO");

                tabla.AppendLine("admProductos");

                where.AppendLine("WHERE");
                where.AppendLine("(PK_CCODIGOPRODUCTO BETWEEN '" + EscaparSQL(codigoProductoInicial) + "' AND '" + EscaparSQL(codigoProductoFinal) + "'"+")");
                where.AppendLine("AND PK_CCODIGOPRODUCTO IN (SELECT");
                where.AppendLine("PK_CCODIGOPRODUCTO");
                where.AppendLine("FROM");
                where.AppendLine("admProductos WHERE 1 = 1");
                where.AppendLine(clasificacion1 + " ");
                where.AppendLine(clasificacion2 + " ");
                where.AppendLine(clasificacion3 + " ");
                where.AppendLine(clasificacion4 + " ");
                where.AppendLine(clasificacion5 + " ");
                where.AppendLine(clasificacion6 + " ");

                // When set, a third nested subquery keeps only products with admMovimientos of
                // type 'I' or 'R' whose CFECHA falls inclusively between the two dates. The dates
                // are written with the company format. That subquery closes inside the
                // classification subquery, which closes on the line after this block, before the
                // outer GROUP BY and ORDER BY.
                if (filtrarProductosMovtosFecha)
                {
                    where.AppendLine("AND PK_CCODIGOPRODUCTO IN (SELECT"); //MOV DE INVENTARIO EN RANGO DE FECHAS.
                    where.AppendLine("PK_CCODIGOPRODUCTO");
                    where.AppendLine("FROM");
                    where.AppendLine("admMovimientos");
                    where.AppendLine("WHERE");
                    where.AppendLine("PFK_CTIPOMOVIMIENTO IN ('I','R')");
                    where.AppendLine("AND CFECHA BETWEEN '" + fechaInicio.ToString(formatoFechaEmpresa) + "' AND '" + fechaFin.ToString(formatoFechaEmpresa) + "'");
                    where.AppendLine(" GROUP BY PK_CCODIGOPRODUCTO)");
                }
                where.AppendLine("GROUP BY PK_CCODIGOPRODUCTO )");

                where.AppendLine("GROUP BY PK_CCODIGOPRODUCTO,PK_CNOMBREPRODUCTO");
                where.AppendLine("ORDER BY PK_CCODIGOPRODUCTO ASC");


                // Rows are product codes inside the given code range that pass every active
                // filter, in ascending code order.
                dtProductos = objSql.getSelectQueryDataTable(tabla.ToString(),
                                                        campos.ToString(),
                                                        where.ToString(),
                                                        conexion);

            }
            catch (Exception e)
            {
                // A failed query returns the empty table created at the start of this method.
                error = true;
                mensajeError = e.Message;
            }
            finally
            {
                //Nulas por seguridad.
                if (conexion != null)
                {
                    if (conexion.State == ConnectionState.Open)
                    {
                        conexion.Close();
                        conexion.Dispose();
                    }
                }
            }


            return dtProductos;
        }

        /// <summary>
        /// Método que obtiene Los periodos con datos almacenados en la DB
        /// </summary>
        /// <returns></returns>
        public DataTable SELECT_Periodos()
        {

            conexion = new SqlConnection();

            campos.Clear();
            tabla.Clear();
            contenido.Clear();
            where.Clear();
            dtPeriodos = new DataTable();

            try
            {
                conexion = objSql.doConexionSQLComercial();

                // No where text is passed, so every admEjercicios row comes back as one
                // exercise/period pair.
                campos.AppendLine("PK_PIDEJERCICIO");
                campos.AppendLine(",PK_PIDPERIODO");

                tabla.AppendLine("admEjercicios");

                dtPeriodos = objSql.getSelectQueryDataTable(tabla.ToString(),
                                                        campos.ToString(),
                                                        "",
                                                        conexion);

            }
            catch (Exception e)
            {
                error = true;
                mensajeError = e.Message;
            }
            finally
            {
                //Nulas por seguridad.
                if (conexion != null)
                {
                    if (conexion.State == ConnectionState.Open)
                    {
                        conexion.Close();
                        conexion.Dispose();
                    }
                }
            }


            return dtPeriodos;
        }

        /// <summary>
        /// Método que obtiene las clasificaciones con datos almacenados en la DB
        /// </summary>
        /// <returns></returns>
        public DataTable SELECT_Clasificaciones()
        {
            conexion = new SqlConnection();

            campos.Clear();
            tabla.Clear();
            contenido.Clear();
            where.Clear();
            dtClasificaciones = new DataTable();

            try
            {
                conexion = objSql.doConexionSQLComercial();

                // All columns of the admClasificacionProductos rows with CNUMEROCAMPO up to 8 and
                // CTIPODATOCAMPO equal to 3. The ORDER BY by CNUMEROCAMPO is carried in the where
                // text.
                campos.AppendLine("*");
             

                tabla.AppendLine("admClasificacionProductos");

                where.AppendLine("WHERE");
                where.AppendLine("CNUMEROCAMPO <= 8 AND CTIPODATOCAMPO = 3 ORDER BY CNUMEROCAMPO ASC ");

                dtClasificaciones = objSql.getSelectQueryDataTable(tabla.ToString(),
                                                        campos.ToString(),
                                                        where.ToString(),
                                                        conexion);

            }
            catch (Exception e)
            {
                mensajeError = e.Message;
                error = true;
            }
            finally
            {
                //Nulas por seguridad.
                if (conexion != null)
                {
                    if (conexion.State == ConnectionState.Open)
                    {
                        conexion.Close();
                        conexion.Dispose();
                    }
                }
            }


            return dtClasificaciones;

        }

        /// <summary>
        /// Método que obtiene el formato de la fecha de las Tablas de CONTPAQ
        /// </summary>
        /// <returns></returns>
        public string SELECT_FormatoFechaSQL()
        {

            // error is reset but mensajeError keeps its previous text, so check error before
            // reading the message.
            error = false;
            string salida = "";

            try
            {

                // Unlike the other methods, connecting happens inside the try, so a connect
                // failure is caught and leaves salida as "".
                conexion = new SqlConnection();

                conexion = objSql.doConexionSQLComercial();

                // SUBSTRING is 1-based, so this reads 12 characters, positions 31 to 42 of
                // CNOMBRECAMPO, for the CFECHA column of admDocumentos. It returns "" when no row
                // matches.
                salida = objSql.getSelectQueryString("INFORMATION_SCHEMA.COLUMNS",
                                                      "TOP (1) SUBSTRING(CNOMBRECAMPO,31,12) AS FORMATOFECHA",
                                                       "WHERE (TABLE_NAME = 'admDocumentos' AND COLUMN_NAME = 'CFECHA')",
                                                       conexion);

                // The stored pattern uses lowercase mm, but in .NET format strings mm means
                // minutes and MM means months. For example, "[dd/mm/yyyy]" becomes "dd/MM/yyyy".
                // Any other text, including "", is returned unchanged.
                if (salida == "[dd/mm/yyyy]")
                {
                    salida = "dd/MM/yyyy";
                }
                else if (salida == "[yyyy/mm/dd]")
                {
                    salida = "yyyy/MM/dd";
                }
                else if (salida == "[mm/dd/yyyy]")
                {
                    salida = "MM/dd/yyyy";
                }

            }
            catch (Exception e)
            {
                error = true;
                mensajeError = e.Message;
            }
            finally
            {
                // Close runs whenever the object exists, whatever its state. Calling Close on an
                // already closed SqlConnection has no effect.
                if (conexion != null)
                {
                    conexion.Close();
                }
            }

            // The result is "" when the lookup failed or found no row. SELECT_Productos then
            // formats its dates with the general culture format.
            return salida;
        }


    }
}
