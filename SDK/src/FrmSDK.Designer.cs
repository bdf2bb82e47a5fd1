namespace SDK
{
    partial class FrmSDK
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSDK));
            this.lbEt1 = new System.Windows.Forms.Label();
            this.ProgressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnRecosteo = new System.Windows.Forms.Button();
            this.lbPercent = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbEt1
            // 
            this.lbEt1.AutoSize = true;
            this.lbEt1.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbEt1.Location = new System.Drawing.Point(12, 9);
            this.lbEt1.Name = "lbEt1";
            this.lbEt1.Size = new System.Drawing.Size(104, 16);
            this.lbEt1.TabIndex = 106;
            this.lbEt1.Text = "Procesando";
            // 
            // ProgressBar1
            // 
            this.ProgressBar1.Location = new System.Drawing.Point(12, 30);
            this.ProgressBar1.Name = "ProgressBar1";
            this.ProgressBar1.Size = new System.Drawing.Size(215, 30);
            this.ProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.ProgressBar1.TabIndex = 105;
            // 
            // btnRecosteo
            // 
            this.btnRecosteo.BackColor = System.Drawing.Color.White;
            this.btnRecosteo.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(119)))), ((int)(((byte)(215)))));
            this.btnRecosteo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecosteo.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRecosteo.ForeColor = System.Drawing.Color.Black;
            this.btnRecosteo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRecosteo.Location = new System.Drawing.Point(12, 66);
            this.btnRecosteo.Name = "btnRecosteo";
            this.btnRecosteo.Size = new System.Drawing.Size(215, 31);
            this.btnRecosteo.TabIndex = 104;
            this.btnRecosteo.Text = "Detener";
            this.btnRecosteo.UseVisualStyleBackColor = false;
            this.btnRecosteo.Click += new System.EventHandler(this.btnRecosteo_Click);
            // 
            // lbPercent
            // 
            this.lbPercent.BackColor = System.Drawing.Color.Transparent;
            this.lbPercent.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPercent.Location = new System.Drawing.Point(122, 7);
            this.lbPercent.Name = "lbPercent";
            this.lbPercent.Size = new System.Drawing.Size(105, 20);
            this.lbPercent.TabIndex = 107;
            this.lbPercent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmSDK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(241, 108);
            this.ControlBox = false;
            this.Controls.Add(this.lbPercent);
            this.Controls.Add(this.lbEt1);
            this.Controls.Add(this.ProgressBar1);
            this.Controls.Add(this.btnRecosteo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmSDK";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmSDK_Load);
            this.Shown += new System.EventHandler(this.FrmSDK_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbEt1;
        private System.Windows.Forms.ProgressBar ProgressBar1;
        private System.Windows.Forms.Button btnRecosteo;
        private System.Windows.Forms.Label lbPercent;
    }
}
