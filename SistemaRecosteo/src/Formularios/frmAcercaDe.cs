using System;

namespace SistemaRecosteo.Formularios
{
    public partial class frmAcercaDe : MetroFramework.Forms.MetroForm
    {
        //--Recibe la fecha de vencimiento de la licencia que se obtuvo al iniciar
        public frmAcercaDe(string fechaVencimiento)
        {
            InitializeComponent();
            lblVencimiento.Text = "Vencimiento de la licencia: " + fechaVencimiento;
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
