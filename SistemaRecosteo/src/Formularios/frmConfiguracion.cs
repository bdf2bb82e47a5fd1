using System;
using System.IO;
using System.Windows.Forms;

namespace SistemaRecosteo.Formularios
{
    public partial class frmConfiguracion : MetroFramework.Forms.MetroForm
    {
        //--Configuracion.ini guarda la base de datos de la empresa (frmPrincipal)
        private clsAdministradorINI objIniBD = new clsAdministradorINI(Path.GetDirectoryName(Application.ExecutablePath) + @"\Configuracion.ini");
        //--Config.ini guarda la conexión al servidor SQL (clsFuncionesSQL)
        private clsAdministradorINI objIniConexion = new clsAdministradorINI(Path.GetDirectoryName(Application.ExecutablePath) + @"\Config.ini");

        public frmConfiguracion()
        {
            InitializeComponent();
        }

        //--Al cargar la ventana se muestran los valores guardados
        private void frmConfiguracion_Load(object sender, EventArgs e)
        {
            txtNombreBD.Text = objIniBD.IniReadValue("ConfigBD", "NombreBD");
            txtServidor.Text = objIniConexion.IniReadValue("Conexión", "Server");
            txtUsuario.Text = objIniConexion.IniReadValue("Conexión", "InstUser");
            txtContrasena.Text = objIniConexion.IniReadValue("Conexión", "InstPassword");
        }

        //--Se guardan los valores donde cada clase los lee
        private void btnGuardar_Click(object sender, EventArgs e)
        {
            objIniBD.IniWriteValue("ConfigBD", "NombreBD", txtNombreBD.Text.Trim());
            objIniConexion.IniWriteValue("Conexión", "Server", txtServidor.Text.Trim());
            objIniConexion.IniWriteValue("Conexión", "InstUser", txtUsuario.Text.Trim());
            objIniConexion.IniWriteValue("Conexión", "InstPassword", txtContrasena.Text);
            this.Close();
        }

        //--Se cierra la ventana sin guardar
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
