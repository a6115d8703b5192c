/*
 * Acts as an invisible launcher: when the form loads, it looks for pricetagprint.exe in the
 * application's startup folder and starts it as a separate process. The argument string is
 * '#'-separated and ends with AppInfo.DbLoginPwd. If the file is missing, or starting it throws, a
 * message box appears instead. The form then closes itself in every case.
 */
using System;
using FrmPopup = EVMETOR.FOOD.Client.FormBase.FrmPopup;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Client.Modules
{
    public class FrmStartJQ : FrmPopup
    {
        private IContainer components = null;

        public FrmStartJQ()
        {
            InitializeComponent();
            // Hidden from the start, so the user sees only the Load handler's effects and any
            // message boxes.
            this.Visible = false;
        }

        private void FrmStartJQ_Load(object sender, EventArgs e)
        {
            try
            {
                string exeName = "pricetagprint.exe";                // exe程序名

                string fullName = Path.Combine(Application.StartupPath, exeName);

                // 判断exe程序是否存在
                if (!File.Exists(fullName))
                {
                    MsgBox.Show("没有找到普通价签程序：" + exeName);
                }
                else
                {
                    ProcessStartInfo psI = new ProcessStartInfo();                    
                    psI.FileName = fullName;                                            // 路径文件名带exe
                    psI.Arguments = "1#isszmbalv3_branch2#" + AppInfo.DbLoginPwd;

                    Process p1 = new Process();
                    p1.StartInfo = psI;
                    // The started process is not waited on; control returns at once and the form
                    // closes.
                    p1.Start();
                }
            }
            catch (System.Exception)
            {
                MsgBox.Show("启动普通价签程序失败！");
            }

            // Reached on every path (started, missing file or caught exception), so this form
            // never stays open after loading.
            this.Close();
        }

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
            this.pnlFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // FrmStartJQ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 380);
            this.Name = "FrmStartJQ";
            this.Text = "FrmStartJQ";
            this.Load += new System.EventHandler(this.FrmStartJQ_Load);
            this.pnlFooter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
