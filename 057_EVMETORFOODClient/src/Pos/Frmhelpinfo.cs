/*
 * Shows a borderless help dialog: on load it fills the version label, a fixed list of hotkeys, and
 * a grid of configured function keys from GParam.FunKeys, laid out four per row. The exit button
 * and the Escape key both lead to Close.
 */
using System;
using FrmBase = EVMETOR.Win.FrmBase;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    using t_rm_function = EVMETOR.FOOD.Base.t_rm_function;
    public partial class FrmHelpInfo : FrmBase
    {
        public FrmHelpInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">触发事件</param>
        private void FrmHelpInfo_Load(object sender, EventArgs e)
        {
            this.lblVersionID.Text = "版本ID:" + SIVersion.GetLocalVersion();

            string _strSql = string.Empty;
            _strSql += "<F1>: 功能键提示      \t<F2>: 复制上一行       \t<F3>: 小票打印切换\r\n";
            _strSql += "<F4>: 会员查询        \t<F5>: 商品查询         \t<F6>: 交易查询\r\n";
            _strSql += "<F7>: 库存查询[本地]  \t<F8>: 库存查询[跨店]   \t<F9>: 密码修改\r\n";
            _strSql += "<F10>: 系统设置       \t<F11>: 收银对账        \t<F12>: 收银员锁屏\r\n";
            _strSql += "<Home>: 最小化";
            this.lblHelpInfo.Text = _strSql;
            this.lblHelpInfo.Text = _strSql;
            //功能键
            int intHasFun = 0;
            string str = string.Empty;
            string strFunStr = string.Empty;
            // With no configured function keys, the lower label keeps its designer placeholder
            // text.
            if (null == GParam.FunKeys) { return; }
            foreach (KeyValuePair<string, t_rm_function> _funKVP in GParam.FunKeys)
            {
                t_rm_function _fun = _funKVP.Value;
                intHasFun++;

                // Names longer than eight characters are cut to their first eight.
                if (_fun.func_name.Length > 8)
                {
                    str = _fun.pos_key + " " + _fun.func_name.Substring(0, 8);
                }
                else
                {
                    str = _fun.pos_key + " " + _fun.func_name;
                }
                // Pads to 14 columns counted in default-encoding bytes, so a character that takes
                // two bytes uses two columns: for "F3 ab" (5 chars, 5 bytes) the width is
                // 14-5+5=14, while 5 chars taking 7 bytes pad only to 12.
                str = str.PadRight(14 - Encoding.Default.GetByteCount(str) + str.Length, ' ');
                // The first entry of each group of four gets a leading indent.
                if ((intHasFun % 4) == 1)
                {
                    strFunStr += "    " + str + " \t";
                }
                else
                {
                    strFunStr += str + " \t";
                }

                // After every fourth entry, a blank line starts the next row.
                if ((intHasFun % 4) == 0) { strFunStr += "\r\n\r\n"; }
            }
            this.lblHelpFunc.Text = strFunStr;
            this.lblHelpFunc.Refresh();
            this.Refresh();
        }

        /// <summary>
        /// 点退出键
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">触发事件</param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 按下激发键盘事件
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">触发事件</param>
        private void FrmHelpInfo_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the exit button, so both ways of closing share one path.
            if (e.KeyData == Keys.Escape)
            {
                this.btnExit.PerformClick();
            }
        }
    }
}
