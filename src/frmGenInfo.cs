using System;
using System.Linq;
using System.Windows.Forms;

namespace AVM2_PC_EUI_Testplan_Converter
{
    public partial class frmGenInfo : Form
    {
        TestPlanInfo TPInfo;
        readonly frmMain calledFromFrm;
        string strTempDemandType;

        public frmGenInfo(TestPlanInfo TestPlan, frmMain mainFrm)
        {
            InitializeComponent();
            TPInfo = TestPlan;
            calledFromFrm = mainFrm;
        }
        
        private void frmGenInfo_Load(object sender, EventArgs e)
        {
            // Set heading with version info
            this.Text = ProductName;
            // This appends to the designer text "Version: " rather than replacing it.
            lblVersion.Text += VersionInfo.ApplicationVersionString;
            lblFile.Text = TPInfo.TestPlan;
            txtMfr.Text = TPInfo.VehicleMfr;
            txtInjTyp.Text = TPInfo.InjectorType;
            txtTstCmt.Text = TPInfo.TestComment;
            txtTmpDmd.Text = TPInfo.TempDemand;
            // Setting Checked raises CheckedChanged, so the unit shown is noted during load and
            // goes into TempDemandType only when the entries are saved.
            if (TPInfo.TemperatureUnits == "2") { radioBDegF.Checked = true; } else { radioBDegC.Checked = true; }

        }

        private void buttonF1_Click(object sender, EventArgs e)
        {
            // The fields are checked before they are copied into TPInfo, so a rejected save
            // leaves TPInfo as it was. Text of only spaces counts as empty.
            if (new[] { "", null }.Contains(txtMfr.Text.Trim()) || new[] { "", null }.Contains(txtInjTyp.Text.Trim()))
            {
                MessageBox.Show("Please ensure the entries for \"Manufacturer\" and \"Injector Type\" are completed", "Information Missing", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Save vehicle info
            TPInfo.VehicleMfr = txtMfr.Text;
            TPInfo.InjectorType = txtInjTyp.Text;
            TPInfo.TestComment = txtTstCmt.Text;
            TPInfo.TempDemand = txtTmpDmd.Text;
            TPInfo.TempDemandType = strTempDemandType;

            // Call method to refresh frmMain data
            calledFromFrm.refreshGenInfo();

            this.Close();
            
        }

        private void buttonF12_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmGenInfo_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see F1 and F12 before the focused control does, and Handled
            // stops the key reaching that control. PerformClick runs the button handlers,
            // including validation.
            switch (e.KeyCode)
            {
                case Keys.F1:
                    e.Handled = true;
                    buttonF1.PerformClick();
                    break;
                case Keys.F12:
                    e.Handled = true;
                    buttonF12.PerformClick();
                    break;
                default:
                    break;
            }

        }

        private void frmGenInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// This fires on uncheck as well as check, since Checked is not tested. The °F handler
        /// behaves the same way.
        /// </summary>
        private void radioBDegC_CheckedChanged(object sender, EventArgs e)
        {
            strTempDemandType = "1";
        }

        private void radioBDegF_CheckedChanged(object sender, EventArgs e)
        {
            strTempDemandType = "2";
        }
    }
}
