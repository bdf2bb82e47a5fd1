using Bunifu.Framework.UI;
using SistemaRecosteo.Formularios;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SistemaRecosteo
{
    public partial class frmPrincipal : MetroFramework.Forms.MetroForm
    {
        //--Se declaran e instancian variables y objetos
        private clsFunciones objFunciones = new clsFunciones();
        private clsFuncionesSDK objSdk = new clsFuncionesSDK();
        private clsFuncionesSQL objSql = new clsFuncionesSQL();
        /// <summary>
        /// objIni and path point to the same Configuracion.ini next to the executable. path is only
        /// used for the existence and line-count checks in Load.
        /// </summary>
        private clsAdministradorINI objIni = new clsAdministradorINI(Path.GetDirectoryName(Application.ExecutablePath) + @"\Configuracion.ini");
        /// <summary>
        /// Licence status from ValidarLicencia: 0 and 1 trigger the registration prompt, and any
        /// other value is taken as valid.
        /// </summary>
        private int licencia = 0;
        private string path = Path.GetDirectoryName(Application.ExecutablePath) + @"\Configuracion.ini";

        public frmPrincipal()
        {
            InitializeComponent();
        }

        #region"METODOS"
        //--Evento para mover la ventana
        private void MoverVentana_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            // Mouse capture is released before the message so the window can take over the drag.
            // This handler is wired to the side bar, the top bar and the central logo.
            SendMessage(this.Handle, 0x112, 0xf012, 0);
        }
        #endregion

        #region"EVENTOS"
        //--Evento que se correrá cuando se cargue la ventana
        private void frmPrincipal_Load(object sender, EventArgs e)
        {
            //--Se evalua si el archivo Configuracion.ini exista
            if (!File.Exists(path))
            {
                //--Si el archivo Configuracion.ini no existe, se despliega la ventana de frmConfiguracion
                frmConfiguracion frmConfig = new frmConfiguracion();
                // The configuration dialog must finish before Validacion runs, because Validacion
                // reads the database name from Configuracion.ini and opens the SQL connection. The
                // panel set just below is overwritten after Validacion.
                frmConfig.ShowDialog();
                frmConfig.Dispose();

                //--se realizara una evaluación a la propiedad Licencia, que esta en el archivo app.config
                //--si esta en true...
                if (Properties.Settings.Default.Licencia)
                {
                    //--el panel de licencia invalida, se esconde
                    pLicInv.Visible = false;
                }
                else
                {
                    //--de lo contrario...
                    //--se muestra el panel de licencia invalida
                    pLicInv.Visible = true;
                }
            }
            else
            {
                //--Si el archivo Configuracion.ini exista, se leen sus datos
                int config = File.ReadLines(path).Count();
                // A file that exists but has zero lines is treated like a missing file.
                if (config <= 0)
                {
                    //--Si el archivo Configuracion.ini esta vacio, se despliega la ventana de frmConfiguracion
                    frmConfiguracion frmConfig = new frmConfiguracion();
                    frmConfig.ShowDialog();
                    frmConfig.Dispose();

                    //--se realizara una evaluación a la propiedad Licencia, que esta en el archivo app.config
                    //--si esta en true...
                    if (Properties.Settings.Default.Licencia)
                    {
                        //--el panel de licencia invalida, se esconde
                        pLicInv.Visible = false;
                    }
                    else
                    {
                        //--de lo contrario...
                        //--se muestra el panel de licencia invalida
                        pLicInv.Visible = true;
                    }
                }
            }

            //--Se llama al metodo Validacion, donde se validará la licencia
            Validacion();

            //--se realizara una evaluación a la propiedad Licencia, que esta en el archivo app.config
            //--si esta en false...
            if (!Properties.Settings.Default.Licencia)
            {
                //--el panel de licencia invalida se muestra
                pLicInv.Visible = true;
            }
            else
            {
                //--de lo contrario...
                //--el panel de licencia invalida se esconde
                pLicInv.Visible = false;
            }
        }



        //--Evento que se correra cuando se de click en el boton de Recosteo
        private void btnRecosteo_Click(object sender, EventArgs e)
        {
            //--se realizara una evaluación a la propiedad Licencia, que esta en el archivo app.config
            //--si esta en true...
            if (Properties.Settings.Default.Licencia)
            {
                //--se llamara a la ventana de frmRecosteo
                frmRecosteo frmRecosteo = new frmRecosteo();
                frmRecosteo.ShowDialog();
                frmRecosteo.Dispose();
            }
            else
            {
                //--de lo contrario...
                MessageBox.Show("dradaTia no cuenta con una licencia válida.", "iRecálculoCosto v1.0 ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnInformacion_Click(object sender, EventArgs e)
        {
            //--Se llamara a la ventana de frmAcercaDe
            frmAcercaDe frmAcercaDe = new frmAcercaDe(objFunciones.FechaVencimientoLicencia);
            frmAcercaDe.ShowDialog();
            frmAcercaDe.Dispose();
        }

        //--Metodo que se correra en el evento formado load, donde se realizará la validación de la licencia
        private void Validacion()
        {
            var existe = 0;

            //--Obtendremos el nombre de la Base de datos en SQL donde corre la empresa
            string[] analysis = objIni.IniReadValue("ConfigBD", "NombreBD").Split('\\');
            // Only the last backslash-separated segment is used as the database name, e.g.
            // "C:\Empresas\adDemo" gives "adDemo". A value without a backslash is used whole.
            string bd = "";

            foreach (string item in analysis)
            {
                bd = item;
            }

            //--Se realiza la conexión a la base de datos SQL
            SqlConnection conn = null;
            try
            {
                conn = objSql.doConexionSQLComercial();

                //--Se genera una consulta, que permite verificar si existe la tala AYALicenciaCliente en la base de datos 
                string consola = "SELECT COUNT(*) AS EXISTE FROM sysobjects WHERE type = 'U' And NAME = 'AYALicenciaCliente'";
                // COUNT(*) over user tables ('U') with this exact name gives 0 or 1. A different
                // value matches neither branch below, leaves licencia at 0 and registers no expiry
                // date.
                SqlCommand command = new SqlCommand(consola, conn);
                SqlDataReader dr = command.ExecuteReader();
                if (dr.Read())
                {
                    // If the connection or the query throws, the exception is swallowed and existe
                    // keeps 0, so the licence is handled as status 0.
                    existe = Convert.ToInt16(dr[0]);
                }

                dr.Close();
                command = null;

                //--Si no exite la tabla AYALicenciaCliente, se realizará la creación de ella
                if (existe.Equals(0))
                {
                    // The table is created here, but existe stays 0, so this same run still treats
                    // the licence as status 0 and offers registration.
                    CrearTablaAYALicenciaCliente(conn);
                }
            }
            catch
            {

            }
            finally
            {
                if (conn != null)
                {
                    if (conn.State == ConnectionState.Open)
                    {
                        conn.Close();
                        conn.Dispose();
                    }
                }
            }

            // The expiry date is cleared first, so the about screen shows a date only when a
            // "status|days" answer was parsed.
            objFunciones.FechaVencimientoLicencia = "";
            int diasLicencia = 0;
            if (existe.Equals(0))
            {
                licencia = 0; //Licencia vencida
            }
            else if (existe.Equals(1))
            {
                //--Se realizara la conexión a la base de datos SQL
                var conn2 = objSql.doConexionSQLComercial();

                //--Se realiza la consulta de la licencia del cliente y se obtiene el status y fecha de vencimiento
                var licenciaClienteStatus = objFunciones.ValidarLicencia(bd, conn2);

                // The "Licencia Vencida o Inválida." answer is taken as status 0 and leaves
                // diasLicencia at 0 and the expiry date empty.
                if (licenciaClienteStatus.Equals("Licencia Vencida o Inválida."))
                {
                    licencia = 0; //Licencia vencida
                }
                else
                {
                    // The answer must be "status|days" with both parts as integers in Int16 range.
                    // Status 0 and 1 lead to the registration prompt below; any other status, e.g.
                    // 2, counts as valid without asking.
                    var veriLicenciaClienteStatus = licenciaClienteStatus.Split('|');
                    licencia = Convert.ToInt16(veriLicenciaClienteStatus[0]);
                    diasLicencia = Convert.ToInt16(veriLicenciaClienteStatus[1]);
                    // fechaVenLic is read right after ValidarLicencia, which is expected to have
                    // filled it for this answer.
                    objFunciones.FechaVencimientoLicencia = objFunciones.fechaVenLic;
                }
            }

            //--Se realiza la comparación del status obtenido
            if (licencia.Equals(0) || licencia.Equals(1)) //Si la licencia es 0 o 1
            {
                //--Se pregunta si se desea registrar la licencia
                DialogResult dialogResult = MessageBox.Show("dradaTia no cuenta con una licencia válida, ¿Desea registrar su licencia?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    //--Se despliega la ventana de frmLicencia
                    frmLicencia frmlicencia = new frmLicencia(licencia, bd, diasLicencia);
                    frmlicencia.ShowDialog();

                    // Only TipoLicenciaLocal 2 marks the licence valid. For any other result,
                    // status 0 returns early and leaves the stored Licencia setting unchanged,
                    // while status 1 falls through and saves false.
                    if (frmlicencia.TipoLicenciaLocal != 2)
                    {
                        //--Si la licencia es 1, se le coloca la variable en false
                        if (licencia.Equals(1)) objFunciones.LicenciaValida = false; else return;
                    }
                    else
                    {
                        //--De lo contrario, se le coloca la variable en true
                        objFunciones.LicenciaValida = true;
                    }
                }
                else
                {
                    //--Si la licencia es 0, se le coloca la variable en false
                    if (licencia.Equals(0))
                    {
                        //--Se le coloca la propiedad Licencia en false...
                        //--la propiedad, esta en el archivo app.config
                        Properties.Settings.Default.Licencia = false;
                        // Declining with status 1 saves nothing here; the final LicenciaValida
                        // check decides what is stored.
                        Properties.Settings.Default.Save();
                    }
                }
            }
            else
            {
                //--De lo contrario, se le coloca la variable en true
                objFunciones.LicenciaValida = true;
            }

            //--Se realiza la evalución de la variable en false o true
            if (objFunciones.LicenciaValida == false)
            {
                // This saved setting outlives the run and is what Load, btnRecosteo_Click and
                // btnConfiguracion_Click read to gate recalculation and show the invalid-licence
                // panel.
                Properties.Settings.Default.Licencia = false;
                Properties.Settings.Default.Save();
            }
            else
            {
                Properties.Settings.Default.Licencia = true;
                Properties.Settings.Default.Save();
            }
        }

        //--Metodo que creara la tabla AYALicenciaCliente, si no existe en la base de datos
        private void CrearTablaAYALicenciaCliente(SqlConnection conn)
        {
            try
            {
                String str = "CREATE TABLE AYALicenciaCliente(idLicencia int IDENTITY(1,1) PRIMARY KEY,claveLicencia VARCHAR(MAX),fecha DATETIME);";
                SqlCommand command = new SqlCommand(str, conn); //Ejecócíon del query a comercial
                command.ExecuteNonQuery();
            }
            catch (Exception)
            {

            }
        }

        //--Evento que se correra cuando se de click en el boton de configuracion
        private void btnConfiguracion_Click(object sender, EventArgs e)
        {   
            //--Se llamara a la ventana de frmConfiguracion
            frmConfiguracion frmConfig = new frmConfiguracion();
            // Only the stored Licencia setting is re-read here. Validacion does not run again
            // after the configuration changes.
            frmConfig.ShowDialog();
            frmConfig.Dispose();

            //--se realizara una evaluación a la propiedad Licencia, que esta en el archivo app.config
            //--si esta en true...
            if (Properties.Settings.Default.Licencia)
            {
                //--el panel de licencia invalida, se esconde
                pLicInv.Visible = false;
            }
            else
            {
                //--de lo contrario...
                //--se muestra el panel de licencia invalida
                pLicInv.Visible = true;
            }
        }
        #endregion

        /// <summary>
        /// Shows the expiry date captured by Validacion during Load.
        /// </summary>
        private void btnAcercaDe_Click(object sender, EventArgs e)
        {
            //--Se llamara a la ventana de frmAcercaDe
            frmAcercaDe frmAcercaDe = new frmAcercaDe(objFunciones.FechaVencimientoLicencia);
            frmAcercaDe.ShowDialog();
            frmAcercaDe.Dispose();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            this.Close();        
        }

        private void btnMinimizar_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        [DllImport("user32.DLL", EntryPoint = "ReleaseCapture")]
        private extern static void ReleaseCapture();

        [DllImport("user32.DLL", EntryPoint = "SendMessage")]
        private extern static void SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);
    }
}
