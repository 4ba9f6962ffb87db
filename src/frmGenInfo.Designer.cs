namespace AVM2_PC_EUI_Testplan_Converter
{
    partial class frmGenInfo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGenInfo));
            this.gBxGenInfo = new System.Windows.Forms.GroupBox();
            this.radioBDegF = new System.Windows.Forms.RadioButton();
            this.radioBDegC = new System.Windows.Forms.RadioButton();
            this.lblFile = new System.Windows.Forms.Label();
            this.txtTmpDmd = new System.Windows.Forms.TextBox();
            this.txtTstCmt = new System.Windows.Forms.TextBox();
            this.txtInjTyp = new System.Windows.Forms.TextBox();
            this.txtMfr = new System.Windows.Forms.TextBox();
            this.lblTmpDmd = new System.Windows.Forms.Label();
            this.lblTstCmt = new System.Windows.Forms.Label();
            this.lblInjTyp = new System.Windows.Forms.Label();
            this.lblMfr = new System.Windows.Forms.Label();
            this.buttonF1 = new System.Windows.Forms.Button();
            this.buttonF12 = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.gBxGenInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gBxGenInfo
            // 
            this.gBxGenInfo.Controls.Add(this.radioBDegF);
            this.gBxGenInfo.Controls.Add(this.radioBDegC);
            this.gBxGenInfo.Controls.Add(this.lblFile);
            this.gBxGenInfo.Controls.Add(this.txtTmpDmd);
            this.gBxGenInfo.Controls.Add(this.txtTstCmt);
            this.gBxGenInfo.Controls.Add(this.txtInjTyp);
            this.gBxGenInfo.Controls.Add(this.txtMfr);
            this.gBxGenInfo.Controls.Add(this.lblTmpDmd);
            this.gBxGenInfo.Controls.Add(this.lblTstCmt);
            this.gBxGenInfo.Controls.Add(this.lblInjTyp);
            this.gBxGenInfo.Controls.Add(this.lblMfr);
            this.gBxGenInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gBxGenInfo.Location = new System.Drawing.Point(3, 71);
            this.gBxGenInfo.Name = "gBxGenInfo";
            this.gBxGenInfo.Size = new System.Drawing.Size(354, 210);
            this.gBxGenInfo.TabIndex = 0;
            this.gBxGenInfo.TabStop = false;
            this.gBxGenInfo.Text = "Edit General Information";
            // 
            // radioBDegF
            // 
            this.radioBDegF.AutoSize = true;
            this.radioBDegF.Location = new System.Drawing.Point(308, 181);
            this.radioBDegF.Name = "radioBDegF";
            this.radioBDegF.Size = new System.Drawing.Size(37, 17);
            this.radioBDegF.TabIndex = 14;
            this.radioBDegF.TabStop = true;
            this.radioBDegF.Text = "°F";
            this.radioBDegF.UseVisualStyleBackColor = true;
            this.radioBDegF.CheckedChanged += new System.EventHandler(this.radioBDegF_CheckedChanged);
            // 
            // radioBDegC
            // 
            this.radioBDegC.AutoSize = true;
            this.radioBDegC.Location = new System.Drawing.Point(250, 181);
            this.radioBDegC.Name = "radioBDegC";
            this.radioBDegC.Size = new System.Drawing.Size(38, 17);
            this.radioBDegC.TabIndex = 13;
            this.radioBDegC.TabStop = true;
            this.radioBDegC.Text = "°C";
            this.radioBDegC.UseVisualStyleBackColor = true;
            this.radioBDegC.CheckedChanged += new System.EventHandler(this.radioBDegC_CheckedChanged);
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFile.Location = new System.Drawing.Point(6, 29);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(185, 20);
            this.lblFile.TabIndex = 12;
            this.lblFile.Text = "No Testplan File Loaded ";
            // 
            // txtTmpDmd
            // 
            this.txtTmpDmd.Location = new System.Drawing.Point(155, 181);
            this.txtTmpDmd.Name = "txtTmpDmd";
            this.txtTmpDmd.Size = new System.Drawing.Size(71, 20);
            this.txtTmpDmd.TabIndex = 11;
            // 
            // txtTstCmt
            // 
            this.txtTstCmt.Location = new System.Drawing.Point(155, 117);
            this.txtTstCmt.Multiline = true;
            this.txtTstCmt.Name = "txtTstCmt";
            this.txtTstCmt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTstCmt.Size = new System.Drawing.Size(190, 60);
            this.txtTstCmt.TabIndex = 10;
            // 
            // txtInjTyp
            // 
            this.txtInjTyp.Location = new System.Drawing.Point(155, 93);
            this.txtInjTyp.Name = "txtInjTyp";
            this.txtInjTyp.Size = new System.Drawing.Size(190, 20);
            this.txtInjTyp.TabIndex = 9;
            // 
            // txtMfr
            // 
            this.txtMfr.Location = new System.Drawing.Point(155, 69);
            this.txtMfr.Name = "txtMfr";
            this.txtMfr.Size = new System.Drawing.Size(190, 20);
            this.txtMfr.TabIndex = 8;
            // 
            // lblTmpDmd
            // 
            this.lblTmpDmd.AutoSize = true;
            this.lblTmpDmd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTmpDmd.Location = new System.Drawing.Point(6, 181);
            this.lblTmpDmd.Name = "lblTmpDmd";
            this.lblTmpDmd.Size = new System.Drawing.Size(118, 20);
            this.lblTmpDmd.TabIndex = 7;
            this.lblTmpDmd.Text = "Temp Demand:";
            // 
            // lblTstCmt
            // 
            this.lblTstCmt.AutoSize = true;
            this.lblTstCmt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTstCmt.Location = new System.Drawing.Point(6, 117);
            this.lblTstCmt.Name = "lblTstCmt";
            this.lblTstCmt.Size = new System.Drawing.Size(117, 20);
            this.lblTstCmt.TabIndex = 6;
            this.lblTstCmt.Text = "Test Comment:";
            // 
            // lblInjTyp
            // 
            this.lblInjTyp.AutoSize = true;
            this.lblInjTyp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInjTyp.Location = new System.Drawing.Point(6, 93);
            this.lblInjTyp.Name = "lblInjTyp";
            this.lblInjTyp.Size = new System.Drawing.Size(104, 20);
            this.lblInjTyp.TabIndex = 5;
            this.lblInjTyp.Text = "Injector Type:";
            // 
            // lblMfr
            // 
            this.lblMfr.AutoSize = true;
            this.lblMfr.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMfr.Location = new System.Drawing.Point(6, 69);
            this.lblMfr.Name = "lblMfr";
            this.lblMfr.Size = new System.Drawing.Size(108, 20);
            this.lblMfr.TabIndex = 4;
            this.lblMfr.Text = "Manufacturer:";
            // 
            // buttonF1
            // 
            this.buttonF1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.buttonF1.Location = new System.Drawing.Point(0, 326);
            this.buttonF1.Name = "buttonF1";
            this.buttonF1.Size = new System.Drawing.Size(90, 79);
            this.buttonF1.TabIndex = 1;
            this.buttonF1.Text = "F1\r\n\r\nSave and continue";
            this.buttonF1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonF1.UseVisualStyleBackColor = false;
            this.buttonF1.Click += new System.EventHandler(this.buttonF1_Click);
            // 
            // buttonF12
            // 
            this.buttonF12.BackColor = System.Drawing.Color.LightSteelBlue;
            this.buttonF12.Location = new System.Drawing.Point(270, 326);
            this.buttonF12.Name = "buttonF12";
            this.buttonF12.Size = new System.Drawing.Size(90, 79);
            this.buttonF12.TabIndex = 2;
            this.buttonF12.Text = "F12\n\nCancel";
            this.buttonF12.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonF12.UseVisualStyleBackColor = false;
            this.buttonF12.Click += new System.EventHandler(this.buttonF12_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::AVM2_PC_EUI_Testplan_Converter.Properties.Resources.torvomex_logo_180x66;
            this.pictureBox1.Location = new System.Drawing.Point(168, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(180, 61);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersion.Location = new System.Drawing.Point(6, 9);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(71, 20);
            this.lblVersion.TabIndex = 7;
            this.lblVersion.Text = "Version: ";
            // 
            // frmGenInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(191)))), ((int)(((byte)(195)))));
            this.ClientSize = new System.Drawing.Size(360, 406);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonF12);
            this.Controls.Add(this.buttonF1);
            this.Controls.Add(this.gBxGenInfo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(368, 440);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(368, 440);
            this.Name = "frmGenInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmGenInfo";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmGenInfo_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGenInfo_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmGenInfo_KeyDown);
            this.gBxGenInfo.ResumeLayout(false);
            this.gBxGenInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gBxGenInfo;
        private System.Windows.Forms.Label lblTmpDmd;
        private System.Windows.Forms.Label lblTstCmt;
        private System.Windows.Forms.Label lblInjTyp;
        private System.Windows.Forms.Label lblMfr;
        private System.Windows.Forms.Button buttonF1;
        private System.Windows.Forms.Button buttonF12;
        private System.Windows.Forms.TextBox txtMfr;
        private System.Windows.Forms.TextBox txtTmpDmd;
        private System.Windows.Forms.TextBox txtTstCmt;
        private System.Windows.Forms.TextBox txtInjTyp;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.RadioButton radioBDegC;
        private System.Windows.Forms.RadioButton radioBDegF;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblVersion;
    }
}
