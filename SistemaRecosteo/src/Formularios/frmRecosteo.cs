/*
 * Builds a recosting screen. On load it fills six classification combo boxes, the year and period
 * lists and a default product range from ClsMetodos queries. Search sends the chosen
 * classification codes, an optional date window and the product range back to ClsMetodos, then
 * shows the rows in the grid. Process writes the same selections as a seven-line, ■-separated text
 * file beside the executable and starts SDK.exe from that folder. After each step, MostrarError
 * reads the ClsMetodos error flag and shows any error it reports.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SistemaRecosteo.Clases;

namespace SistemaRecosteo.Formularios
{
    public partial class frmRecosteo : MetroFramework.Forms.MetroForm
    {
        private ClsMetodos objMetodos = new ClsMetodos();
        /// <summary>
        /// The six combo boxes in fixed order: index i holds the values whose CNUMEROCAMPO is i +
        /// 1, and Valores reads them in this same order.
        /// </summary>
        private ComboBox[] clasificaciones;
        /// <summary>
        /// Kept after load so that changing the year can filter periods without running another
        /// query.
        /// </summary>
        private DataTable dtPeriodos;

        public frmRecosteo()
        {
            InitializeComponent();
            clasificaciones = new[] { cbClasificacion1, cbClasificacion2, cbClasificacion3, cbClasificacion4, cbClasificacion5, cbClasificacion6 };
        }

        //--Se llenan las clasificaciones, los periodos y el rango de productos
        private void frmRecosteo_Load(object sender, EventArgs e)
        {
            DataTable dtClasificaciones = objMetodos.SELECT_Clasificaciones();
            for (int i = 0; i < clasificaciones.Length; i++)
            {
                //--La primera fila vacía permite no elegir ninguna clasificación
                DataTable valores = new DataTable();
                valores.Columns.Add("CIDVALORCLASIFICACION");
                valores.Columns.Add("CCODIGOVALORCLASIFICACION");
                valores.Columns.Add("CVALORCLASIFICACION");
                valores.Rows.Add("None", "None", "");
                if (dtClasificaciones != null && !objMetodos.error)
                {
                    // Combo 0 gets CNUMEROCAMPO = 1 and combo 5 gets CNUMEROCAMPO = 6. If the
                    // query failed, the combo keeps only the None row, so its SelectedItem is
                    // still a DataRowView that Valores can read.
                    foreach (DataRow dr in dtClasificaciones.Select("CNUMEROCAMPO = " + (i + 1)))
                    {
                        valores.Rows.Add(dr["CIDVALORCLASIFICACION"], dr["CCODIGOVALORCLASIFICACION"], dr["CVALORCLASIFICACION"]);
                    }
                }
                clasificaciones[i].DisplayMember = "CVALORCLASIFICACION";
                clasificaciones[i].DataSource = valores;
            }

            // dtPeriodos is assigned before cbEjercicio.DataSource is set, because binding the
            // year list can raise SelectedIndexChanged, which filters dtPeriodos.
            dtPeriodos = objMetodos.SELECT_Periodos();
            if (dtPeriodos != null && !objMetodos.error)
            {
                // The distinct year values are turned into strings, so the combo's SelectedItem is
                // text.
                cbEjercicio.DataSource = dtPeriodos.DefaultView.ToTable(true, "PK_PIDEJERCICIO").Rows.Cast<DataRow>().Select(dr => dr[0].ToString()).ToList();
            }

            DataTable dtInicial = objMetodos.SELECT_ProductoInicialFinal("Inicial");
            DataTable dtFinal = objMetodos.SELECT_ProductoInicialFinal("Final");
            if (dtInicial != null && dtInicial.Rows.Count > 0) txtProductoInicial.Text = dtInicial.Rows[0]["PK_CCODIGOPRODUCTO"].ToString();
            if (dtFinal != null && dtFinal.Rows.Count > 0) txtProductoFinal.Text = dtFinal.Rows[0]["PK_CCODIGOPRODUCTO"].ToString();

            MostrarError();
        }

        //--Los periodos de la lista son los del ejercicio elegido
        private void cbEjercicio_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected year goes into the filter without quotes, so it is compared as a number
            // against PK_PIDEJERCICIO.
            cbPeriodo.DataSource = dtPeriodos.Select("PK_PIDEJERCICIO = " + cbEjercicio.SelectedItem).Select(dr => dr["PK_PIDPERIODO"].ToString()).ToList();
        }

        //--Se buscan los productos que cumplen con los filtros
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            // None codes become empty strings. The final date is moved to 23:59:59 of the chosen
            // day, so records from that whole day fall inside the range.
            DataTable dtProductos = objMetodos.SELECT_Productos(Valores("CCODIGOVALORCLASIFICACION").Select(c => c == "None" ? "" : c).ToArray(),
                                                                chkFechas.Checked,
                                                                dtpFechaInicial.Value.Date,
                                                                dtpFechaFinal.Value.Date.AddDays(1).AddSeconds(-1),
                                                                txtProductoInicial.Text.Trim(),
                                                                txtProductoFinal.Text.Trim());
            dgvProductos.DataSource = dtProductos;
            // The no-products notice appears only when no error was shown, so a failed query does
            // not produce two messages.
            if (!MostrarError() && (dtProductos == null || dtProductos.Rows.Count == 0))
            {
                MessageBox.Show("No se encontraron productos.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        //--Se escribe recosteoIDProd.txt como lo lee FrmSDK.cargarVariables y se inicia SDK.exe
        private void btnProcesar_Click(object sender, EventArgs e)
        {
            string ruta = Path.GetDirectoryName(Application.ExecutablePath);
            string[] ids = Valores("CIDVALORCLASIFICACION");
            string[] codigos = Valores("CCODIGOVALORCLASIFICACION");
            string[] lineas =
            {
                ids.All(c => c == "None") ? "None" : string.Join("■", ids),
                codigos.All(c => c == "None") ? "None" : string.Join("■", codigos),
                txtProductoInicial.Text.Trim() + "■" + txtProductoFinal.Text.Trim(),
                cbEjercicio.Text + "■" + cbPeriodo.Text + "■" + txtBitacora.Text.Trim(),
                chkHora.Checked ? "CHK■" + dtpHora.Value.ToString("HH:mm") : "None",
                "None",
                chkFechas.Checked ? "CHK■" + dtpFechaInicial.Value.ToShortDateString() + "■" + dtpFechaFinal.Value.ToShortDateString() : "None"
            };
            // Replaces any earlier file. Dates in the last line use the current culture's short
            // date format.
            File.WriteAllLines(Path.Combine(ruta, "recosteoIDProd.txt"), lineas);
            // Started without waiting, so the form stays usable while the program runs.
            Process.Start(Path.Combine(ruta, "SDK.exe"));
        }

        private string[] Valores(string columna)
        {
            // Casts each combo's selected item to a DataRowView and reads the column, giving six
            // entries, one per combo in array order.
            return clasificaciones.Select(cb => ((DataRowView)cb.SelectedItem)[columna].ToString()).ToArray();
        }

        //--Se muestra el error que reportó ClsMetodos
        private bool MostrarError()
        {
            if (objMetodos.error)
            {
                MessageBox.Show(objMetodos.mensajeError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Returns the flag so callers can skip their follow-up messages when an error was
            // already shown.
            return objMetodos.error;
        }
    }
}
