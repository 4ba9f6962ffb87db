/*
 * Converts a tab-separated injector testplan into an indented XML testplan and, if asked, also
 * converts a companion injector info file, all from a small window driven by function keys.
 * Loading a plan parses it into TPInfo and listTestSteps. refreshGenInfo then derives the output
 * folder and file from the manufacturer and injector type, and sets bGeneralInfo once both are
 * known. The general info editor can supply missing values, and conversion refuses to run until
 * they exist. Ticking the injector checkbox first locates Injector.inf beside the plan; conversion
 * then parses it into InjInfo and writes it next to the new testplan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace AVM2_PC_EUI_Testplan_Converter
{
    /// <summary>
    /// Holds one loaded plan at a time. TPInfo, listTestSteps and bGeneralInfo are replaced on each
    /// load and read later by the conversion, so the load must come before any editing or
    /// converting.
    /// </summary>
    public class frmMain : System.Windows.Forms.Form
    {


        /// <summary>
        /// Accepted header versions, compared as exact text: "1.20" passes, but "1.4" or "1.2 "
        /// with a trailing space make parseTPFile return 1.
        /// </summary>
        private string[] strVersions = new string[] { "1.1", "1.10", "1.2", "1.20", "1.3", "1.30" };
        /// <summary>
        /// Accepted header signatures. The second tab-separated field of the first line must equal
        /// one of these exactly.
        /// </summary>
        private string[] strSignatures = new string[] { "AVM2 EUI Testplan Info File" };


        /* Error codes for parsing TP file
         * "1" : Version and/or Signature not as expected
         */

        private string[] strArrayTimingUnits = new string[] { "", "ms", "°" };
        private string[] strArrayMeteringUnits = new string[] { "", "mm3/st", "cc/50", "cc/100",
            "cc/125", "cc/200", "cc/250", "cc/300", "cc/500", "cc/min", "l/min", "l/h" };
        private string[] strArrayPressureUnits = new string[] { "", "bar", "MPa", "PSI",
            "mmHg", "mbar", "hPa", "kPa", "Kgf/cm2"};
        private string[] strArrayTemperatureUnits = new string[] { "", "°C", "°F" };
        /// <summary>
        /// The position in this list matches the numeric test-type code given to each TestStep, for
        /// example 1.000 Resistance, 6.000 P2 Response, 7.000 Delivery and 8.000 Peak Pressure.
        /// </summary>
        private string[] strArrayTestType = new string[] { "", "Resistance", "Coil test on", "Coil test off",
            "T0", "T1", "P2 Response", "Delivery", "Peak Pressure", "Time Delay", "SPARE", "SPARE"};

        /// <summary>
        /// Fixed boost pressure limits. parseTPFile converts them into the plan's pressure unit
        /// only when the record line's boost flag is "1".
        /// </summary>
        private double boostPressMin = 0.4;
        private double boostPressMax = 0.6;

        /// <summary>
        /// Initial folder of the open dialog. buttonF1_Click replaces it with the folder of each
        /// plan opened, so later dialogs start there.
        /// </summary>
        private string strStartingDirectory = @"C:\AVM2\EUI\Testplans";
        /// <summary>
        /// Replaced on every load. parseTPFile fills it from the file and its path, refreshGenInfo
        /// adds the output locations, and createTestPlanXML writes it out.
        /// </summary>
        private TestPlanInfo TPInfo;
        /// <summary>
        /// Created by checkForInjFile only when an Injector.inf exists beside the plan.
        /// parseInjectorInfo and createInjInfoXML then fill and write this same instance.
        /// </summary>
        private InjectorInfo InjInfo;
        /// <summary>
        /// Gate for conversion. It is cleared at the start of each load and set by refreshGenInfo
        /// once manufacturer and injector type are both non-empty; buttonF3_Click will not convert
        /// while it is false.
        /// </summary>
        private bool bGeneralInfo;

        /// <summary>
        /// Steps in output order: three fixed resistance and coil steps, then the steps built from
        /// each type-2 record.
        /// </summary>
        private List<TestStep> listTestSteps;


        private System.ComponentModel.IContainer components;



        private System.Windows.Forms.Panel fKeyPanel;
        private System.Windows.Forms.Button buttonF12;
        private System.Windows.Forms.Button buttonF3;
        private System.Windows.Forms.Button buttonF2;
        private System.Windows.Forms.Button buttonF1;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblTstCmt;
        private System.Windows.Forms.Label lblInjTyp;
        private System.Windows.Forms.Label lblMfr;
        private System.Windows.Forms.Label lblTmpDmd;
        private System.Windows.Forms.Label lblTmpDmdTxt;
        private System.Windows.Forms.Label lblInjTypTxt;
        private System.Windows.Forms.Label lblMfrTxt;
        private System.Windows.Forms.TextBox lblTstCmtTxt;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.CheckBox checkBoxInjInfo;

        /// <summary>
        /// Disposes the designer's component container before the base form's own cleanup.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.fKeyPanel = new System.Windows.Forms.Panel();
            this.buttonF12 = new System.Windows.Forms.Button();
            this.buttonF3 = new System.Windows.Forms.Button();
            this.buttonF2 = new System.Windows.Forms.Button();
            this.buttonF1 = new System.Windows.Forms.Button();
            this.lblFile = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblTstCmtTxt = new System.Windows.Forms.TextBox();
            this.lblTmpDmdTxt = new System.Windows.Forms.Label();
            this.lblInjTypTxt = new System.Windows.Forms.Label();
            this.lblMfrTxt = new System.Windows.Forms.Label();
            this.lblTmpDmd = new System.Windows.Forms.Label();
            this.lblTstCmt = new System.Windows.Forms.Label();
            this.lblInjTyp = new System.Windows.Forms.Label();
            this.lblMfr = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.checkBoxInjInfo = new System.Windows.Forms.CheckBox();
            this.fKeyPanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // fKeyPanel
            // 
            this.fKeyPanel.Controls.Add(this.buttonF12);
            this.fKeyPanel.Controls.Add(this.buttonF3);
            this.fKeyPanel.Controls.Add(this.buttonF2);
            this.fKeyPanel.Controls.Add(this.buttonF1);
            this.fKeyPanel.Location = new System.Drawing.Point(0, 326);
            this.fKeyPanel.Name = "fKeyPanel";
            this.fKeyPanel.Size = new System.Drawing.Size(360, 79);
            this.fKeyPanel.TabIndex = 0;
            // 
            // buttonF12
            // 
            this.buttonF12.BackColor = System.Drawing.Color.LightSteelBlue;
            this.buttonF12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonF12.Location = new System.Drawing.Point(270, 0);
            this.buttonF12.Name = "buttonF12";
            this.buttonF12.Size = new System.Drawing.Size(90, 79);
            this.buttonF12.TabIndex = 1;
            this.buttonF12.Text = "F12\n\nExit";
            this.buttonF12.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonF12.UseVisualStyleBackColor = false;
            this.buttonF12.Click += new System.EventHandler(this.buttonF12_Click);
            // 
            // buttonF3
            // 
            this.buttonF3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.buttonF3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonF3.Location = new System.Drawing.Point(180, 0);
            this.buttonF3.Name = "buttonF3";
            this.buttonF3.Size = new System.Drawing.Size(90, 79);
            this.buttonF3.TabIndex = 1;
            this.buttonF3.Text = "F3\r\n\r\nConvert files";
            this.buttonF3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonF3.UseVisualStyleBackColor = false;
            this.buttonF3.Click += new System.EventHandler(this.buttonF3_Click);
            // 
            // buttonF2
            // 
            this.buttonF2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.buttonF2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonF2.Location = new System.Drawing.Point(90, 0);
            this.buttonF2.Name = "buttonF2";
            this.buttonF2.Size = new System.Drawing.Size(90, 79);
            this.buttonF2.TabIndex = 1;
            this.buttonF2.Text = "F2\r\n\r\nEdit General Info";
            this.buttonF2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonF2.UseVisualStyleBackColor = false;
            this.buttonF2.Click += new System.EventHandler(this.buttonF2_Click);
            // 
            // buttonF1
            // 
            this.buttonF1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.buttonF1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonF1.Location = new System.Drawing.Point(0, 0);
            this.buttonF1.Name = "buttonF1";
            this.buttonF1.Size = new System.Drawing.Size(90, 79);
            this.buttonF1.TabIndex = 0;
            this.buttonF1.Text = "F1\r\n\r\nLoad TestPlan File";
            this.buttonF1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonF1.UseVisualStyleBackColor = false;
            this.buttonF1.Click += new System.EventHandler(this.buttonF1_Click);
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFile.Location = new System.Drawing.Point(6, 16);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(185, 20);
            this.lblFile.TabIndex = 1;
            this.lblFile.Text = "No Testplan File Loaded ";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblTstCmtTxt);
            this.groupBox1.Controls.Add(this.lblTmpDmdTxt);
            this.groupBox1.Controls.Add(this.lblInjTypTxt);
            this.groupBox1.Controls.Add(this.lblMfrTxt);
            this.groupBox1.Controls.Add(this.lblTmpDmd);
            this.groupBox1.Controls.Add(this.lblTstCmt);
            this.groupBox1.Controls.Add(this.lblInjTyp);
            this.groupBox1.Controls.Add(this.lblMfr);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(0, 110);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(360, 171);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "General Test Info";
            // 
            // lblTstCmtTxt
            // 
            this.lblTstCmtTxt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(191)))), ((int)(((byte)(195)))));
            this.lblTstCmtTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTstCmtTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTstCmtTxt.Location = new System.Drawing.Point(168, 74);
            this.lblTstCmtTxt.Multiline = true;
            this.lblTstCmtTxt.Name = "lblTstCmtTxt";
            this.lblTstCmtTxt.ReadOnly = true;
            this.lblTstCmtTxt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.lblTstCmtTxt.Size = new System.Drawing.Size(180, 60);
            this.lblTstCmtTxt.TabIndex = 8;
            // 
            // lblTmpDmdTxt
            // 
            this.lblTmpDmdTxt.AutoSize = true;
            this.lblTmpDmdTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTmpDmdTxt.Location = new System.Drawing.Point(164, 139);
            this.lblTmpDmdTxt.Name = "lblTmpDmdTxt";
            this.lblTmpDmdTxt.Size = new System.Drawing.Size(0, 20);
            this.lblTmpDmdTxt.TabIndex = 7;
            // 
            // lblInjTypTxt
            // 
            this.lblInjTypTxt.AutoSize = true;
            this.lblInjTypTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInjTypTxt.Location = new System.Drawing.Point(164, 50);
            this.lblInjTypTxt.Name = "lblInjTypTxt";
            this.lblInjTypTxt.Size = new System.Drawing.Size(0, 20);
            this.lblInjTypTxt.TabIndex = 5;
            // 
            // lblMfrTxt
            // 
            this.lblMfrTxt.AutoSize = true;
            this.lblMfrTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMfrTxt.Location = new System.Drawing.Point(164, 26);
            this.lblMfrTxt.Name = "lblMfrTxt";
            this.lblMfrTxt.Size = new System.Drawing.Size(0, 20);
            this.lblMfrTxt.TabIndex = 4;
            // 
            // lblTmpDmd
            // 
            this.lblTmpDmd.AutoSize = true;
            this.lblTmpDmd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTmpDmd.Location = new System.Drawing.Point(6, 139);
            this.lblTmpDmd.Name = "lblTmpDmd";
            this.lblTmpDmd.Size = new System.Drawing.Size(148, 20);
            this.lblTmpDmd.TabIndex = 3;
            this.lblTmpDmd.Text = "Temp Demand (°C):";
            // 
            // lblTstCmt
            // 
            this.lblTstCmt.AutoSize = true;
            this.lblTstCmt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTstCmt.Location = new System.Drawing.Point(6, 74);
            this.lblTstCmt.Name = "lblTstCmt";
            this.lblTstCmt.Size = new System.Drawing.Size(117, 20);
            this.lblTstCmt.TabIndex = 2;
            this.lblTstCmt.Text = "Test Comment:";
            // 
            // lblInjTyp
            // 
            this.lblInjTyp.AutoSize = true;
            this.lblInjTyp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInjTyp.Location = new System.Drawing.Point(6, 50);
            this.lblInjTyp.Name = "lblInjTyp";
            this.lblInjTyp.Size = new System.Drawing.Size(104, 20);
            this.lblInjTyp.TabIndex = 1;
            this.lblInjTyp.Text = "Injector Type:";
            // 
            // lblMfr
            // 
            this.lblMfr.AutoSize = true;
            this.lblMfr.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMfr.Location = new System.Drawing.Point(6, 26);
            this.lblMfr.Name = "lblMfr";
            this.lblMfr.Size = new System.Drawing.Size(108, 20);
            this.lblMfr.TabIndex = 0;
            this.lblMfr.Text = "Manufacturer:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblFile);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(0, 67);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(360, 44);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "TestPlan File Loaded:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::AVM2_PC_EUI_Testplan_Converter.Properties.Resources.torvomex_logo_180x66;
            this.pictureBox1.Location = new System.Drawing.Point(168, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(180, 61);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersion.Location = new System.Drawing.Point(6, 9);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(71, 20);
            this.lblVersion.TabIndex = 6;
            this.lblVersion.Text = "Version: ";
            // 
            // checkBoxInjInfo
            // 
            this.checkBoxInjInfo.AutoSize = true;
            this.checkBoxInjInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxInjInfo.Location = new System.Drawing.Point(10, 296);
            this.checkBoxInjInfo.Name = "checkBoxInjInfo";
            this.checkBoxInjInfo.Size = new System.Drawing.Size(240, 24);
            this.checkBoxInjInfo.TabIndex = 7;
            this.checkBoxInjInfo.Text = "Include Injector Info File? (F4)";
            this.checkBoxInjInfo.UseVisualStyleBackColor = true;
            this.checkBoxInjInfo.CheckedChanged += new System.EventHandler(this.checkBoxInjInfo_CheckedChanged);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(191)))), ((int)(((byte)(195)))));
            this.ClientSize = new System.Drawing.Size(360, 406);
            this.Controls.Add(this.checkBoxInjInfo);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.fKeyPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(368, 440);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(368, 440);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownHandler);
            this.fKeyPanel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public frmMain()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Editing and converting both need a parsed TPInfo, so they stay disabled until a load
            // succeeds.
            buttonF2.Enabled = false;
            buttonF3.Enabled = false;
        }





        /// <summary>
        /// Loads the plan the user picks. A return of 1 from parseTPFile only shows a message and
        /// leaves labels and buttons as they were. A return of 0 updates the panel, enables editing
        /// and conversion, and unticks the injector box. If the path did not yield both
        /// manufacturer and injector type, it opens the general info editor at once.
        /// </summary>
        private void buttonF1_Click(object sender, System.EventArgs e)
        // Loading a testplan file
        {
            Stream TPFile = null;
            OpenFileDialog openTPFile = new OpenFileDialog();

            openTPFile.InitialDirectory = strStartingDirectory;
            openTPFile.Filter = "EUI Testplan Files (*.tpn)|*.tpn";
            openTPFile.FilterIndex = 1;
            openTPFile.RestoreDirectory = false;

            // Set to true if testplan file is within correct directory structure
            // i.e. <Manufacturer>/<Injector Type>
            bGeneralInfo = false;

            // Do the GUI work for loading specific testplan
            if (openTPFile.ShowDialog() == DialogResult.OK)
            {

                // Any exception from opening or parsing lands in the catch below and is reported
                // as a load failure. Examples are a file shorter than four lines, a non-numeric
                // unit code, or a unit code past the end of a lookup table.
                try
                {

                    // Open the selected testplan file
                    if ((TPFile = openTPFile.OpenFile()) != null)
                    {
                        // The stream is disposed once parsing ends. parseTPFile also closes its
                        // StreamReader, which closes this same stream.
                        using (TPFile)
                        {
                            // Parse the file if exists
                            string strTPFilePath = openTPFile.FileName;
                            // Fresh objects for each load, so nothing from the previous plan
                            // carries into parsing.
                            TPInfo = new TestPlanInfo();
                            listTestSteps = new List<TestStep>();
                            // The next open dialog starts in the folder of the plan just chosen.
                            strStartingDirectory = Path.GetDirectoryName(strTPFilePath);
                            int iParseTPFileReturn = parseTPFile(TPFile, strTPFilePath);

                            if (iParseTPFileReturn == 1)
                            {
                                // Not a valid testplan file
                                MessageBox.Show("TestPlan File Not Supported: please ensure you have opened a valid file.\nVersions supported: 1.1, 1.2, 1.3");
                            }

                            if (iParseTPFileReturn == 0)
                            {
                                // Valid testplan file
                                lblFile.Text = "\"" + TPInfo.TPFileLoaded + "\"";

                                // Perform the general panel actions
                                refreshGenInfo();
                                buttonF2.Enabled = true;
                                buttonF3.Enabled = true;
                                checkBoxInjInfo.Enabled = true;
                                checkBoxInjInfo.Checked = false;

                                // bGeneralInfo was cleared before the dialog opened and is set
                                // only by refreshGenInfo just above, so false means the path did
                                // not give both names.
                                if (!bGeneralInfo)
                                // Manufacterer/Injector Type missing: need to fill them in
                                {
                                    MessageBox.Show("Required General Information is missing!\nAfter clicking \"OK\" please complete entries for Manufacturer and Injector Type", "Information Missing", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    // Opens the general info editor exactly as pressing F2 would.
                                    buttonF2.PerformClick();

                                }
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    // Error the typical file access issue
                    MessageBox.Show("Error: Could not load file.  Error Message: " + err.Message, "Loading File...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }




        /// <summary>
        /// Reads the whole plan into memory. Returns 0 on success or 1 when the version or
        /// signature is not accepted; other bad input throws to the caller. The first four lines
        /// are consumed as headers, with the third giving general settings and unit codes. The
        /// remaining lines are scanned for type-2 step records, each producing two steps, or four
        /// when boost calibration is flagged. Results go into TPInfo and listTestSteps, which the
        /// caller must have created.
        /// </summary>
        private int parseTPFile(Stream TPFile, string TPFilePath)
        // Parse the loaded testplan file
        {
            // Always true, so the second step loop below runs whenever boost calibration was
            // loaded.
            bool bVer123 = true;

            // Array to store all lines from testplan file
            List<String> TPFileContents = new List<String>();

            // Read the contents of the file into the list
            StreamReader reader = new StreamReader(TPFile);
            string line;
            // Set when the testplan holds boost pressure calibration
            bool bBoostCalibLoaded = false;

            // Lines are gathered first so the header lines can be removed from the front and the
            // rest iterated.
            while ((line = reader.ReadLine()) != null)
            {
                TPFileContents.Add(line);
            }

            reader.Close();

            char[] delimiters = { '\t' };
            string[] recordChunks;

            // 1st 4 lines of testplan file are structured the same way
            // all contain general testplan info but not in same format

            // 1st line
            // <Version>, <Testplan signature>
            string[] headerChunks = TPFileContents[0].Split(delimiters);
            // Each RemoveAt(0) drops the line just read, so index 0 is always the next unread
            // line. A file of fewer than four lines throws here, before any version check.
            TPFileContents.RemoveAt(0);

            // For now unnecessary but could be used if needed for big variations
            // between testplan versions
            // 2nd line: not used
            TPFileContents[0].Split(delimiters);
            TPFileContents.RemoveAt(0);



            // 3rd line: used for TestPlanInfo object
            // 1,<testcomment>,<MfrCode>,<InjectorType>,<TestPlan name>,
            //<supply press min>,<supply press temp>,<Supply temp min>,<Supply temp max>,
            //<timing units>,<**ml/unit>,<**bar/unit>,<**degC/unit>,<?>,<>,<>,<>,<>,<>,<>
            recordChunks = TPFileContents[0].Split(delimiters);
            TPFileContents.RemoveAt(0);

            // 4th line: dummy line, can be ignored
            TPFileContents[0].Split(delimiters);
            TPFileContents.RemoveAt(0);


            // Check that Version is compatible with the converter
            if (!strVersions.Contains(headerChunks[0]))
            // Testplan file versions 1.1, 1.2 or 1.3 compatible only
            {
                // The version is checked only after all four header lines are consumed, so a short
                // file throws instead of returning 1.
                return 1;
            }

            // Check it's a torvomex AVM2 EUI testplan file
            if (!strSignatures.Contains(headerChunks[1]))
            {
                // Rejects a file whose signature does not match exactly.
                return 1;
            }




            // Get the rest of the file info from the path
            string[] filePath = TPFilePath.Split(Path.DirectorySeparatorChar);

            // The path is split on the separator and compared case-sensitively. A path made of
            // drive, the three fixed folders, MfrA, TypeB and plan.tpn gives seven parts. That
            // yields manufacturer MfrA, injector type TypeB and TestPlan "plan.tpn.xml", because
            // part 6 still carries the extension. Only parts 4 to 6 are read.
            if (filePath.Length >= 7 &&
                filePath[1] == "AVM2" &&
                filePath[2] == "EUI" &&
                filePath[3] == "Testplans")
            {

                TPInfo.VehicleMfr = filePath[4];
                TPInfo.InjectorType = filePath[5];
                TPInfo.InjectorTstType = "1.000";
                TPInfo.TestPlan = filePath[6] + ".xml";
                TPInfo.TPFileLoaded = filePath[6];
            }
            else
            {
                // Testplan is NOT loaded from the correctly supported directory structure
                TPInfo.TPFileLoaded = TPFilePath.Substring(TPFilePath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                // Outside that layout only the file name is known. Manufacturer and injector type
                // are not set, so after loading the user is sent to the editor for them.
                TPInfo.TestPlan = TPInfo.TPFileLoaded + ".xml";
                TPInfo.InjectorTstType = "1.000";
            }

            // Folder of the loaded plan. checkForInjFile later looks for Injector.inf in this same
            // folder.
            TPInfo.TPDir = TPFilePath.Substring(0, TPFilePath.LastIndexOf(Path.DirectorySeparatorChar));

            // Tempdemand needs to be manually set
            // Uses most common setting for all EUI testplals
            TPInfo.TempDemand = "40";

            // TempDemand is held in the unit named by TempDemandType. refreshGenInfo converts it
            // for display when the plan's temperature code differs.
            TPInfo.TempDemandType = "1";

            // These describe the XML file being produced, not the input file.
            TPInfo.Version = "1";
            TPInfo.Signature = "AVM2 EUI Test Plan File";
            // Third-line fields are read by fixed position. A line too short for index 18 throws
            // IndexOutOfRangeException.
            TPInfo.TestComment = recordChunks[1];
            TPInfo.SupplyPressMin = recordChunks[9];
            TPInfo.SupplyPressMax = recordChunks[10];
            TPInfo.SupplyTempMin = recordChunks[11];
            TPInfo.SupplyTempMax = recordChunks[12];


            // Torvomex EUI defaults are L/hr
            TPInfo.FlowUnits = "1.000";
            // The flow unit is fixed rather than read from the file.
            TPInfo.FlowUnitsTxt = "L/Hr";
            TPInfo.FlowUnitsFormat = UnitConversions.FlowFormat();

            // Get Timing format
            TPInfo.TimingUnits = recordChunks[15];
            // The timing code is used unshifted: "1" gives "ms" and "2" gives "°".
            int UnitPointer = Convert.ToInt32(recordChunks[15]);
            TPInfo.TimingUnitsTxt = strArrayTimingUnits[UnitPointer];
            TPInfo.TimingUnitsFormat = UnitConversions.TimingFormat(UnitPointer);

            // Get Metering format
            UnitPointer = Convert.ToInt32(recordChunks[16]) + 1;
            // The metering code in the file is shifted by one, so 0 becomes 1 (mm3/st). The
            // shifted value is what gets stored and later written.
            TPInfo.MeteringUnits = UnitPointer.ToString();
            TPInfo.MeteringUnitsTxt = strArrayMeteringUnits[UnitPointer];
            TPInfo.MeteringUnitsFormat = UnitConversions.MeteringFormat(UnitPointer);

            // Get Pressure format
            int PressurePointer = Convert.ToInt32(recordChunks[17]) + 1;
            // Same shift for pressure. PressurePointer is kept because the boost, reference and
            // leak conversions below pass the unshifted code PressurePointer - 1 along with 0.
            TPInfo.PressureUnits = PressurePointer.ToString();
            TPInfo.PressureUnitsTxt = strArrayPressureUnits[PressurePointer];
            TPInfo.PressureUnitsFormat = UnitConversions.PressureFormat(PressurePointer);

            // Get Temperature format
            UnitPointer = Convert.ToInt32(recordChunks[18]) + 1;
            // Temperature code 0 becomes "1" (°C) and 1 becomes "2" (°F). The injector temperature
            // switch below and refreshGenInfo compare against these shifted strings.
            TPInfo.TemperatureUnits = UnitPointer.ToString();
            TPInfo.TemperatureUnitsTxt = strArrayTemperatureUnits[UnitPointer];
            TPInfo.TemperatureUnitsFormat = UnitConversions.TemperatureFormat(UnitPointer);


            // Accounts for shorter Torvomex testplan file format
            if (recordChunks.Length > 21)
            {
                // The boost flag at index 19 is read only when the line has more than 21 fields. A
                // value of "1" converts the fixed 0.4 and 0.6 limits and switches step parsing to
                // four steps per record.
                if (recordChunks[19] == "1")
                {
                    TPInfo.BoostPressMin = Convert.ToString(UnitConversions.pressureConvert(boostPressMin, 0, PressurePointer - 1));
                    TPInfo.BoostPressMax = Convert.ToString(UnitConversions.pressureConvert(boostPressMax, 0, PressurePointer - 1));
                    bBoostCalibLoaded = true;
                }

                // The injector temperature limits at indices 22 and 23 need at least 24 fields.
                if (recordChunks.Length > 23)
                {
                    switch (TPInfo.TemperatureUnits)
                    {
                        case ("2"):
                            // With °F selected, both limits are passed through degreesToFarenheit;
                            // for every other code they are copied as read.
                            TPInfo.InjectorTempMin = UnitConversions.degreesToFarenheit(recordChunks[22]);
                            TPInfo.InjectorTempMax = UnitConversions.degreesToFarenheit(recordChunks[23]);
                            break;
                        default:
                            TPInfo.InjectorTempMin = recordChunks[22];
                            TPInfo.InjectorTempMax = recordChunks[23];
                            break;
                    }
                }
            }












            // we know 1st 3 teststeps are defaults for any EUI so:
            TestStep t1 = new TestStep("1", "1.000", "Resistance", ": 01 : Resistance", "Resistance", "0.000", "0.000", "0.000", "0.000", "0.000", "0.000", "0.000", "Ohms", "0.000", "0.000", UnitConversions.ResistanceFormat());
            // The two coil steps carry the plan's timing unit and format, while the resistance
            // step uses Ohms.
            TestStep t2 = new TestStep("2", "2.000", "Coil test on", ": 02 : Coil test on", "Coil test ON", "0.000", "0.000", "0.000", "0.000", "0.000", "0.000", TPInfo.TimingUnits, TPInfo.TimingUnitsTxt, "0.000", "0.000", UnitConversions.CoilTestFormat());
            TestStep t3 = new TestStep("3", "3.000", "Coil test off", ": 03 : Coil test off", "Coil test OFF", "0.000", "0.000", "0.000", "0.000", "0.000", "0.000", TPInfo.TimingUnits, TPInfo.TimingUnitsTxt, "0.000", "0.000", UnitConversions.CoilTestFormat());

            // The fixed steps come first, so the first step built from the file is number 4.
            listTestSteps.Add(t1);
            listTestSteps.Add(t2);
            listTestSteps.Add(t3);




            // Selects the step layout. Without boost calibration, each step record yields Delivery
            // then P2 Response; with it, Delivery, Peak Pressure, T0 and T1.
            bool bRfrncLine = bBoostCalibLoaded;


            // Do not deal with header lines AND reference pressure line
            if (!bRfrncLine)
            {
                // Loop through all lines of TPFileContents
                foreach (String strLine in TPFileContents)
                {
                    // split the line into recordChunks
                    recordChunks = strLine.Split(delimiters);

                    // Only records whose first field is "2" become steps; every other line is
                    // skipped.
                    if (recordChunks[0] == "2")
                    // type 2 lines == steps
                    {

                        // Teststeps are always in pairs:
                        // Delivery + P2 Response


                        // Delivery goes first
                        int stepNum = listTestSteps.Count + 1;

                        // Step numbers continue from the list length. The first record therefore
                        // gives 4 and 5, labelled ": 04 : Delivery" and ": 05 : P2 Response". D2
                        // pads to at least two digits, so step 100 prints in full. Both steps
                        // share the record's fields 1 to 3. Delivery takes its limits from fields
                        // 4 and 5 in metering units.
                        TestStep t = new TestStep(stepNum.ToString(), "7.000", "Delivery",
                            ": " + stepNum.ToString("D2") + " : Delivery", recordChunks[1], recordChunks[2],
                            "0.000", recordChunks[3], "0.000", "0.000", "0.000", TPInfo.MeteringUnits,
                            TPInfo.MeteringUnitsTxt, recordChunks[4], recordChunks[5], TPInfo.MeteringUnitsFormat);

                        listTestSteps.Add(t);

                        // Then P2 Response
                        stepNum += 1;
                        // P2 Response takes its limits from fields 6 and 7 and uses the timing
                        // unit and format.
                        t = new TestStep(stepNum.ToString(), "6.000", "P2 Response",
                            ": " + stepNum.ToString("D2") + " : P2 Response", recordChunks[1], recordChunks[2],
                            "0.000", recordChunks[3], "0.000", "0.000", "0.000", TPInfo.TimingUnits,
                            TPInfo.TimingUnitsTxt, recordChunks[6], recordChunks[7], TPInfo.TimingUnitsFormat);

                        listTestSteps.Add(t);
                    }
                }
            }
            else if (bRfrncLine == bVer123)
            {
                // Loop through all lines of TPFileContents
                foreach (String strLine in TPFileContents)
                {
                    // split the line into recordChunks
                    recordChunks = strLine.Split(delimiters);
                    // type 2 lines == steps
                    if (recordChunks[0] == "2")
                    {

                        // Teststeps are always in groups of four:
                        // Delivery + Peak Pressure + T0 + T1

                        // Using reference pressure to calculate peak pressure
                        string strReferencePressure = Convert.ToString(UnitConversions.pressureConvert(
                            Convert.ToDouble(recordChunks[8]), 0, PressurePointer - 1));

                        // Delivery goes first
                        int stepNum = listTestSteps.Count + 1;

                        // In this layout the first record gives steps 4 to 7. The reference
                        // pressure from field 8, already converted above, goes only to T0 and T1.
                        TestStep t = new TestStep(stepNum.ToString(), "7.000", "Delivery",
                            ": " + stepNum.ToString("D2") + " : Delivery", recordChunks[1], recordChunks[2],
                            "0.000", recordChunks[3], "0.000", "0.000", "0.000", TPInfo.MeteringUnits,
                            TPInfo.MeteringUnitsTxt, recordChunks[4], recordChunks[5], TPInfo.MeteringUnitsFormat);

                        listTestSteps.Add(t);

                        // Then Peak Pressure
                        stepNum += 1;

                        string strMinLeak = Convert.ToString(UnitConversions.pressureConvert(
                            Convert.ToDouble(recordChunks[13]), 0, PressurePointer - 1));
                        string strMaxLeak = Convert.ToString(UnitConversions.pressureConvert(
                            Convert.ToDouble(recordChunks[14]), 0, PressurePointer - 1));


                        t = new TestStep(stepNum.ToString(), "8.000", "Peak Pressure",
                            ": " + stepNum.ToString("D2") + " : Peak Pressure", recordChunks[1],
                            recordChunks[2],
                            "0.000", recordChunks[3], "0.000", "0.000", "0.000", TPInfo.PressureUnits,
                            TPInfo.PressureUnitsTxt, strMinLeak, strMaxLeak, TPInfo.PressureUnitsFormat);

                        listTestSteps.Add(t);

                        // Then T0
                        stepNum += 1;

                        // T0 limits come from fields 9 and 10, and T1 limits below from fields 11
                        // and 12, both in timing units.
                        t = new TestStep(stepNum.ToString(), "4.000", "T0",
                            ": " + stepNum.ToString("D2") + " : T0", recordChunks[1], recordChunks[2],
                            "0.000", recordChunks[3], "0.000", strReferencePressure,
                            "0.000", TPInfo.TimingUnits, TPInfo.TimingUnitsTxt, recordChunks[9],
                            recordChunks[10], TPInfo.TimingUnitsFormat);

                        listTestSteps.Add(t);

                        // Then T1
                        stepNum += 1;

                        t = new TestStep(stepNum.ToString(), "5.000", "T1",
                            ": " + stepNum.ToString("D2") + " : T1", recordChunks[1], recordChunks[2],
                            "0.000", recordChunks[3], "0.000", strReferencePressure,
                            "0.000", TPInfo.TimingUnits, TPInfo.TimingUnitsTxt, recordChunks[11],
                            recordChunks[12], TPInfo.TimingUnitsFormat);

                        listTestSteps.Add(t);
                    }
                }
            }
            // Reaching here means the version and signature checks passed. A step record too short
            // for its layout would already have thrown.
            return 0;
        }


        /// <summary>
        /// Shows the plan's general info and derives the output location. It sets bGeneralInfo only
        /// when both manufacturer and injector type are present and never clears it; clearing is
        /// done by buttonF1_Click. It is public, and this form passes itself to frmGenInfo.
        /// </summary>
        public void refreshGenInfo()
        // Update the general testplan info panel
        {
            lblMfrTxt.Text = TPInfo.VehicleMfr;
            lblInjTypTxt.Text = TPInfo.InjectorType;
            lblTstCmtTxt.Text = TPInfo.TestComment;

            // Treats both null and empty text as missing.
            string[] strCheckEmpty = new string[] { "", null };


            // Manufacturer and injector type are both known, so the
            // new testplan directory and filepath can be built
            if (!strCheckEmpty.Contains(TPInfo.VehicleMfr) &&
                !strCheckEmpty.Contains(TPInfo.InjectorType))
            {
                bGeneralInfo = true;
                // The output goes under this fixed root, then a manufacturer folder and an
                // injector type folder, with TestPlan as the file name.
                string defaultPath = @"C:\Torvomex\EUI\Testplans";

                // Get the new testplan directory 
                string strNewDir = defaultPath + Path.DirectorySeparatorChar +
                    TPInfo.VehicleMfr + Path.DirectorySeparatorChar +
                    TPInfo.InjectorType;
                TPInfo.NewDirectory = strNewDir;

                // Get the new testplan filename and path to save it
                string strNewFilepath = strNewDir + Path.DirectorySeparatorChar + TPInfo.TestPlan;
                TPInfo.NewFilepath = strNewFilepath;
            }

            // Because of the controls on the general info form we need
            // to keep testplan info in its original format, so now to 
            // format it for GUI

            // Changing the temp demand to required format for display only
            // tempdemand is saved to testplan file in degrees still
            if (TPInfo.TemperatureUnits != TPInfo.TempDemandType)
            {
                // Only demand types "1" and "2" convert. With type "1" and a °F plan, the stored
                // value is passed through degreesToFarenheit.
                switch (TPInfo.TempDemandType)
                {
                    case ("1"):
                        TPInfo.TempDemand = UnitConversions.degreesToFarenheit(TPInfo.TempDemand);
                        break;
                    case ("2"):
                        TPInfo.TempDemand = UnitConversions.farenheitToDegrees(TPInfo.TempDemand);
                        break;
                }
            }


            // Codes other than "1" and "2", such as the blank unit, leave the label text as it
            // was.
            switch (TPInfo.TemperatureUnits)
            {
                case ("1"):
                    lblTmpDmd.Text = "Temp Demand (°C):";
                    break;
                case ("2"):
                    lblTmpDmd.Text = "Temp Demand (°F):";
                    break;
            }

            lblTmpDmdTxt.Text = TPInfo.TempDemand;


        }

        /// <summary>
        /// Opens the general info editor as a modal dialog on the shared TPInfo. ShowDialog blocks
        /// until the editor closes.
        /// </summary>
        private void buttonF2_Click(object sender, System.EventArgs e)
        // Update general testplan into 
        {
            frmGenInfo f = new frmGenInfo(TPInfo, this);
            f.ShowDialog(this);
        }


        private void buttonF12_Click(object sender, System.EventArgs e)
        // Exit button
        {
            Close();
        }



        /// <summary>
        /// KeyPreview is set on the form, so function keys reach this handler even when a child
        /// control has focus, and Handled stops them going further. F4 goes through
        /// toggleCheckBoxInj, which itself skips a disabled checkbox.
        /// </summary>
        private void KeyDownHandler(object sender, KeyEventArgs e)
        // Handle keypresses from shortcut keys
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    {
                        e.Handled = true;
                        buttonF1.PerformClick();
                        break;
                    }
                case Keys.F2:
                    {
                        e.Handled = true;
                        buttonF2.PerformClick();
                        break;
                    }
                case Keys.F3:
                    {
                        e.Handled = true;
                        buttonF3.PerformClick();
                        break;
                    }
                case Keys.F4:
                    {
                        e.Handled = true;
                        toggleCheckBoxInj();
                        break;
                    }
                case Keys.F12:
                    {
                        e.Handled = true;
                        buttonF12.PerformClick();
                        break;
                    }
            }
        }

        /// <summary>
        /// Converts the loaded plan and, if ticked, the injector file, then shows one combined
        /// success message. All controls are disabled during the work and re-enabled afterwards,
        /// whether it succeeds or throws.
        /// </summary>
        private void buttonF3_Click(object sender, System.EventArgs e)
        // Convert files
        {
            string strSuccess = "";

            // Just making sure all general testplan info has been added
            if (!bGeneralInfo)
            {
                // Same guard as after loading: it opens the editor and stops without converting.
                MessageBox.Show("Required General Information is missing!\nAfter clicking \"OK\" please complete entries for Manufacturer and Injector Type",
                    "Information Missing", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                buttonF2.PerformClick();
                return;
            }

            // Do the EUI3 file processing
            try
            {
                this.buttonsOnOff(0);
                // Returns 1 when the user declines to overwrite. No success line is added then,
                // but the injector file is still handled.
                int writeTPIntReturn = createTestPlanXML();

                if (writeTPIntReturn == 0)
                // Created EUI3 testplan OK
                {
                    strSuccess = "New TestPlan File Created: " + TPInfo.NewFilepath + "\n";
                }


                if (this.checkBoxInjInfo.Checked == true)
                // Create injector type file also
                {

                    // If Injector.inf has gone since the box was ticked, this block is skipped
                    // without a message.
                    if (File.Exists(InjInfo.FilePath))
                    {
                        int parseInjFileReturn;
                        // The file is closed even when parsing throws
                        using (Stream InjInfoFile = File.OpenRead(InjInfo.FilePath))
                        {
                            // Parsing fills the InjInfo that checkForInjFile created when the box
                            // was ticked.
                            parseInjFileReturn = parseInjectorInfo(InjInfoFile, InjInfo.FilePath);
                        }

                        if (parseInjFileReturn != 0)
                        {
                            MessageBox.Show("Error Loading Injector Info File\nPlease check the file \"Injector.inf\" exists in the same location as loaded testplan",
                                "Error Loading Injector Info",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            int writeInjIntReturn = createInjInfoXML();

                            if (writeInjIntReturn == 0)
                            {
                                strSuccess += "New Injector File Created: " + InjInfo.NewFilePath;
                            }
                            else
                            {
                                MessageBox.Show("Error Creating New Injector File",
                                    "Injector File Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }


                }

                // The message appears only when at least one file was written.
                if (strSuccess != "" && strSuccess != null)
                {
                    MessageBox.Show(strSuccess, "New File Created", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // Re-enables every control, including F2 and F3.
                this.buttonsOnOff(1);

            }
            catch (Exception err)
            {
                MessageBox.Show("Error creating new file: " + err.Message, "Creating New File...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.buttonsOnOff(1);
            }
        }

        /// <summary>
        /// Writes TPInfo and listTestSteps as indented XML at TPInfo.NewFilepath, which
        /// refreshGenInfo must already have set. It first creates any missing folder levels, which
        /// does nothing if the folder exists. Returns 1 if the user declines to overwrite an
        /// existing file, or 0 after writing; I/O errors throw to buttonF3_Click.
        /// </summary>
        private int createTestPlanXML()
        // Create the EUI3 testplan file
        {
            // Make sure directories exist
            // Create directory structure if they don't exist
            Directory.CreateDirectory(TPInfo.NewDirectory);

            // Check for files already existing
            DialogResult question;
            // The output folder has already been created at this point, even if the user then
            // declines.
            if (File.Exists(TPInfo.NewFilepath))
            {
                question =
                    MessageBox.Show("File " + TPInfo.TestPlan + " already exists.\nDo you wish to overwrite it?",
                    "File Aready exists", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);


                if (question == DialogResult.No)
                {
                    return 1;
                }

            }






            // A null encoding makes XmlTextWriter write UTF-8, and an existing file at the path is
            // replaced.
            XmlTextWriter xmlTW = new XmlTextWriter(TPInfo.NewFilepath, null);

            xmlTW.Formatting = Formatting.Indented;
            xmlTW.WriteStartDocument();

            string sXSLMatch = "type='text/xsl' href='c:\\Torvomex\\EUI\\style sheets\\English\\EUIE3 Test Plan.xsl'";

            // The stylesheet instruction points to a fixed local path.
            xmlTW.WriteProcessingInstruction("xml-stylesheet", sXSLMatch);
            xmlTW.WriteComment("Copyright (c) 2012 Torvomex Ltd");
            xmlTW.WriteStartElement("TestFile");
            // Declares the dt namespace prefix on the root element.
            xmlTW.WriteAttributeString("xmlns", "dt", null, "urn:schemas-microsoft-com:datatypes");


            // File Header
            xmlTW.WriteStartElement("Fileheader");
            xmlTW.WriteElementString("Version", TPInfo.Version);
            xmlTW.WriteElementString("Signature", TPInfo.Signature);
            xmlTW.WriteEndElement();

            // TestGeneral
            xmlTW.WriteStartElement("TestGeneral");
            // Values passed through writeXMLElement are written as 0.000 when null. The text
            // labels and format strings further down are written directly.
            writeXMLElement(xmlTW, "VehicleManufacturer", TPInfo.VehicleMfr);
            writeXMLElement(xmlTW, "InjectorType", TPInfo.InjectorType);
            writeXMLElement(xmlTW, "InjectorTestType", TPInfo.InjectorTstType);
            writeXMLElement(xmlTW, "TestPlan", TPInfo.TestPlan);
            writeXMLElement(xmlTW, "TestComment", TPInfo.TestComment);
            writeXMLElement(xmlTW, "TempDemand", TPInfo.TempDemand);
            xmlTW.WriteEndElement();

            // Limits
            xmlTW.WriteStartElement("Limits");
            xmlTW.WriteStartElement("Max");
            writeXMLElement(xmlTW, "SupplyPress", TPInfo.SupplyPressMax);
            // The boost limits are assigned only when the plan's boost flag was "1".
            writeXMLElement(xmlTW, "BoostPress", TPInfo.BoostPressMax);
            writeXMLElement(xmlTW, "SupplyTemp", TPInfo.SupplyTempMax);
            writeXMLElement(xmlTW, "ReturnTemp", TPInfo.ReturnTempMax);
            writeXMLElement(xmlTW, "InjectorTemp", TPInfo.InjectorTempMax);
            writeXMLElement(xmlTW, "MeteringTemp", TPInfo.MeteringTempMax);
            xmlTW.WriteEndElement();
            xmlTW.WriteStartElement("Min");
            writeXMLElement(xmlTW, "SupplyPress", TPInfo.SupplyPressMin);
            writeXMLElement(xmlTW, "BoostPress", TPInfo.BoostPressMin);
            writeXMLElement(xmlTW, "SupplyTemp", TPInfo.SupplyTempMin);
            writeXMLElement(xmlTW, "ReturnTemp", TPInfo.ReturnTempMin);
            writeXMLElement(xmlTW, "InjectorTemp", TPInfo.InjectorTempMin);
            writeXMLElement(xmlTW, "MeteringTemp", TPInfo.MeteringTempMin);
            xmlTW.WriteEndElement();
            xmlTW.WriteEndElement();

            // Units
            xmlTW.WriteStartElement("Units");
            writeXMLElement(xmlTW, "TimingUnits", TPInfo.TimingUnits);
            xmlTW.WriteElementString("TimingUnitsTxt", TPInfo.TimingUnitsTxt);
            xmlTW.WriteElementString("TimingFormat", TPInfo.TimingUnitsFormat);
            writeXMLElement(xmlTW, "FlowUnits", TPInfo.FlowUnits);
            xmlTW.WriteElementString("FlowUnitsTxt", TPInfo.FlowUnitsTxt);
            xmlTW.WriteElementString("FlowFormat", TPInfo.FlowUnitsFormat);
            writeXMLElement(xmlTW, "MeteringUnits", TPInfo.MeteringUnits);
            xmlTW.WriteElementString("MeteringUnitsTxt", TPInfo.MeteringUnitsTxt);
            xmlTW.WriteElementString("MeteringFormat", TPInfo.MeteringUnitsFormat);
            writeXMLElement(xmlTW, "PressureUnits", TPInfo.PressureUnits);
            xmlTW.WriteElementString("PressureUnitsTxt", TPInfo.PressureUnitsTxt);
            xmlTW.WriteElementString("PressureFormat", TPInfo.PressureUnitsFormat);
            writeXMLElement(xmlTW, "TemperatureUnits", TPInfo.TemperatureUnits);
            xmlTW.WriteElementString("TemperatureUnitsTxt", TPInfo.TemperatureUnitsTxt);
            xmlTW.WriteElementString("TemperatureFormat", TPInfo.TemperatureUnitsFormat);
            xmlTW.WriteEndElement();

            // Teststeps
            xmlTW.WriteStartElement("TestSteps");

            // One TStep per list entry, in list order, so the file keeps the step sequence built
            // by parseTPFile.
            foreach (TestStep ts in listTestSteps)
            {
                xmlTW.WriteStartElement("TStep");
                xmlTW.WriteElementString("StepNum", ts.strStepNum);
                xmlTW.WriteElementString("TestType", ts.strTestType);
                xmlTW.WriteElementString("TType", ts.strTType);
                xmlTW.WriteElementString("StepAndTType", ts.strStepAndTestType);
                xmlTW.WriteElementString("StepComment", ts.strStepComment);
                xmlTW.WriteElementString("Speed", ts.strSpeed);
                xmlTW.WriteElementString("NCVPulse", ts.strNCVPulse);
                xmlTW.WriteElementString("SCVPulse", ts.strSCVPulse);
                xmlTW.WriteElementString("SCVtoNCVDelay", ts.strSCVtoNCVDelay);
                xmlTW.WriteElementString("ThreshT", ts.strThreshT);
                xmlTW.WriteElementString("RThresh", ts.strRThresh);
                xmlTW.WriteElementString("Units", ts.strUnits);
                xmlTW.WriteElementString("UnitsTxt", ts.strUnitsTxt);
                xmlTW.WriteElementString("ParameterMin", ts.strParameterMin);
                xmlTW.WriteElementString("ParameterMax", ts.strParameterMax);
                xmlTW.WriteElementString("UnitsFormat", ts.strUnitsFormat);
                xmlTW.WriteEndElement(); //EndTStep
            }

            xmlTW.WriteEndElement();// End TestSteps

            xmlTW.WriteEndElement();// End TestFile
            xmlTW.WriteEndDocument();
            xmlTW.Flush();
            // Closing flushes and releases the file so a later conversion can overwrite it.
            xmlTW.Close();

            return 0;
        }




        /// <summary>
        /// Writes one element and substitutes 0.000 for a null value, so those numeric entries are
        /// never missing.
        /// </summary>
        private void writeXMLElement(XmlTextWriter textWriter, string elementName,
            string elementValue)
        {
            if (elementValue == null)
            {
                elementValue = "0.000";
            }
            textWriter.WriteElementString(elementName, elementValue);
        }

        /// <summary>
        /// A value of 1 enables and 0 disables the four function buttons and the checkbox; any
        /// other value changes nothing.
        /// </summary>
        private void buttonsOnOff(int value)
        {
            if (value == 1)
            {
                this.buttonF1.Enabled = true;
                this.buttonF2.Enabled = true;
                this.buttonF3.Enabled = true;
                this.buttonF12.Enabled = true;
                this.checkBoxInjInfo.Enabled = true;
            }
            if (value == 0)
            {
                this.buttonF1.Enabled = false;
                this.buttonF2.Enabled = false;
                this.buttonF3.Enabled = false;
                this.buttonF12.Enabled = false;
                this.checkBoxInjInfo.Enabled = false;
            }

        }

        private void frmMain_Load(object sender, System.EventArgs e)
        {
            // Sets the window title from the assembly's product name and appends the version to
            // the label's existing text.
            this.Text = this.ProductName;
            lblVersion.Text = lblVersion.Text + VersionInfo.ApplicationVersionString;
            this.checkBoxInjInfo.Checked = false;
            // The checkbox stays disabled until a plan loads.
            this.checkBoxInjInfo.Enabled = false;

        }

        /// <summary>
        /// Application.Restart closes the application and starts a new instance.
        /// </summary>
        private void reload()
        {
            Application.Restart();
            return;
        }


        private int parseInjectorInfo(Stream streamInjInfo, string filePath)
        {

            // Read whole injector info file into List
            StreamReader reader = new StreamReader(streamInjInfo);
            char[] recordDelimiter = { '\t' };
            string[] injChunks = reader.ReadLine().Split(recordDelimiter);
            reader.ReadLine();
            string[] injInfoChunks = reader.ReadLine().Split(recordDelimiter);
            reader.Close();

            // Version Checking
            double injVersion = Convert.ToDouble(injChunks[0]);
            if (injVersion < 1.00)
            {
                return 1;
            }

            // Check it's a torvomex AVM2 EUI injector info file
            if (injChunks[1] != "AVM2 EUI Injector Info File")
            {
                return 1;
            }

            // Save to object fields
            InjInfo.AmplifierType = injInfoChunks[0];
            InjInfo.PeakCurrent = injInfoChunks[1];
            InjInfo.SCVPeakWidth = injInfoChunks[2];
            InjInfo.HoldCurrent = injInfoChunks[3];
            InjInfo.InjectionOffset = injInfoChunks[4];
            InjInfo.SpeedLimit = injInfoChunks[5];
            InjInfo.ResistanceMin = injInfoChunks[6];
            InjInfo.ResistanceMax = injInfoChunks[7];
            InjInfo.CoilFrequency = injInfoChunks[8];
            InjInfo.PulseWidth = injInfoChunks[9];
            InjInfo.InjectorDelay = injInfoChunks[10];
            // PlungerD is read only from version 1.01 on and only when a twelfth field exists;
            // otherwise it is 0.000. The non-short-circuit & evaluates both conditions.
            if (injVersion >= 1.01 & injInfoChunks.Length > 11)
            {
                InjInfo.PlungerD = injInfoChunks[11];
            }
            else
            {
                InjInfo.PlungerD = "0.000";
            }
            // These values have no source in the input file and are always written as 0.000.
            InjInfo.NCVPeakWidth = "0.000";
            InjInfo.Injector2Delay = "0.000";
            InjInfo.MinOverlap = "0.000";

            InjInfo.ChkPeakPressure = "0.000";
            InjInfo.ChkPulseWidth = "0.000";
            InjInfo.ChkSpeed = "0.000";

            // Keeps the text before the first dot and adds ".xml", so "AMP1.inf" becomes
            // "AMP1.xml". Without a dot, IndexOf returns -1 and Remove throws
            // ArgumentOutOfRangeException.
            InjInfo.AmplifierType = InjInfo.AmplifierType.Remove(
                InjInfo.AmplifierType.IndexOf(".")) + ".xml";

            return 0;



        }


        /// <summary>
        /// Writes InjInfo as XML into the plan's output folder. There is no overwrite prompt, so an
        /// existing file there is replaced. Always returns 0, and errors throw to buttonF3_Click.
        /// </summary>
        private int createInjInfoXML()
        // Create the converted injector type file
        {
            // The output path is built here, from NewDirectory as it stands when converting
            InjInfo.NewFilePath = TPInfo.NewDirectory + Path.DirectorySeparatorChar + "Injector.inf.xml";

            // Write the new injector info File
            XmlTextWriter xmlTW = new XmlTextWriter(InjInfo.NewFilePath, null);
            xmlTW.Formatting = Formatting.Indented;
            xmlTW.WriteStartDocument();

            string sXSLMatch = "type='text/xsl' href='c:\\Torvomex\\EUI\\style sheets\\English\\EUI Injector.xsl'";
            xmlTW.WriteProcessingInstruction("xml-stylesheet", sXSLMatch);

            xmlTW.WriteComment("Copyright (c) 2012 Torvomex Ltd");

            xmlTW.WriteStartElement("InjectorType");
            xmlTW.WriteAttributeString("xmlns", "dt", null, "urn:schemas-microsoft-com:datatypes");


            // File header
            xmlTW.WriteStartElement("FileHeader");
            // Header values are fixed, not copied from the input file.
            xmlTW.WriteElementString("Version", "1");
            xmlTW.WriteElementString("Signature", "AVM2 EUI Injector Type File");
            xmlTW.WriteEndElement();//End of FileHeader

            // Data
            xmlTW.WriteStartElement("Data");
            // Fixed type code, written for every injector file.
            xmlTW.WriteElementString("EUIE3Type", "1.000");
            xmlTW.WriteElementString("AmplifierType", InjInfo.AmplifierType);
            xmlTW.WriteElementString("PeakCurrent", InjInfo.PeakCurrent);
            xmlTW.WriteElementString("SCVPeakWidth", InjInfo.SCVPeakWidth);
            xmlTW.WriteElementString("HoldCurrent", InjInfo.HoldCurrent);
            xmlTW.WriteElementString("InjectionOffset", InjInfo.InjectionOffset);
            xmlTW.WriteElementString("SpeedLimit", InjInfo.SpeedLimit);
            xmlTW.WriteElementString("ResistanceMin", InjInfo.ResistanceMin);
            xmlTW.WriteElementString("ResistanceMax", InjInfo.ResistanceMax);
            xmlTW.WriteElementString("CoilFrequency", InjInfo.CoilFrequency);
            xmlTW.WriteElementString("PulseWidth", InjInfo.PulseWidth);
            xmlTW.WriteElementString("InjectorDelay", InjInfo.InjectorDelay);
            xmlTW.WriteElementString("PlungerD", InjInfo.PlungerD);
            xmlTW.WriteElementString("NCVPeakWidth", InjInfo.NCVPeakWidth);
            xmlTW.WriteElementString("Injector2Delay", InjInfo.Injector2Delay);
            xmlTW.WriteElementString("MinOverlap", InjInfo.MinOverlap);
            xmlTW.WriteElementString("ChkPeakPressure", InjInfo.ChkPeakPressure);
            xmlTW.WriteElementString("ChkPulseWidth", InjInfo.ChkPulseWidth);
            xmlTW.WriteElementString("ChkSpeed", InjInfo.ChkSpeed);
            xmlTW.WriteEndElement(); //End of data

            xmlTW.WriteEndElement();//Close type bracket
            xmlTW.WriteEndDocument();
            xmlTW.Flush();
            xmlTW.Close();

            return 0;
        }

        /// <summary>
        /// Looks for Injector.inf in the loaded plan's folder. If found, it starts a new InjInfo
        /// holding only the path; otherwise it reports the miss and unticks the box. It returns 0
        /// either way, so callers learn the outcome only from InjInfo and the checkbox.
        /// </summary>
        private int checkForInjFile()
        // Scans in testplan file directory for Injector.inf
        {
            string strTPDir = TPInfo.TPDir;


            string strInjFilePath = strTPDir + Path.DirectorySeparatorChar + "Injector.inf";

            if (System.IO.File.Exists(strInjFilePath))
            {
                InjInfo = new InjectorInfo();
                InjInfo.FilePath = strInjFilePath;
            }
            else
            {
                MessageBox.Show("Injector Info File: \"Injector.inf\" NOT Found in the same location",
                    "Injector File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Unticking raises CheckedChanged again, but that handler acts only on a ticked
                // box, so this does not recurse.
                this.checkBoxInjInfo.Checked = false;
            }



            return 0;
        }

        /// <summary>
        /// Runs for ticks from the mouse, F4 and code alike. Ticking searches for the injector
        /// file; unticking does nothing.
        /// </summary>
        private void checkBoxInjInfo_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.checkBoxInjInfo.Checked)
            {
                this.checkForInjFile();
            }
        }

        /// <summary>
        /// Flips between ticked and unticked only while the box is enabled, so F4 is ignored before
        /// a plan loads and during conversion. An indeterminate state is left unchanged.
        /// </summary>
        private void toggleCheckBoxInj()
        // Sort of the same as clicking checkBoxInjInfo
        {
            if (checkBoxInjInfo.Enabled)
            {
                switch (checkBoxInjInfo.CheckState)
                {
                    case CheckState.Checked:
                        checkBoxInjInfo.Checked = false;
                        break;
                    case CheckState.Unchecked:
                        checkBoxInjInfo.Checked = true;
                        break;
                }
            }
        }


    }
}
