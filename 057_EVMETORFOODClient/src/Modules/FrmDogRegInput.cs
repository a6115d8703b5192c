/*
 * Lets the user register with either a typed registration code or a registration file path, passed
 * to LockInfo.URF, and reports the result in a message box. Two radio buttons pick the mode. Any
 * change runs RefreshScreen, which enables only that mode's inputs, and btnReg_Click validates the
 * matching input before calling URF.
 */
using System;
using FrmPopup = EVMETOR.FOOD.Client.FormBase.FrmPopup;
using LockInfo = EVMETOR.Renbenor.Common.LockInfo;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Windows.Forms;
using EVMETOR.FOOD.Client;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Client.FormBase;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmDogRegInput : FrmPopup
    {
        public FrmDogRegInput()
        {
            InitializeComponent();
            // The designer checks rdoRegNo, so the file box and its button start disabled.
            RefreshScreen();
        }

        /// <summary>
        /// Switching modes raises CheckedChanged on both radio buttons, so RefreshScreen runs
        /// twice. It only assigns fixed values, so the second run changes nothing.
        /// </summary>
        private void rdoRegFile_CheckedChanged(object sender, EventArgs e)
        {
            RefreshScreen();
        }

        private void rdoRegNo_CheckedChanged(object sender, EventArgs e)
        {
            RefreshScreen();
        }

        /// <summary>
        /// Both boxes are cleared on every switch, so text typed in one mode is lost when the mode
        /// changes.
        /// </summary>
        private void RefreshScreen()
        {
            if (rdoRegNo.Checked)
            {
                txtRegNo.Text = string.Empty;
                txtRegNo.Enabled = true;

                txtRegFile.Text = string.Empty;
                txtRegFile.Enabled = false;
                btnFile.Enabled = false;
            }
            else
            {
                txtRegNo.Text = string.Empty;
                txtRegNo.Enabled = false;

                txtRegFile.Text = string.Empty;
                txtRegFile.Enabled = true;
                btnFile.Enabled = true;
            }
        }

        private void btnReg_Click(object sender, EventArgs e)
        {
            if (rdoRegNo.Checked)
            {
                if (txtRegNo.Text.Trim() == string.Empty)
                {
                    txtRegNo.Focus();
                    MsgBox.Show("请输入注册码！");
                    return;
                }

                // A typed code uses mode 2 and a file uses mode 1. A return of 0 counts as success
                // and any other value as failure.
                if (LockInfo.URF(2, txtRegNo.Text.Trim()) == 0)
                {
                    MsgBox.Show("注册成功！");
                }
                else
                {
                    MsgBox.Show("注册失败！");
                }
            }
            else if (rdoRegFile.Checked)
            {
                if (txtRegFile.Text.Trim() == string.Empty)
                {
                    txtRegFile.Focus();
                    MsgBox.Show("请选择注册文件！");
                    return;
                }

                // A missing file is reported by its trimmed path without calling URF.
                if (!System.IO.File.Exists(txtRegFile.Text.Trim()))
                {
                    MsgBox.Show(string.Format("注册文件[{0}]不存在，请检查！", txtRegFile.Text.Trim()));
                    return;
                }

                if (LockInfo.URF(1, txtRegFile.Text.Trim()) == 0)
                {
                    MsgBox.Show("注册成功！");
                }
                else
                {
                    MsgBox.Show("注册失败！");
                }
            }
        }
    }
}
