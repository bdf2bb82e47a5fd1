/*
 * Recosts a range of products as one unattended run. When the form is shown, it reads a settings
 * file beside the executable and queries the matching products. A worker thread then calls
 * SDK.fRecosteoProducto for each product in code order. Before each product, its code is written
 * into the file's sixth line so a later run resumes there, and a finished run writes "None"
 * instead. The loop also ends on the stop button, at the configured stop minute, on a failed file
 * write or on the first nonzero error code. Fields are shared between the UI thread and the
 * worker, which closes the form and shows progress through Invoke.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SistemaRecosteo.Clases;
using SistemaRecosteo.Formularios;

namespace SDK
{
    public partial class FrmSDK : Form
    {
        private string idProdInicial = "";
        private string idProdFinal = "";
        private string bitacora = "";

        //CLASIFICACIONES
        private string c1 = "";
        private string c2 = "";
        private string c3 = "";
        private string c4 = "";
        private string c5 = "";
        private string c6 = "";
        private int ejercicio;
        private int periodo;

        //FILTRO
        private string IDclasificacion1 = "";
        private string IDclasificacion2 = "";
        private string IDclasificacion3 = "";
        private string IDclasificacion4 = "";
        private string IDclasificacion5 = "";
        private string IDclasificacion6 = "";
        /// <summary>
        /// Last progress value, written by the worker just before the label update reads it on the
        /// UI thread.
        /// </summary>
        private double porcent;
        private string rutaDirectorio = "";
        private bool chkActivado;
        /// <summary>
        /// Set by the stop button, by a failed product query, or at the stop minute; any of these
        /// keeps the saved resume code instead of writing "None".
        /// </summary>
        private bool pararProceso;
        private bool errorSDK;

        //variable para guardar la fecha final de proceso
        private DateTime tiempoParar = new DateTime();

        //FECHAS DE PROCESO
        private string FechaIMP = "";
        private string FechaFMP = "";
        /// <summary>
        /// Enables both the modification-date range and the Tmp_FechasModificacion exclusion in the
        /// product query.
        /// </summary>
        private bool ChkFiltro;
        /// <summary>
        /// Pieces handed to getSelectQueryDataTable as table, columns and WHERE/ORDER text.
        /// </summary>
        private StringBuilder tabla = new StringBuilder();
        private StringBuilder campos = new StringBuilder();
        private StringBuilder contenido = new StringBuilder();
        private StringBuilder where = new StringBuilder();
        /// <summary>
        /// Filled once by proceso before the worker starts, then only read by the worker.
        /// </summary>
        private DataTable dtProdProcesar = new DataTable();
        private Thread th;
        private Action mensajesPorcentaje;
        private Action actionCerrar;
        /// <summary>
        /// Settings lines kept in memory so productoPendiente can write the whole file back with
        /// only the resume line changed.
        /// </summary>
        private string[] recibeTexto;
        private clsAdministradorINI objIni;
        private clsFuncionesSQL objSql = new clsFuncionesSQL();
        private ClsMetodos ClsMet = new ClsMetodos();
        public FrmSDK()
        {
            InitializeComponent();
        }

        private void FrmSDK_Load(object sender, EventArgs e)
        {
        }

        private void FrmSDK_Shown(object sender, EventArgs e)
        {
            // Started from Shown so the window is already visible while the settings and products
            // are read.
            proceso();
        }

        private void btnRecosteo_Click(object sender, EventArgs e)
        {
            // The worker checks this flag before each product, so the product in progress finishes
            // first.
            pararProceso = true;
        }

        private DataTable ObtenerProductos()
        {
            DataTable dtProductos = new DataTable();
            SqlConnection sqlConn = new SqlConnection();

            try
            {
                // The connection comes from objSql and is passed on to getSelectQueryDataTable.
                sqlConn =  objSql.doConexionSQLComercial();

                string cadClasificacion1 = "";
                string cadClasificacion2 = "";
                string cadClasificacion3 = "";
                string cadClasificacion4 = "";
                string cadClasificacion5 = "";
                string cadClasificacion6 = "";

                DateTime dtIni = new DateTime();
                DateTime dtFin = new DateTime();

                // Both filter dates are formatted with this string before they go into the SQL
                // text.
                var strFormatoFechas = ClsMet.SELECT_FormatoFechaSQL();

                // Dates are parsed only when the date filter is enabled; a bad value throws into
                // the catch below.
                if (ChkFiltro)
                {
                    dtIni = Convert.ToDateTime(FechaIMP);
                    dtFin = Convert.ToDateTime(FechaFMP);
                }
                //=======================Condiciones de Filtro Clasificación
                if (!IDclasificacion1.Trim().Equals(""))
                {
                    // A non-numeric ID makes int.Parse throw, which ends in the catch; an ID of
                    // "12" gives "And Prod.CIDVALORCLASIFICACION1=12".
                    cadClasificacion1 = "And Prod.CIDVALORCLASIFICACION1=" + int.Parse(IDclasificacion1);
                }
                if (!IDclasificacion2.Trim().Equals(""))
                {
                    cadClasificacion2 = "And Prod.CIDVALORCLASIFICACION2=" + int.Parse(IDclasificacion2) + " ";
                }
                if (!IDclasificacion3.Trim().Equals(""))
                {
                    cadClasificacion3 = "And Prod.CIDVALORCLASIFICACION3=" + int.Parse(IDclasificacion3) + " ";
                }
                if (!IDclasificacion4.Trim().Equals(""))
                {
                    cadClasificacion4 = "And Prod.CIDVALORCLASIFICACION4=" + int.Parse(IDclasificacion4);
                }
                if (!IDclasificacion5.Trim().Equals(""))
                {
                    cadClasificacion5 = "And Prod.CIDVALORCLASIFICACION5=" + int.Parse(IDclasificacion5) + " ";
                }
                if (!IDclasificacion6.Trim().Equals(""))
                {
                    cadClasificacion6 = "And Prod.CIDVALORCLASIFICACION6=" + int.Parse(IDclasificacion6) + " ";
                }

                // The builders are fields reused on every call, so they are cleared before the
                // query is built.
                campos.Clear();
                tabla.Clear();
                where.Clear();
                contenido.Clear();

                // Column 1 of the result is CCODIGOPRODUCTO, which the worker reads as pro[1].
                tabla.AppendLine("Producto Prod");
                campos.AppendLine("Prod.CIDPRODUCTO,Prod.CCODIGOPRODUCTO");
                campos.AppendLine(" ");

                where.AppendLine("WHERE Prod.CSTATUSPRODUCTO=1");
                where.AppendLine("AND Prod.CCODIGOPRODUCTO BETWEEN '" + idProdInicial.Replace("'", "''") + "'");
                where.AppendLine("AND '" + idProdFinal.Replace("'", "''") + "'");
                where.AppendLine("AND Prod.CTIPOPRODUCTO<>3 " + cadClasificacion1 + " " + cadClasificacion2 + " " + cadClasificacion3 + " " +
                                 cadClasificacion4 + " " + cadClasificacion5 + " " + cadClasificacion6);

                // Style 112 in the inner convert drops the time part, so the range compares whole
                // days.
                if (ChkFiltro)
                {
                    where.AppendLine("AND convert(datetime,convert(varchar(8),Prod.CFECHAULTIMAMODIFICACION,112))");
                    where.AppendLine("    BETWEEN convert(datetime,'" + dtIni.ToString(strFormatoFechas) + "',108) AND convert(datetime,'" + dtFin.ToString(strFormatoFechas) + "',108)");
                    where.AppendLine(
                        "AND Prod.CIDPRODUCTO NOT IN (SELECT DISTINCT(CIDPRODUCTO) FROM Tmp_FechasModificacion)");
                }
                where.AppendLine("ORDER BY Prod.CCODIGOPRODUCTO ASC");

                dtProductos = objSql.getSelectQueryDataTable(tabla.ToString(), campos.ToString(), where.ToString(),sqlConn);
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Excepción", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The run is taken as stopped, so proceso keeps the saved resume point.
                pararProceso = true;
            }
            finally
            {
                // The connection is closed and disposed only when it is still open.
                if (sqlConn != null)
                {
                    if (sqlConn.State == ConnectionState.Open)
                    {
                        sqlConn.Close();
                        sqlConn.Dispose();
                    }
                }
            }

            // After an exception this is still the empty table from the start, which proceso
            // handles as having no products.
            return dtProductos;
        }

        private bool cargarVariables()
        {
            // Also used by productoPendiente, so this must run before any resume code is written.
            rutaDirectorio = Path.GetDirectoryName(Application.ExecutablePath);
            if (File.Exists(rutaDirectorio + "\\recosteoIDProd.txt"))
            {
                try
                {
                    // Lines are matched by position: 0 filter IDs, 1 classifications, 2 code
                    // range, 3 ejercicio, periodo and bitacora, 4 stop time, 5 resume code, 6 date
                    // filter; "None" or an empty line leaves the defaults.
                    recibeTexto = File.ReadAllLines(rutaDirectorio + "\\recosteoIDProd.txt");

                    string[] caracteresEspeciales;

                    // A missing field or a non-numeric ejercicio or periodo throws here; the catch
                    // reports it and returns false, so proceso closes the form.
                    for (int i = 0; i <= recibeTexto.Length - 1; i++)
                    {
                        if (!recibeTexto[i].Equals(""))
                        {

                            if (i == 0 && !recibeTexto[i].Equals("None"))
                            {
                                // Six '■'-separated fields are expected, and a field that is
                                // exactly "None" becomes an empty string, which turns that filter
                                // off.
                                caracteresEspeciales = recibeTexto[i].Split('■');
                                IDclasificacion1 = caracteresEspeciales[0] == "None" ? "" : caracteresEspeciales[0];
                                IDclasificacion2 = caracteresEspeciales[1] == "None" ? "" : caracteresEspeciales[1];
                                IDclasificacion3 = caracteresEspeciales[2] == "None" ? "" : caracteresEspeciales[2];
                                IDclasificacion4 = caracteresEspeciales[3] == "None" ? "" : caracteresEspeciales[3];
                                IDclasificacion5 = caracteresEspeciales[4] == "None" ? "" : caracteresEspeciales[4];
                                IDclasificacion6 = caracteresEspeciales[5] == "None" ? "" : caracteresEspeciales[5];
                            }
                            if (i == 1 && !recibeTexto[i].Equals("None"))
                            {
                                caracteresEspeciales = recibeTexto[i].Split('■');
                                // Unlike the filter IDs, these values are passed to
                                // fRecosteoProducto rather than to the query.
                                c1 = caracteresEspeciales[0] == "None" ? "" : caracteresEspeciales[0];
                                c2 = caracteresEspeciales[1] == "None" ? "" : caracteresEspeciales[1];
                                c3 = caracteresEspeciales[2] == "None" ? "" : caracteresEspeciales[2];
                                c4 = caracteresEspeciales[3] == "None" ? "" : caracteresEspeciales[3];
                                c5 = caracteresEspeciales[4] == "None" ? "" : caracteresEspeciales[4];
                                c6 = caracteresEspeciales[5] == "None" ? "" : caracteresEspeciales[5];
                            }
                            if (i == 2 && !recibeTexto[i].Equals("None"))
                            {
                                caracteresEspeciales = recibeTexto[i].Split('■');

                                idProdInicial = caracteresEspeciales[0];
                                idProdFinal = caracteresEspeciales[1];
                            }

                            if (i == 3 && !recibeTexto[i].Equals("None"))
                            {
                                caracteresEspeciales = recibeTexto[i].Split('■');

                                ejercicio = int.Parse(caracteresEspeciales[0]);
                                periodo = int.Parse(caracteresEspeciales[1]);
                                bitacora = caracteresEspeciales[2];
                            }

                            if (i == 4 && !recibeTexto[i].Equals("None"))
                            {
                                caracteresEspeciales = recibeTexto[i].Split('■');

                                if (caracteresEspeciales[0].Equals("CHK"))
                                {
                                    chkActivado = true;
                                    // Only the hour and minute of this value are used later, by
                                    // finalizarProceso.
                                    tiempoParar = DateTime.Parse(caracteresEspeciales[1]);
                                }
                            }

                            if (i == 5 && !recibeTexto[i].Equals("None"))
                            {
                                idProdInicial = recibeTexto[i];
                            }

                            if (i == 6 && !recibeTexto[i].Equals("None"))
                            {
                                caracteresEspeciales = recibeTexto[i].Split('■');

                                // Without "CHK" in the first field the dates are ignored and
                                // ChkFiltro stays false.
                                if (caracteresEspeciales[0].Equals("CHK"))
                                {
                                    ChkFiltro = true;

                                    FechaIMP = caracteresEspeciales[1];
                                    FechaFMP = caracteresEspeciales[2];
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("ERROR AL INICIAR EL SDK.\n\r" + ex.Message + ".\n Fecha: " + DateTime.Now.ToString() +
                                    ".\n Se detuvo el proceso");
                    return false;
                }
            }
            else
            {
                MessageBox.Show("ERROR EN PROCESO SDK NO EXISTE ARCHIVO DE CONFIGURACION" + ". \n Fecha: " +
                                DateTime.Now.ToString() + ".\n Se detuvo el proceso");
                return false;
            }

            return true;
        }

        private bool productoPendiente(string codigoProd)
        {
            // When the file is missing nothing is written, yet true is returned, so the worker
            // keeps going.
            if (File.Exists(rutaDirectorio + "\\recosteoIDProd.txt"))
            {
                try
                {
                    // The file is truncated and rebuilt from recibeTexto, so edits made to it
                    // after cargarVariables are lost; if it had fewer than six lines, the code is
                    // not stored.
                    StreamWriter writer = new StreamWriter(rutaDirectorio + "\\recosteoIDProd.txt");

                    for (int i = 0; i <= recibeTexto.Length - 1; i++)
                    {
                        if (i == 5)
                        {
                            writer.WriteLine(codigoProd);
                        }
                        else
                        {
                            writer.WriteLine(recibeTexto[i]);
                        }
                    }
                    writer.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("OCURRIO UN ERROR AL INTENTAR ESCRIBIR EN EL ARCHIVO: " + ex.Message);
                    return false;
                }
            }

            return true;
        }

        private void proceso()
        {
            if (cargarVariables())
            {
                // Products are fetched on the UI thread before the worker exists, so the stop
                // button has no effect until the list is loaded.
                dtProdProcesar = ObtenerProductos();

                // An empty list also follows a query error, which is why the next branch checks
                // pararProceso.
                if (dtProdProcesar != null && dtProdProcesar.Rows.Count > 0)
                {
                    // The company name the worker passes to fAbreSDK is read from this INI file
                    // next to the executable.
                    string rutaIni = Path.GetDirectoryName(Application.ExecutablePath) + "\\BDsPrincipales.ini";
                    objIni = new clsAdministradorINI(rutaIni);
                    // objIni and both actions must exist before th.Start, because the worker uses
                    // them.
                    iniciarCerrar();
                    iniciarMensaje();
                    iniciarHilo();
                    th.Start();
                }
                else
                {
                    if (!pararProceso)
                    {
                        // With nothing to process and no stop or error, the resume code is cleared
                        // so the next run uses the configured range start.
                        productoPendiente("None");
                    }
                    MessageBox.Show("No se hay productos que procesar!");
                    Close();
                }
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Returns false only while the clock shows the same hour and minute as tiempoParar;
        /// seconds and the date are ignored. With a stop time of 18:30, any moment from 18:30:00 to
        /// 18:30:59 stops the run, while 18:29 and 18:31 let it continue.
        /// </summary>
        private bool finalizarProceso()
        {
            bool resultado = false;

            if (!resultado)
            {
                // Only the time of day is compared, so the stop time acts every day regardless of
                // its date part.
                if (DateTime.Now.TimeOfDay > tiempoParar.TimeOfDay)
                {
                    if (DateTime.Now.Hour == tiempoParar.Hour)
                    {
                        if (DateTime.Now.Minute <= tiempoParar.Minute)
                        {
                            resultado = true;
                        }
                    }
                }
                else
                {
                    // A current time at or before the stop time, such as 17:45 against 18:30, sets
                    // resultado; the check below then finds different hours and returns true.
                    resultado = true;
                }
            }

            if (resultado)
            {
                // At 18:30:20 with a stop of 18:30, the branch above set resultado because the
                // minutes are equal, and this test turns that into false.
                if (DateTime.Now.Hour == tiempoParar.Hour)
                {
                    if (DateTime.Now.Minute >= tiempoParar.Minute)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private void iniciarMensaje()
        {
            // Stored once so the worker can pass it to Invoke; it formats the shared porcent
            // field, for example 33.3333 as "33.33 % Completado".
            mensajesPorcentaje = () =>
                {
                    lbPercent.Text = Math.Round(porcent, 2, MidpointRounding.AwayFromZero) + " % Completado";
                };
        }

        private void mostrarPorcentaje(double porc)
        {
            porcent = porc;
            // Runs on the worker thread; Invoke blocks until the label has been updated on the UI
            // thread.
            Invoke(mensajesPorcentaje);
        }

        private void iniciarCerrar()
        {
            // Kept as a field so cerrarVentana can hand the same delegate to Invoke from the
            // worker.
            actionCerrar = () =>
                {
                    Close();
                };
        }

        private void cerrarVentana()
        {
            // Close must run on the UI thread, so the worker marshals it through Invoke.
            Invoke(actionCerrar);
        }

        /// <summary>
        /// Only builds the thread; proceso starts it after objIni and both delegates are set.
        /// </summary>
        private void iniciarHilo()
        {
            // A background thread, so it does not keep the process alive once the form closes.
            th = new Thread((t1) =>
                {
                    int contadorProductos = 0;
                    double porc = 0;

                    // Taken once before the loop, since the table is not changed while the worker
                    // runs.
                    double totalRegistros = dtProdProcesar.Rows.Count;

                    clsFuncionesSDK ClsFSDK = new clsFuncionesSDK();

                    // Products are processed only when fAbreSDK returns false.
                    errorSDK = ClsFSDK.fAbreSDK(2,objIni.IniReadValue("database","Empresa"));

                    // Every path below ends with cerrarVentana, so the form closes itself when the
                    // worker finishes.
                    if (!errorSDK)
                    {

                        foreach (DataRow pro in dtProdProcesar.Rows)
                        {
                            contadorProductos++;
                            // totalRegistros is a double, so this is not integer division: product
                            // 3 of 8 gives 37.5.
                            porc = ((contadorProductos/totalRegistros)*100);

                            // Checked before each product, so pressing the button skips the
                            // remaining products but not the one already started.
                            if (pararProceso)
                            {
                                break;
                            }
                            if (chkActivado)
                            {
                                // The result replaces the flag, so once the stop minute is reached
                                // the check is not made again and the run ends as stopped.
                                chkActivado = finalizarProceso();
                                if (!chkActivado)
                                {
                                    pararProceso = true;
                                    break;
                                }
                            }
                            // Saved before the product is recosted so an interrupted run resumes
                            // at this product; a failed write stops the loop.
                            if (!productoPendiente(pro[1].ToString()))
                            {
                                break;
                            }


                            // pro[1] is CCODIGOPRODUCTO, the second column selected in
                            // ObtenerProductos.
                            SDK.lError = SDK.fRecosteoProducto(pro[1].ToString(), ejercicio, periodo, c1, c2, c3, c4,
                                                               c5, c6, bitacora, 0, 1);

                            // On a nonzero code the run ends without writing "None", so the saved
                            // code is this failed product and the next run starts with it again.
                            if (SDK.lError != 0)
                            {
                                SDK.fCierraEmpresa();
                                SDK.fTerminaSDK();
                                cerrarVentana();
                                return;
                            }
                            else
                            {
                                // Progress is shown only after a product succeeds, so the label
                                // never counts a failed product.
                                mostrarPorcentaje(porc);
                            }
                        }
                        // A stopped run keeps its resume point; only a finished one clears it.
                        if (!pararProceso)
                        {
                            // Writing "None" here lets the next run start again from the
                            // configured range start.
                            productoPendiente("None");
                        }
                        SDK.fCierraEmpresa();
                        SDK.fTerminaSDK();
                        cerrarVentana();
                    } else
                    {
                        if (errorSDK)
                        {
                            // When fAbreSDK reports an error, the form closes without changing the
                            // settings file and without calling fCierraEmpresa or fTerminaSDK.
                            cerrarVentana();
                        }
                    }
                }) {IsBackground = true};
        }
    }
}
