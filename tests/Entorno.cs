using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The database stand-in on a port of the tests' own, and the settings files beside the runner
    /// (the programs read them beside their executable) pointing at it. Each test starts on an
    /// empty catalog, with no recosteoIDProd.txt.
    /// </summary>
    public class Entorno
    {
        public const string Servidor = "127.0.0.1,14333";
        public const string Catalogo = Servidor + "_contab";
        public static readonly string Carpeta = Path.GetDirectoryName(Application.ExecutablePath);
        public static readonly string Archivo = Path.Combine(Carpeta, "recosteoIDProd.txt");
        public static readonly string Bitacora = Path.Combine(Carpeta, "bitacora.log");
        private static readonly string datos = Path.Combine(Path.GetTempPath(), "recosteo-pruebas");
        private static Process servidor;

        public Entorno()
        {
            SqlConnection.ClearAllPools();
            if (servidor == null)
            {
                string script = Path.GetFullPath(Path.Combine(Carpeta, "..", "..", "stubs", "sqlserver", "server.py"));
                servidor = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" \"" + datos + "\" --port 14333") { UseShellExecute = false, RedirectStandardOutput = true });
                servidor.StandardOutput.ReadLine();
                AppDomain.CurrentDomain.ProcessExit += (s, e) => servidor.Kill();
            }
            File.Delete(Path.Combine(datos, Catalogo + ".db"));
            foreach (string archivo in new[] { Archivo, Bitacora })
            {
                File.Delete(archivo);
            }
            Ini("Config.ini", "[Conexión]", "Server=" + Servidor, "InstUser=sa", "InstPassword=x");
            Ini("Configuracion.ini", "[ConfigBD]", @"NombreBD=C:\Empresas\adPrueba");
            Ini("Delta_Torvovan.ini", "[BD]", "String=" + Servidor, "Usuario=sa", "Origen=" + Catalogo,
                "[SDK]", "Alias=SUPERVISOR", "password=", "Usuario=SUPERVISOR", "RutaSDK=");
            Ini("BDsPrincipales.ini", "[database]", "Empresa=adPrueba");
        }

        public static void Ini(string nombre, params string[] lineas)
        {
            File.WriteAllLines(Path.Combine(Carpeta, nombre), lineas);
        }

        /// <summary>Runs a statement on the test catalog; a query gives its first column.</summary>
        public static List<object> Sql(string sql)
        {
            var valores = new List<object>();
            using (var conexion = new SqlConnection("Data Source=" + Servidor + ";User ID=sa;Password=x;Initial Catalog=" + Catalogo))
            {
                conexion.Open();
                using (SqlDataReader reader = new SqlCommand(sql, conexion).ExecuteReader())
                {
                    while (reader.Read())
                    {
                        valores.Add(reader[0]);
                    }
                }
            }
            return valores;
        }

        /// <summary>Three products in code order, two classifications, one ejercicio and movements.</summary>
        public static void Productos()
        {
            Sql(@"INSERT INTO admEjercicios VALUES (1, 1), (1, 2), (2, 1)");
            Sql(@"INSERT INTO admClasificacionProductos VALUES (10, 'A', 'Abarrotes', 1, 3), (11, 'B', 'Bebidas', 1, 3), (20, 'N', 'Nacional', 2, 3)");
            Sql(@"INSERT INTO admProductos VALUES ('P001', 'Uno', 1, 'A', 'N', '', '', '', ''), ('P002', 'Dos', 1, 'B', 'N', '', '', '', ''),
                  ('P003', 'Tres', 1, 'A', '', '', '', '', '')");
            Sql(@"INSERT INTO Producto VALUES (3, 'P003', 1, 1, 10, 0, 0, 0, 0, 0, '3/3/2026 12:00:00'), (1, 'P001', 1, 1, 10, 20, 0, 0, 0, 0, '3/1/2026 10:15:00'),
                  (2, 'P002', 1, 1, 11, 20, 0, 0, 0, 0, '3/2/2026 11:00:00'), (4, 'P004', 0, 1, 10, 0, 0, 0, 0, 0, '3/3/2026 12:00:00')");
            Sql(@"INSERT INTO admMovimientos VALUES ('P001', 'I', '3/5/2026'), ('P002', 'S', '3/6/2026'), ('P003', 'R', '6/5/2026')");
        }

        public static T Control<T>(Form form, string nombre) where T : Control
        {
            return (T)form.Controls.Find(nombre, true).Single();
        }
    }

    /// <summary>
    /// Answers the windows a test opens, on the thread that shows them: the newest visible form,
    /// the one that waits for the user, is handed once to the test's callback, after the text of a message box is kept in Mensajes.
    /// A message box the callback leaves open is answered No, or OK. After a minute every window
    /// is closed, so a test that waits on a window fails instead of hanging.
    /// </summary>
    public sealed class Ventanas : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 100 };
        private readonly HashSet<Form> vistas = new HashSet<Form>();
        private readonly DateTime limite = DateTime.Now.AddMinutes(1);
        private readonly Action<Form> alAbrir;
        public readonly List<string> Mensajes = new List<string>();
        public bool Vencido;

        public Ventanas(Action<Form> alAbrir)
        {
            this.alAbrir = alAbrir;
            timer.Tick += Revisar;
            timer.Start();
        }

        private void Revisar(object sender, EventArgs e)
        {
            if (DateTime.Now > limite)
            {
                Vencido = true;
                foreach (Form abierta in Application.OpenForms.Cast<Form>().Reverse().ToList())
                {
                    abierta.Close();
                }
                return;
            }
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            if (form != null && vistas.Add(form))
            {
                form.BeginInvoke((Action)(() => Atender(form)));
            }
        }

        /// <summary>The text of a message box; null for any other window.</summary>
        public static string Texto(Form form)
        {
            FieldInfo texto = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return texto == null ? null : (string)texto.GetValue(form);
        }

        private void Atender(Form form)
        {
            string texto = Texto(form);
            if (texto != null)
            {
                Mensajes.Add(texto);
            }
            alAbrir(form);
            if (texto != null && form.DialogResult == DialogResult.None)
            {
                form.DialogResult = form.Controls.OfType<Button>().Any(b => b.DialogResult == DialogResult.No) ? DialogResult.No : DialogResult.OK;
            }
        }

        public void Dispose()
        {
            timer.Dispose();
            Assert.False(Vencido, "a window was still open after a minute");
        }
    }
}
