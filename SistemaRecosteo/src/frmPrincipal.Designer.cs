namespace SistemaRecosteo
{
    partial class frmPrincipal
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrincipal));
            this.bunifuDragControl1 = new Bunifu.Framework.UI.BunifuDragControl(this.components);
            this.plBody1 = new System.Windows.Forms.Panel();
            this.plFooter = new System.Windows.Forms.Panel();
            this.lblSistema = new MetroFramework.Controls.MetroLabel();
            this.plBarra = new System.Windows.Forms.Panel();
            this.plBody2 = new System.Windows.Forms.Panel();
            this.plEmpresa = new System.Windows.Forms.Panel();
            this.pbLogoTALTETEC = new System.Windows.Forms.PictureBox();
            this.btnCerrar = new MetroFramework.Controls.MetroButton();
            this.btnMinimizar = new MetroFramework.Controls.MetroButton();
            this.btnAcercaDe = new System.Windows.Forms.Button();
            this.btnConfiguracion = new System.Windows.Forms.Button();
            this.btnRecosteo = new System.Windows.Forms.Button();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pLicInv = new System.Windows.Forms.Panel();
            this.plBody1.SuspendLayout();
            this.plFooter.SuspendLayout();
            this.plBarra.SuspendLayout();
            this.plBody2.SuspendLayout();
            this.plEmpresa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogoTALTETEC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.pLicInv.SuspendLayout();
            this.SuspendLayout();
            // 
            // bunifuDragControl1
            // 
            this.bunifuDragControl1.Fixed = true;
            this.bunifuDragControl1.Horizontal = true;
            this.bunifuDragControl1.Vertical = true;
            // 
            // plBody1
            // 
            this.plBody1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.plBody1.Controls.Add(this.plBody2);
            this.plBody1.Controls.Add(this.plFooter);
            this.plBody1.Location = new System.Drawing.Point(0, 0);
            this.plBody1.Name = "plBody1";
            this.plBody1.Size = new System.Drawing.Size(750, 550);
            this.plBody1.TabIndex = 79;
            // 
            // plFooter
            // 
            this.plFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(97)))), ((int)(((byte)(168)))));
            this.plFooter.Controls.Add(this.lblSistema);
            this.plFooter.Controls.Add(this.btnAcercaDe);
            this.plFooter.Controls.Add(this.btnConfiguracion);
            this.plFooter.Controls.Add(this.btnRecosteo);
            this.plFooter.Controls.Add(this.plBarra);
            this.plFooter.Dock = System.Windows.Forms.DockStyle.Left;
            this.plFooter.Location = new System.Drawing.Point(0, 0);
            this.plFooter.Name = "plFooter";
            this.plFooter.Size = new System.Drawing.Size(200, 548);
            this.plFooter.TabIndex = 196;
            this.plFooter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MoverVentana_MouseDown);
            // 
            // lblSistema
            // 
            this.lblSistema.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblSistema.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lblSistema.ForeColor = System.Drawing.Color.White;
            this.lblSistema.Location = new System.Drawing.Point(0, 498);
            this.lblSistema.Name = "lblSistema";
            this.lblSistema.Size = new System.Drawing.Size(200, 50);
            this.lblSistema.TabIndex = 257;
            this.lblSistema.Text = "SISTEMA_TEXTO";
            this.lblSistema.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSistema.UseCustomBackColor = true;
            this.lblSistema.UseCustomForeColor = true;
            // 
            // plBarra
            // 
            this.plBarra.Controls.Add(this.pbLogo);
            this.plBarra.Dock = System.Windows.Forms.DockStyle.Top;
            this.plBarra.Location = new System.Drawing.Point(0, 0);
            this.plBarra.Name = "plBarra";
            this.plBarra.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.plBarra.Size = new System.Drawing.Size(200, 100);
            this.plBarra.TabIndex = 190;
            // 
            // plBody2
            // 
            this.plBody2.Controls.Add(this.pbLogoTALTETEC);
            this.plBody2.Controls.Add(this.pLicInv);
            this.plBody2.Controls.Add(this.plEmpresa);
            this.plBody2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plBody2.Location = new System.Drawing.Point(200, 0);
            this.plBody2.Name = "plBody2";
            this.plBody2.Size = new System.Drawing.Size(548, 548);
            this.plBody2.TabIndex = 197;
            // 
            // plEmpresa
            // 
            this.plEmpresa.Controls.Add(this.btnCerrar);
            this.plEmpresa.Controls.Add(this.btnMinimizar);
            this.plEmpresa.Dock = System.Windows.Forms.DockStyle.Top;
            this.plEmpresa.Location = new System.Drawing.Point(0, 0);
            this.plEmpresa.Name = "plEmpresa";
            this.plEmpresa.Padding = new System.Windows.Forms.Padding(10);
            this.plEmpresa.Size = new System.Drawing.Size(548, 45);
            this.plEmpresa.TabIndex = 80;
            this.plEmpresa.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MoverVentana_MouseDown);
            // 
            // pbLogoTALTETEC
            // 
            this.pbLogoTALTETEC.BackgroundImage = global::SistemaRecosteo.Properties.Resources.logoTALTETEC;
            this.pbLogoTALTETEC.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbLogoTALTETEC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbLogoTALTETEC.Location = new System.Drawing.Point(0, 45);
            this.pbLogoTALTETEC.Name = "pbLogoTALTETEC";
            this.pbLogoTALTETEC.Size = new System.Drawing.Size(548, 478);
            this.pbLogoTALTETEC.TabIndex = 79;
            this.pbLogoTALTETEC.TabStop = false;
            this.pbLogoTALTETEC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MoverVentana_MouseDown);
            // 
            // btnCerrar
            // 
            this.btnCerrar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(97)))), ((int)(((byte)(168)))));
            this.btnCerrar.BackgroundImage = global::SistemaRecosteo.Properties.Resources.cerrar;
            this.btnCerrar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnCerrar.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCerrar.ForeColor = System.Drawing.Color.White;
            this.btnCerrar.Location = new System.Drawing.Point(513, 10);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(25, 25);
            this.btnCerrar.TabIndex = 195;
            this.btnCerrar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCerrar.UseCustomBackColor = true;
            this.btnCerrar.UseCustomForeColor = true;
            this.btnCerrar.UseSelectable = true;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // btnMinimizar
            // 
            this.btnMinimizar.BackColor = System.Drawing.Color.Gray;
            this.btnMinimizar.BackgroundImage = global::SistemaRecosteo.Properties.Resources.minimizar;
            this.btnMinimizar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnMinimizar.ForeColor = System.Drawing.Color.White;
            this.btnMinimizar.Location = new System.Drawing.Point(484, 10);
            this.btnMinimizar.Name = "btnMinimizar";
            this.btnMinimizar.Size = new System.Drawing.Size(25, 25);
            this.btnMinimizar.TabIndex = 196;
            this.btnMinimizar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnMinimizar.UseCustomBackColor = true;
            this.btnMinimizar.UseCustomForeColor = true;
            this.btnMinimizar.UseSelectable = true;
            this.btnMinimizar.Click += new System.EventHandler(this.btnMinimizar_Click);
            // 
            // btnAcercaDe
            // 
            this.btnAcercaDe.AccessibleRole = System.Windows.Forms.AccessibleRole.SplitButton;
            this.btnAcercaDe.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(96)))), ((int)(((byte)(168)))));
            this.btnAcercaDe.BackgroundImage = global::SistemaRecosteo.Properties.Resources.acercadeLogo;
            this.btnAcercaDe.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnAcercaDe.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAcercaDe.FlatAppearance.BorderSize = 0;
            this.btnAcercaDe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAcercaDe.Font = new System.Drawing.Font("FUENTE_MENU", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAcercaDe.ForeColor = System.Drawing.Color.White;
            this.btnAcercaDe.Location = new System.Drawing.Point(0, 170);
            this.btnAcercaDe.Name = "btnAcercaDe";
            this.btnAcercaDe.Size = new System.Drawing.Size(200, 35);
            this.btnAcercaDe.TabIndex = 199;
            this.btnAcercaDe.Text = "ACERCA_DE_TEXTO";
            this.btnAcercaDe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAcercaDe.UseVisualStyleBackColor = false;
            this.btnAcercaDe.Click += new System.EventHandler(this.btnAcercaDe_Click);
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(96)))), ((int)(((byte)(168)))));
            this.btnConfiguracion.BackgroundImage = global::SistemaRecosteo.Properties.Resources.configlogo;
            this.btnConfiguracion.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnConfiguracion.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnConfiguracion.FlatAppearance.BorderSize = 0;
            this.btnConfiguracion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfiguracion.Font = new System.Drawing.Font("FUENTE_MENU", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfiguracion.ForeColor = System.Drawing.Color.White;
            this.btnConfiguracion.Location = new System.Drawing.Point(0, 135);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(200, 35);
            this.btnConfiguracion.TabIndex = 197;
            this.btnConfiguracion.Text = "CONFIGURACION_TEXTO";
            this.btnConfiguracion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConfiguracion.UseVisualStyleBackColor = false;
            this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
            // 
            // btnRecosteo
            // 
            this.btnRecosteo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(96)))), ((int)(((byte)(168)))));
            this.btnRecosteo.BackgroundImage = global::SistemaRecosteo.Properties.Resources.calcularI;
            this.btnRecosteo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnRecosteo.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnRecosteo.FlatAppearance.BorderSize = 0;
            this.btnRecosteo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecosteo.Font = new System.Drawing.Font("FUENTE_MENU", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRecosteo.ForeColor = System.Drawing.Color.White;
            this.btnRecosteo.Location = new System.Drawing.Point(0, 100);
            this.btnRecosteo.Name = "btnRecosteo";
            this.btnRecosteo.Size = new System.Drawing.Size(200, 35);
            this.btnRecosteo.TabIndex = 240;
            this.btnRecosteo.Text = "RECOSTEO_TEXTO";
            this.btnRecosteo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRecosteo.UseVisualStyleBackColor = false;
            this.btnRecosteo.Click += new System.EventHandler(this.btnRecosteo_Click);
            // 
            // pbLogo
            // 
            this.pbLogo.BackgroundImage = global::SistemaRecosteo.Properties.Resources.logoazulblanco;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbLogo.Location = new System.Drawing.Point(0, 10);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(200, 90);
            this.pbLogo.TabIndex = 190;
            this.pbLogo.TabStop = false;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Font = new System.Drawing.Font("FUENTE_MENU", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(540, 25);
            this.label1.TabIndex = 77;
            this.label1.Text = "LICENCIA_INVALIDA_TEXTO";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pLicInv
            // 
            this.pLicInv.BackColor = System.Drawing.Color.Red;
            this.pLicInv.Controls.Add(this.label1);
            this.pLicInv.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pLicInv.Location = new System.Drawing.Point(0, 523);
            this.pLicInv.Name = "pLicInv";
            this.pLicInv.Size = new System.Drawing.Size(548, 25);
            this.pLicInv.TabIndex = 76;
            this.pLicInv.Visible = false;
            // 
            // frmPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 550);
            this.Controls.Add(this.plBody1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(750, 550);
            this.MinimumSize = new System.Drawing.Size(750, 550);
            this.Name = "frmPrincipal";
            this.Padding = new System.Windows.Forms.Padding(0, 60, 0, 0);
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.Text = "TITULO_VENTANA";
            this.Load += new System.EventHandler(this.frmPrincipal_Load);
            this.plBody1.ResumeLayout(false);
            this.plFooter.ResumeLayout(false);
            this.plBarra.ResumeLayout(false);
            this.plBody2.ResumeLayout(false);
            this.plEmpresa.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogoTALTETEC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.pLicInv.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Bunifu.Framework.UI.BunifuDragControl bunifuDragControl1;
        private System.Windows.Forms.Panel plBody1;
        private System.Windows.Forms.Panel plFooter;
        private MetroFramework.Controls.MetroLabel lblSistema;
        private System.Windows.Forms.Button btnAcercaDe;
        private System.Windows.Forms.Button btnConfiguracion;
        private System.Windows.Forms.Button btnRecosteo;
        private System.Windows.Forms.Panel plBarra;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.Panel plBody2;
        private System.Windows.Forms.Panel plEmpresa;
        private MetroFramework.Controls.MetroButton btnCerrar;
        private MetroFramework.Controls.MetroButton btnMinimizar;
        private System.Windows.Forms.PictureBox pbLogoTALTETEC;
        public System.Windows.Forms.Panel pLicInv;
        private System.Windows.Forms.Label label1;
    }
}
