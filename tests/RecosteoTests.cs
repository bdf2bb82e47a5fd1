/*
 * Exercises the recosteo form. Each test seeds data, opens the form modally through Abrir and acts
 * on its filters and buttons inside the callback. It then checks the captured lists, the collected
 * messages and the files written for the SDK process. ProductosListados reads the grid, and
 * Terminado polls until SDK.exe has written its results.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SistemaRecosteo.Formularios;
using Xunit;

namespace Tests
{
    public class RecosteoTests : Entorno
    {
        /// <summary>
        /// Returns an empty array while the grid has no DataTable, for example before any search;
        /// otherwise it returns the first column of every row, in order.
        /// </summary>
        private static string[] ProductosListados(Form form)
        {
            var tabla = (DataTable)Control<DataGridView>(form, "dgvProductos").DataSource;
            return tabla == null ? new string[0] : tabla.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        private static Ventanas Abrir(Action<Form> alAbrir)
        {
            // Only the recosteo form triggers the callback, and it is closed after alAbrir so
            // ShowDialog returns. The Ventanas object is returned after disposal, only so its
            // Mensajes can be read.
            var ventanas = new Ventanas(form =>
            {
                if (form is frmRecosteo)
                {
                    alAbrir(form);
                    form.Close();
                }
            });
            using (ventanas)
            using (var recosteo = new frmRecosteo()) recosteo.ShowDialog();
            return ventanas;
        }

        [Fact]
        public void Filtros_SeLlenanYLaBusquedaListaLosProductos()
        {
            Productos();
            string[] clasificaciones = null, ejercicios = null, rango = null, porClasificacion = null, porFechas = null;
            var ventanas = Abrir(form =>
            {
                var clasificacion1 = Control<ComboBox>(form, "cbClasificacion1");
                clasificaciones = clasificacion1.Items.Cast<DataRowView>().Select(r => r["CVALORCLASIFICACION"].ToString()).ToArray();
                ejercicios = Control<ComboBox>(form, "cbEjercicio").Items.Cast<string>().ToArray();
                rango = new[] { Control<TextBox>(form, "txtProductoInicial").Text, Control<TextBox>(form, "txtProductoFinal").Text };

                // Index 0 is the blank entry, so index 1 selects the first real classification.
                clasificacion1.SelectedIndex = 1;
                Control<Button>(form, "btnBuscar").PerformClick();
                porClasificacion = ProductosListados(form);

                clasificacion1.SelectedIndex = 0;
                Control<CheckBox>(form, "chkFechas").Checked = true;
                Control<DateTimePicker>(form, "dtpFechaInicial").Value = new DateTime(2026, 3, 1);
                Control<DateTimePicker>(form, "dtpFechaFinal").Value = new DateTime(2026, 3, 31);
                Control<Button>(form, "btnBuscar").PerformClick();
                porFechas = ProductosListados(form);

                // A range with no modified products makes the search show the only message this
                // test expects.
                Control<DateTimePicker>(form, "dtpFechaInicial").Value = new DateTime(2025, 1, 1);
                Control<DateTimePicker>(form, "dtpFechaFinal").Value = new DateTime(2025, 1, 2);
                Control<Button>(form, "btnBuscar").PerformClick();
            });
            Assert.Equal(new[] { "", "Abarrotes", "Bebidas" }, clasificaciones);
            Assert.Equal(new[] { "1", "2" }, ejercicios);
            Assert.Equal(new[] { "P001", "P003" }, rango);
            Assert.Equal(new[] { "P001", "P003" }, porClasificacion);
            Assert.Equal(new[] { "P001" }, porFechas);
            Assert.Equal(new[] { "No se encontraron productos." }, ventanas.Mensajes);
        }

        private static bool Terminado()
        {
            try
            {
                // Counts as done once the bitácora has both product lines and the resume line is
                // back to None. A missing or locked file throws, which counts as not done yet.
                return File.ReadAllLines(Bitacora).Length == 2 && File.ReadAllLines(Archivo)[5] == "None";
            }
            catch (Exception)
            {
                return false;
            }
        }

        [Fact]
        public void Procesar_EscribeElArchivoEIniciaSdk()
        {
            Productos();
            Abrir(form =>
            {
                // These choices show up in the instruction file as classification 10, code A and
                // the bitácora path. The button also starts SDK.exe.
                Control<ComboBox>(form, "cbClasificacion1").SelectedIndex = 1;
                Control<ComboBox>(form, "cbPeriodo").SelectedIndex = 1;
                Control<TextBox>(form, "txtBitacora").Text = Bitacora;
                Control<Button>(form, "btnProcesar").PerformClick();
            });
            Assert.Equal(new[] { "10■None■None■None■None■None", "A■None■None■None■None■None", "P001■P003", "1■2■" + Bitacora, "None", "None", "None" },
                         File.ReadAllLines(Archivo));
            // SDK.exe runs on its own: its last step is setting the resume point back to None.
            Stopwatch espera = Stopwatch.StartNew();
            // Polls every 200 ms for up to a minute. If SDK.exe is still running then, the
            // bitácora assertion below fails instead of the test hanging.
            while (!Terminado() && espera.Elapsed.TotalSeconds < 60)
            {
                System.Threading.Thread.Sleep(200);
            }
            Assert.Equal(new[] { "P001\t1\t2\tA\t\t\t\t\t", "P003\t1\t2\tA\t\t\t\t\t" }, File.ReadAllLines(Bitacora));
        }

        [Fact]
        public void ErrorDeConsultaODeConexion_SeMuestra()
        {
            // Dropping the products table makes a query fail while the form loads, giving exactly
            // one message that names the table.
            Sql("DROP TABLE admProductos");
            Assert.Contains("admProductos", Abrir(form => { }).Mensajes.Single());

            // The server address points at port 1, so every query fails to connect and the
            // classification combo holds only its blank entry.
            Ini("Config.ini", "[Conexión]", "Server=127.0.0.1,1", "InstUser=sa", "InstPassword=x");
            string[] clasificaciones = null;
            var ventanas = Abrir(form =>
            {
                clasificaciones = Control<ComboBox>(form, "cbClasificacion1").Items.Cast<DataRowView>().Select(r => r["CVALORCLASIFICACION"].ToString()).ToArray();
                Control<Button>(form, "btnBuscar").PerformClick();
            });
            Assert.Equal(new[] { "" }, clasificaciones);
            string conexion = "No se pudo realizar la conexión";
            // Load: four queries without a connection, then the error; Buscar: two more, then the error.
            Assert.Equal(new[] { conexion, conexion, conexion, conexion, "ExecuteReader", conexion, conexion, "ExecuteReader" },
                         ventanas.Mensajes.Select(m => m.Split(':')[0]));
        }
    }
}
