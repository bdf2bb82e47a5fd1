using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SistemaRecosteo.Formularios
{
    public partial class frmLicencia : MetroFramework.Forms.MetroForm
    {
        private clsFunciones objFunciones = new clsFunciones();
        private clsFuncionesSQL objSql = new clsFuncionesSQL();
        private string bd;

        /// <summary>
        /// Tipo de licencia al cerrar la ventana: 2 cuando se registró una licencia válida; si no,
        /// el status que se recibió.
        /// </summary>
        public int TipoLicenciaLocal;

        public frmLicencia(int licencia, string bd, int diasLicencia)
        {
            InitializeComponent();
            this.bd = bd;
            TipoLicenciaLocal = licencia;
            lblStatus.Text = "Status: " + licencia;
            lblEmpresa.Text = "Empresa: " + bd;
            lblDias.Text = "Días: " + diasLicencia;
        }

        //--Se valida la clave y, si es correcta, se guarda en AYALicenciaCliente
        private void btnRegistrar_Click(object sender, EventArgs e)
        {
            string clave = txtLicencia.Text.Trim();
            if (!LicenciaCorrecta(clave))
            {
                MessageBox.Show("La licencia no es válida.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            SqlConnection conn = objSql.doConexionSQLComercial();
            try
            {
                SqlCommand command = new SqlCommand("INSERT INTO AYALicenciaCliente (claveLicencia, fecha) VALUES (@clave, @fecha)", conn);
                command.Parameters.AddWithValue("@clave", clave);
                command.Parameters.AddWithValue("@fecha", DateTime.Now);
                command.ExecuteNonQuery();
                TipoLicenciaLocal = 2;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (conn != null && conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }

        //--Las mismas reglas que clsFunciones.ValidarLicencia: ocho campos, el RFC de la empresa,
        //--el sistema y una fecha de vencimiento que no haya pasado
        private bool LicenciaCorrecta(string clave)
        {
            try
            {
                string[] separadaLicencia = clsStringCipher.Decrypt(clave, objFunciones.key).Split('|');
                return separadaLicencia.Length.Equals(8)
                    && separadaLicencia[0].Trim() == objFunciones.obtenerRFC(bd).Trim()
                    && separadaLicencia[1].Trim() == "Sistema:Recosteo"
                    && Convert.ToDateTime(separadaLicencia[6].Trim()) >= DateTime.Today;
            }
            catch
            {
                //--Una clave que no se puede descifrar no es válida
                return false;
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
