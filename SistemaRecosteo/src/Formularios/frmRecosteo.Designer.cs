namespace SistemaRecosteo.Formularios
{
    partial class frmRecosteo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblClasificacion1 = new System.Windows.Forms.Label();
            this.cbClasificacion1 = new System.Windows.Forms.ComboBox();
            this.lblClasificacion2 = new System.Windows.Forms.Label();
            this.cbClasificacion2 = new System.Windows.Forms.ComboBox();
            this.lblClasificacion3 = new System.Windows.Forms.Label();
            this.cbClasificacion3 = new System.Windows.Forms.ComboBox();
            this.lblClasificacion4 = new System.Windows.Forms.Label();
            this.cbClasificacion4 = new System.Windows.Forms.ComboBox();
            this.lblClasificacion5 = new System.Windows.Forms.Label();
            this.cbClasificacion5 = new System.Windows.Forms.ComboBox();
            this.lblClasificacion6 = new System.Windows.Forms.Label();
            this.cbClasificacion6 = new System.Windows.Forms.ComboBox();
            this.lblEjercicio = new System.Windows.Forms.Label();
            this.cbEjercicio = new System.Windows.Forms.ComboBox();
            this.lblPeriodo = new System.Windows.Forms.Label();
            this.cbPeriodo = new System.Windows.Forms.ComboBox();
            this.lblProductoInicial = new System.Windows.Forms.Label();
            this.txtProductoInicial = new System.Windows.Forms.TextBox();
            this.lblProductoFinal = new System.Windows.Forms.Label();
            this.txtProductoFinal = new System.Windows.Forms.TextBox();
            this.lblBitacora = new System.Windows.Forms.Label();
            this.txtBitacora = new System.Windows.Forms.TextBox();
            this.chkHora = new System.Windows.Forms.CheckBox();
            this.dtpHora = new System.Windows.Forms.DateTimePicker();
            this.chkFechas = new System.Windows.Forms.CheckBox();
            this.dtpFechaInicial = new System.Windows.Forms.DateTimePicker();
            this.lblAl = new System.Windows.Forms.Label();
            this.dtpFechaFinal = new System.Windows.Forms.DateTimePicker();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.btnProcesar = new System.Windows.Forms.Button();
            this.dgvProductos = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductos)).BeginInit();
            this.SuspendLayout();
            // 
            // lblClasificacion1
            // 
            this.lblClasificacion1.Location = new System.Drawing.Point(20, 70);
            this.lblClasificacion1.Name = "lblClasificacion1";
            this.lblClasificacion1.Size = new System.Drawing.Size(110, 20);
            this.lblClasificacion1.TabIndex = 0;
            this.lblClasificacion1.Text = "Clasificación 1";
            // 
            // cbClasificacion1
            // 
            this.cbClasificacion1.Location = new System.Drawing.Point(130, 70);
            this.cbClasificacion1.Name = "cbClasificacion1";
            this.cbClasificacion1.Size = new System.Drawing.Size(180, 21);
            this.cbClasificacion1.TabIndex = 1;
            this.cbClasificacion1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblClasificacion2
            // 
            this.lblClasificacion2.Location = new System.Drawing.Point(20, 98);
            this.lblClasificacion2.Name = "lblClasificacion2";
            this.lblClasificacion2.Size = new System.Drawing.Size(110, 20);
            this.lblClasificacion2.TabIndex = 2;
            this.lblClasificacion2.Text = "Clasificación 2";
            // 
            // cbClasificacion2
            // 
            this.cbClasificacion2.Location = new System.Drawing.Point(130, 98);
            this.cbClasificacion2.Name = "cbClasificacion2";
            this.cbClasificacion2.Size = new System.Drawing.Size(180, 21);
            this.cbClasificacion2.TabIndex = 3;
            this.cbClasificacion2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblClasificacion3
            // 
            this.lblClasificacion3.Location = new System.Drawing.Point(20, 126);
            this.lblClasificacion3.Name = "lblClasificacion3";
            this.lblClasificacion3.Size = new System.Drawing.Size(110, 20);
            this.lblClasificacion3.TabIndex = 4;
            this.lblClasificacion3.Text = "Clasificación 3";
            // 
            // cbClasificacion3
            // 
            this.cbClasificacion3.Location = new System.Drawing.Point(130, 126);
            this.cbClasificacion3.Name = "cbClasificacion3";
            this.cbClasificacion3.Size = new System.Drawing.Size(180, 21);
            this.cbClasificacion3.TabIndex = 5;
            this.cbClasificacion3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblClasificacion4
            // 
            this.lblClasificacion4.Location = new System.Drawing.Point(20, 154);
            this.lblClasificacion4.Name = "lblClasificacion4";
            this.lblClasificacion4.Size = new System.Drawing.Size(110, 20);
            this.lblClasificacion4.TabIndex = 6;
            this.lblClasificacion4.Text = "Clasificación 4";
            // 
            // cbClasificacion4
            // 
            this.cbClasificacion4.Location = new System.Drawing.Point(130, 154);
            this.cbClasificacion4.Name = "cbClasificacion4";
            this.cbClasificacion4.Size = new System.Drawing.Size(180, 21);
            this.cbClasificacion4.TabIndex = 7;
            this.cbClasificacion4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblClasificacion5
            // 
            this.lblClasificacion5.Location = new System.Drawing.Point(20, 182);
            this.lblClasificacion5.Name = "lblClasificacion5";
            this.lblClasificacion5.Size = new System.Drawing.Size(110, 20);
            this.lblClasificacion5.TabIndex = 8;
            this.lblClasificacion5.Text = "Clasificación 5";
            // 
            // cbClasificacion5
            // 
            this.cbClasificacion5.Location = new System.Drawing.Point(130, 182);
            this.cbClasificacion5.Name = "cbClasificacion5";
            this.cbClasificacion5.Size = new System.Drawing.Size(180, 21);
            this.cbClasificacion5.TabIndex = 9;
            this.cbClasificacion5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblClasificacion6
            // 
            this.lblClasificacion6.Location = new System.Drawing.Point(20, 210);
            this.lblClasificacion6.Name = "lblClasificacion6";
            this.lblClasificacion6.Size = new System.Drawing.Size(110, 20);
            this.lblClasificacion6.TabIndex = 10;
            this.lblClasificacion6.Text = "Clasificación 6";
            // 
            // cbClasificacion6
            // 
            this.cbClasificacion6.Location = new System.Drawing.Point(130, 210);
            this.cbClasificacion6.Name = "cbClasificacion6";
            this.cbClasificacion6.Size = new System.Drawing.Size(180, 21);
            this.cbClasificacion6.TabIndex = 11;
            this.cbClasificacion6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblEjercicio
            // 
            this.lblEjercicio.Location = new System.Drawing.Point(340, 70);
            this.lblEjercicio.Name = "lblEjercicio";
            this.lblEjercicio.Size = new System.Drawing.Size(110, 20);
            this.lblEjercicio.TabIndex = 12;
            this.lblEjercicio.Text = "Ejercicio";
            // 
            // cbEjercicio
            // 
            this.cbEjercicio.Location = new System.Drawing.Point(450, 70);
            this.cbEjercicio.Name = "cbEjercicio";
            this.cbEjercicio.Size = new System.Drawing.Size(120, 21);
            this.cbEjercicio.TabIndex = 13;
            this.cbEjercicio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEjercicio.SelectedIndexChanged += new System.EventHandler(this.cbEjercicio_SelectedIndexChanged);
            // 
            // lblPeriodo
            // 
            this.lblPeriodo.Location = new System.Drawing.Point(340, 98);
            this.lblPeriodo.Name = "lblPeriodo";
            this.lblPeriodo.Size = new System.Drawing.Size(110, 20);
            this.lblPeriodo.TabIndex = 14;
            this.lblPeriodo.Text = "Periodo";
            // 
            // cbPeriodo
            // 
            this.cbPeriodo.Location = new System.Drawing.Point(450, 98);
            this.cbPeriodo.Name = "cbPeriodo";
            this.cbPeriodo.Size = new System.Drawing.Size(120, 21);
            this.cbPeriodo.TabIndex = 15;
            this.cbPeriodo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblProductoInicial
            // 
            this.lblProductoInicial.Location = new System.Drawing.Point(340, 126);
            this.lblProductoInicial.Name = "lblProductoInicial";
            this.lblProductoInicial.Size = new System.Drawing.Size(110, 20);
            this.lblProductoInicial.TabIndex = 16;
            this.lblProductoInicial.Text = "Producto inicial";
            // 
            // txtProductoInicial
            // 
            this.txtProductoInicial.Location = new System.Drawing.Point(450, 126);
            this.txtProductoInicial.Name = "txtProductoInicial";
            this.txtProductoInicial.Size = new System.Drawing.Size(120, 20);
            this.txtProductoInicial.TabIndex = 17;
            // 
            // lblProductoFinal
            // 
            this.lblProductoFinal.Location = new System.Drawing.Point(340, 154);
            this.lblProductoFinal.Name = "lblProductoFinal";
            this.lblProductoFinal.Size = new System.Drawing.Size(110, 20);
            this.lblProductoFinal.TabIndex = 18;
            this.lblProductoFinal.Text = "Producto final";
            // 
            // txtProductoFinal
            // 
            this.txtProductoFinal.Location = new System.Drawing.Point(450, 154);
            this.txtProductoFinal.Name = "txtProductoFinal";
            this.txtProductoFinal.Size = new System.Drawing.Size(120, 20);
            this.txtProductoFinal.TabIndex = 19;
            // 
            // lblBitacora
            // 
            this.lblBitacora.Location = new System.Drawing.Point(340, 182);
            this.lblBitacora.Name = "lblBitacora";
            this.lblBitacora.Size = new System.Drawing.Size(110, 20);
            this.lblBitacora.TabIndex = 20;
            this.lblBitacora.Text = "Bitácora";
            // 
            // txtBitacora
            // 
            this.txtBitacora.Location = new System.Drawing.Point(450, 182);
            this.txtBitacora.Name = "txtBitacora";
            this.txtBitacora.Size = new System.Drawing.Size(120, 20);
            this.txtBitacora.TabIndex = 21;
            // 
            // chkHora
            // 
            this.chkHora.Location = new System.Drawing.Point(340, 210);
            this.chkHora.Name = "chkHora";
            this.chkHora.Size = new System.Drawing.Size(110, 20);
            this.chkHora.TabIndex = 22;
            this.chkHora.Text = "Detener a las";
            // 
            // dtpHora
            // 
            this.dtpHora.Location = new System.Drawing.Point(450, 210);
            this.dtpHora.Name = "dtpHora";
            this.dtpHora.Size = new System.Drawing.Size(120, 20);
            this.dtpHora.TabIndex = 23;
            this.dtpHora.CustomFormat = "HH:mm";
            this.dtpHora.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpHora.ShowUpDown = true;
            // 
            // chkFechas
            // 
            this.chkFechas.Location = new System.Drawing.Point(20, 245);
            this.chkFechas.Name = "chkFechas";
            this.chkFechas.Size = new System.Drawing.Size(110, 20);
            this.chkFechas.TabIndex = 24;
            this.chkFechas.Text = "Movimientos del";
            // 
            // dtpFechaInicial
            // 
            this.dtpFechaInicial.Location = new System.Drawing.Point(130, 245);
            this.dtpFechaInicial.Name = "dtpFechaInicial";
            this.dtpFechaInicial.Size = new System.Drawing.Size(110, 20);
            this.dtpFechaInicial.TabIndex = 25;
            this.dtpFechaInicial.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // lblAl
            // 
            this.lblAl.Location = new System.Drawing.Point(250, 245);
            this.lblAl.Name = "lblAl";
            this.lblAl.Size = new System.Drawing.Size(25, 20);
            this.lblAl.TabIndex = 26;
            this.lblAl.Text = "al";
            // 
            // dtpFechaFinal
            // 
            this.dtpFechaFinal.Location = new System.Drawing.Point(280, 245);
            this.dtpFechaFinal.Name = "dtpFechaFinal";
            this.dtpFechaFinal.Size = new System.Drawing.Size(110, 20);
            this.dtpFechaFinal.TabIndex = 27;
            this.dtpFechaFinal.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // btnBuscar
            // 
            this.btnBuscar.Location = new System.Drawing.Point(400, 242);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(80, 26);
            this.btnBuscar.TabIndex = 28;
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // btnProcesar
            // 
            this.btnProcesar.Location = new System.Drawing.Point(490, 242);
            this.btnProcesar.Name = "btnProcesar";
            this.btnProcesar.Size = new System.Drawing.Size(80, 26);
            this.btnProcesar.TabIndex = 29;
            this.btnProcesar.Text = "Procesar";
            this.btnProcesar.Click += new System.EventHandler(this.btnProcesar_Click);
            // 
            // dgvProductos
            // 
            this.dgvProductos.Location = new System.Drawing.Point(20, 280);
            this.dgvProductos.Name = "dgvProductos";
            this.dgvProductos.Size = new System.Drawing.Size(550, 200);
            this.dgvProductos.TabIndex = 30;
            this.dgvProductos.AllowUserToAddRows = false;
            this.dgvProductos.ReadOnly = true;
            // 
            // frmRecosteo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(590, 500);
            this.Controls.Add(this.lblClasificacion1);
            this.Controls.Add(this.cbClasificacion1);
            this.Controls.Add(this.lblClasificacion2);
            this.Controls.Add(this.cbClasificacion2);
            this.Controls.Add(this.lblClasificacion3);
            this.Controls.Add(this.cbClasificacion3);
            this.Controls.Add(this.lblClasificacion4);
            this.Controls.Add(this.cbClasificacion4);
            this.Controls.Add(this.lblClasificacion5);
            this.Controls.Add(this.cbClasificacion5);
            this.Controls.Add(this.lblClasificacion6);
            this.Controls.Add(this.cbClasificacion6);
            this.Controls.Add(this.lblEjercicio);
            this.Controls.Add(this.cbEjercicio);
            this.Controls.Add(this.lblPeriodo);
            this.Controls.Add(this.cbPeriodo);
            this.Controls.Add(this.lblProductoInicial);
            this.Controls.Add(this.txtProductoInicial);
            this.Controls.Add(this.lblProductoFinal);
            this.Controls.Add(this.txtProductoFinal);
            this.Controls.Add(this.lblBitacora);
            this.Controls.Add(this.txtBitacora);
            this.Controls.Add(this.chkHora);
            this.Controls.Add(this.dtpHora);
            this.Controls.Add(this.chkFechas);
            this.Controls.Add(this.dtpFechaInicial);
            this.Controls.Add(this.lblAl);
            this.Controls.Add(this.dtpFechaFinal);
            this.Controls.Add(this.btnBuscar);
            this.Controls.Add(this.btnProcesar);
            this.Controls.Add(this.dgvProductos);
            this.Name = "frmRecosteo";
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Recosteo";
            this.Load += new System.EventHandler(this.frmRecosteo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProductos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblClasificacion1;
        private System.Windows.Forms.ComboBox cbClasificacion1;
        private System.Windows.Forms.Label lblClasificacion2;
        private System.Windows.Forms.ComboBox cbClasificacion2;
        private System.Windows.Forms.Label lblClasificacion3;
        private System.Windows.Forms.ComboBox cbClasificacion3;
        private System.Windows.Forms.Label lblClasificacion4;
        private System.Windows.Forms.ComboBox cbClasificacion4;
        private System.Windows.Forms.Label lblClasificacion5;
        private System.Windows.Forms.ComboBox cbClasificacion5;
        private System.Windows.Forms.Label lblClasificacion6;
        private System.Windows.Forms.ComboBox cbClasificacion6;
        private System.Windows.Forms.Label lblEjercicio;
        private System.Windows.Forms.ComboBox cbEjercicio;
        private System.Windows.Forms.Label lblPeriodo;
        private System.Windows.Forms.ComboBox cbPeriodo;
        private System.Windows.Forms.Label lblProductoInicial;
        private System.Windows.Forms.TextBox txtProductoInicial;
        private System.Windows.Forms.Label lblProductoFinal;
        private System.Windows.Forms.TextBox txtProductoFinal;
        private System.Windows.Forms.Label lblBitacora;
        private System.Windows.Forms.TextBox txtBitacora;
        private System.Windows.Forms.CheckBox chkHora;
        private System.Windows.Forms.DateTimePicker dtpHora;
        private System.Windows.Forms.CheckBox chkFechas;
        private System.Windows.Forms.DateTimePicker dtpFechaInicial;
        private System.Windows.Forms.Label lblAl;
        private System.Windows.Forms.DateTimePicker dtpFechaFinal;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.Button btnProcesar;
        private System.Windows.Forms.DataGridView dgvProductos;
    }
}
