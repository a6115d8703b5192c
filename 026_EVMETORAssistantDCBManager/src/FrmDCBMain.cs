/*
 * Starts MT_SVR.exe from the application's base directory when the form loads, then lets each
 * button open one settings dialog at a time, modally, and dispose of it after it closes.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;


namespace EVMETOR.Assistant.DCBManager
{
    public partial class FrmDCBMain : Form
    {
        public FrmDCBMain()
        {
            InitializeComponent();
        }


        private void FrmDCBMain_Load(object sender, EventArgs e)
        {
            ProcessStartInfo p2 = new ProcessStartInfo();
            p2.FileName = "MT_SVR.exe";
            // The working directory is set to the application folder so the started program runs
            // from there, not from the caller's current directory.
            p2.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Process process = new Process();
            process.StartInfo = p2;
            process.Start();
            // Disposing only releases this local Process handle; the started program keeps
            // running.
            process.Dispose();
        }



        private void btnPswSetting_Click(object sender, EventArgs e)
        {
            FrmPSWSetting frmPswSetting = new FrmPSWSetting();
            // ShowDialog blocks until the dialog closes, and modal forms are not disposed on
            // close, hence the explicit Dispose.
            frmPswSetting.ShowDialog();
            frmPswSetting.Dispose();
        }

        private void btnCommonSetting_Click(object sender, EventArgs e)
        {
            FrmGeneralSetting frmGs = new FrmGeneralSetting();
            frmGs.ShowDialog();
            frmGs.Dispose();
        }

        private void btnTempSetting_Click(object sender, EventArgs e)
        {
            var form = new FrmTmpDishSetting();
            form.ShowDialog();
            form.Dispose();
        }

        private void btnSeriesSetting_Click(object sender, EventArgs e)
        {
            FrmChooseType frmType = new FrmChooseType();
            frmType.ShowDialog();
            frmType.Dispose();
        }
    }
}
