/*
 * Fills the help dialog on load with the local version, a fixed shortcut summary and a text table
 * of configured function keys. The function keys come from GParam.FunKeys and are laid out four
 * per row, with each entry padded toward a fixed byte width. The exit button is the form's
 * CancelButton, and the KeyDown handler also maps Escape to it, so both paths close the form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmHelpInfo : FrmPos
    {
        public FrmHelpInfo()
        {
            InitializeComponent();
        }

        private void FrmHelpInfo_Load(object sender, EventArgs e)
        {
            lblVersionID.Text = "版本ID:" + SIVersion.GetLocalVersion();

            // The fixed summary uses tabs and CRLF to set out three shortcuts per line.
            string temp = string.Empty;
            temp += "<F1>: 功能键提示      \t<F2>: 复制上一行       \t<F3>: 小票打印切换\r\n";
            temp += "<F4>: 会员信息        \t<F5>: 商品查询         \t<F6>: 交易查询\r\n";
            temp += "<F7>: 库存查询[本地]  \t<F8>: 库存查询[跨店]   \t<F9>: 密码修改\r\n";
            temp += "<F10>: 系统设置       \t<F11>: 收银对账        \t<F12>: 收银员锁屏\r\n";
            temp += "<Home>: 最小化";

            lblHelpInfo.Text = temp;


            lblHelpInfo.Text = temp;

            int numrec = 0;
            string FuncName = string.Empty;
            string newtmpst = string.Empty;


            // With no function-key table, lblHelpFunc keeps its designer text.
            if (GParam.FunKeys == null) return;
            foreach (KeyValuePair<string, Model.t_rm_function> keyValue in GParam.FunKeys)
            {
                Model.t_rm_function info = keyValue.Value;
                numrec += 1;
                // Names longer than eight characters are cut to their first eight.
                if (info.func_name.Length > 8)
                {
                    FuncName = info.pos_key + " " + info.func_name.Substring(0, 8);
                }
                else
                {
                    FuncName = info.pos_key + " " + info.func_name;
                }
                // Pads to 14 by byte count under Encoding.Default rather than by character count,
                // so multi-byte characters take up more width. For "F2" plus a four-character name
                // at two bytes each: length 7, bytes 11, target 14-11+7=10, so three spaces are
                // added. Entries already at 14 bytes or more get no padding.
                FuncName = FuncName.PadRight(14 - System.Text.Encoding.Default.GetByteCount(FuncName) + FuncName.Length, ' ');
                // Entries 1, 5, 9 and so on start a row and get a four-space indent.
                if (numrec % 4 == 1)
                {
                    newtmpst = newtmpst + "    " + FuncName + " \t";
                }
                else
                {
                    newtmpst = newtmpst + FuncName + " \t";
                }


                // After every fourth entry a blank line follows. A final partial row gets no line
                // break.
                if (numrec % 4 == 0)
                {
                    newtmpst += "\r\n\r\n";
                }
            }
            lblHelpFunc.Text = newtmpst;

            lblHelpFunc.Refresh();
            this.Refresh();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmHelpInfo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                btnExit.PerformClick();
            }
        }
    }
}
