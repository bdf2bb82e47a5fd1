/*
 * Runs FrmSDK directly against a seven-line instruction file written by EscribirArchivo. The lines
 * hold classifications, codes, product range, year with period and bitácora path, stop time,
 * resume point and date filter, with fields separated by ■. Correr blocks in Application.Run until
 * the form closes itself. Recosteados then reads the product codes from the bitácora, and
 * Pendiente reads the resume point at line index 5.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SDK;
using Xunit;

namespace Tests
{
    public class SdkTests : Entorno
    {
        /// <summary>recosteoIDProd.txt as frmRecosteo writes it, with the tests' bitácora.</summary>
        private static void EscribirArchivo(string rango, string hora = "None", string reanudar = "None", string fechas = "None",
                                     string clasificaciones = "None", string codigos = "None")
        {
            File.WriteAllLines(Archivo, new[] { clasificaciones, codigos, rango, "2026■3■" + Bitacora, hora, reanudar, fechas });
        }

        private static Ventanas Correr(Action<FrmSDK> alMostrar = null)
        {
            // The empty callback means Ventanas only gathers messages. alMostrar runs before
            // Application.Run, so its handlers are attached before any product is processed.
            var ventanas = new Ventanas(form => { });
            using (ventanas)
            using (var sdk = new FrmSDK())
            {
                if (alMostrar != null) alMostrar(sdk);
                Application.Run(sdk);
            }
            return ventanas;
        }

        private static string[] Recosteados()
        {
            // A missing bitácora means nothing was processed, so an empty array is returned
            // instead of an exception.
            return File.Exists(Bitacora) ? File.ReadAllLines(Bitacora).Select(l => l.Split('\t')[0]).ToArray() : new string[0];
        }

        private static string Pendiente()
        {
            return File.ReadAllLines(Archivo)[5];
        }

        [Fact]
        public void Corrida_RecuesteaCadaProductoUnaVezEnOrdenYCierra()
        {
            Productos();
            // In this range only P001 and P003 are expected to match classification 10 and code A.
            // Each is written once, in order, with the year and period from the file.
            EscribirArchivo("P001■P004", clasificaciones: "10■None■None■None■None■None", codigos: "A■None■None■None■None■None");
            Label porcentaje = null;
            Correr(sdk => porcentaje = Control<Label>(sdk, "lbPercent"));
            Assert.Equal(new[] { "P001", "P003" }, Recosteados());
            Assert.Equal("P003\t2026\t3\tA\t\t\t\t\t", File.ReadAllLines(Bitacora)[1]);
            Assert.Equal("100 % Completado", porcentaje.Text);
            Assert.Equal("None", Pendiente());
        }

        [Fact]
        public void Detener_ParaTrasElProductoEnCurso()
        {
            Productos();
            EscribirArchivo("P001■P003");
            // The first percent update comes after P001, and clicking btnRecosteo then stops the
            // run before P002.
            Correr(sdk => Control<Label>(sdk, "lbPercent").TextChanged += (s, e) => Control<Button>(sdk, "btnRecosteo").PerformClick());
            Assert.Equal(new[] { "P001" }, Recosteados());
            // A stopped run keeps its resume point.
            Assert.Equal("P001", Pendiente());
        }

        [Fact]
        public void HoraDeParo_DelMinutoActualNoRecuestea()
        {
            Productos();
            // Waits until at most 50 seconds into the minute, so the stop time written below is
            // still the current minute when the run checks it.
            while (DateTime.Now.Second > 50)
            {
                System.Threading.Thread.Sleep(1000);
            }
            EscribirArchivo("P001■P003", hora: "CHK■" + DateTime.Now.ToString("HH:mm"), reanudar: "P002");
            Correr();
            Assert.Empty(Recosteados());
            Assert.Equal("P002", Pendiente());
        }

        [Fact]
        public void FiltroDeFechas_ComparaElDiaDeModificacion()
        {
            Productos();
            Sql("INSERT INTO Tmp_FechasModificacion VALUES (2)");
            // P001 was changed before the range, P002 is listed as already changed, P003 on its last day.
            EscribirArchivo("P001■P003", fechas: "CHK■" + new DateTime(2026, 3, 2).ToShortDateString() + "■" + new DateTime(2026, 3, 3).ToShortDateString());
            Correr();
            Assert.Equal(new[] { "P003" }, Recosteados());
        }

        [Fact]
        public void SinArchivoOSinProductos_AvisaYCierra()
        {
            Productos();
            EscribirArchivo("X001■X999");
            Assert.Equal("No se hay productos que procesar!", Correr().Mensajes.Single());
            Assert.Equal("None", Pendiente());
            File.Delete(Archivo);
            Assert.StartsWith("ERROR EN PROCESO SDK NO EXISTE ARCHIVO DE CONFIGURACION", Correr().Mensajes.Single());
        }

        [Fact]
        public void SinEmpresa_CierraSinRecostear()
        {
            Productos();
            // Rewrites the company entry as empty. The run must then close silently and write no
            // bitácora.
            Ini("BDsPrincipales.ini", "[database]", "Empresa=");
            EscribirArchivo("P001■P003");
            Assert.Empty(Correr().Mensajes);
            Assert.Empty(Recosteados());
        }

        [Fact]
        public void ProductoQueFalla_CierraYLaSiguienteCorridaSeReanudaAhi()
        {
            Productos();
            EscribirArchivo("P001■P003");
            // After the first product the bitácora becomes a folder, so the second one cannot be written.
            Correr(sdk => Control<Label>(sdk, "lbPercent").TextChanged += (s, e) =>
            {
                File.Delete(Bitacora);
                Directory.CreateDirectory(Bitacora);
            });
            // The product that failed becomes the resume point. The second run, with the bitácora
            // writable again, starts there and resets it to None. P001's line went with the
            // deleted file, so only the second run's products remain.
            Assert.Equal("P002", Pendiente());
            Directory.Delete(Bitacora);
            Correr();
            Assert.Equal(new[] { "P002", "P003" }, Recosteados());
            Assert.Equal("None", Pendiente());
        }
    }
}
