using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.FormBase;

namespace EVMETOR.Renbenor.Client.Modules
{
    /// <summary>
    /// 发送短信：把短信内容记入短信流水（mess_t_mess_flow，由短信程序发出），发给 DtSrc 中
    /// 选中（chk 为 "1"）且有手机号的客户。
    /// </summary>
    public class FrmSendMessage : FrmPopup
    {
        private readonly TextBox txtMess = new TextBox();
        private readonly Label lblCount = new Label();
        private readonly Button btnSend = new Button();

        /// <summary>
        /// 客户行（supcust_no、sup_name、mobile、chk）
        /// </summary>
        public DataTable DtSrc { get; set; }

        public FrmSendMessage()
        {
            this.Text = "发送短信";
            this.ClientSize = new Size(420, 260);
            txtMess.Multiline = true;
            txtMess.MaxLength = 200;
            txtMess.Dock = DockStyle.Fill;
            lblCount.Dock = DockStyle.Bottom;
            lblCount.Height = 20;
            pnlMain.Controls.Add(txtMess);
            pnlMain.Controls.Add(lblCount);
            btnSend.Text = "发送(&S)";
            btnSend.Location = new Point(btnClose.Left - 90, btnClose.Top);
            btnSend.Size = btnClose.Size;
            btnSend.Click += new EventHandler(btnSend_Click);
            pnlFooter.Controls.Add(btnSend);
            this.Load += (s, e) => lblCount.Text = "发送给 " + Receivers().Count + " 个客户";
        }

        private List<DataRow> Receivers()
        {
            List<DataRow> rows = new List<DataRow>();
            if (DtSrc == null)
                return rows;
            foreach (DataRow row in DtSrc.Rows)
            {
                if (row.RowState != DataRowState.Deleted && SIString.TryStr(row["chk"]) == "1" && SIString.TryStr(row["mobile"]).Trim() != string.Empty)
                    rows.Add(row);
            }
            return rows;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            string mess = txtMess.Text.Trim();
            if (mess == string.Empty)
            {
                MsgBox.Show("短信内容不能为空！");
                txtMess.Focus();
                return;
            }
            List<DataRow> rows = Receivers();
            if (rows.Count == 0)
            {
                MsgBox.Show("选中的客户都没有手机号！");
                return;
            }
            List<mess_t_mess_flow> lstMess = new List<mess_t_mess_flow>();
            foreach (DataRow row in rows)
            {
                lstMess.Add(new mess_t_mess_flow
                {
                    cust_no = SIString.TryStr(row["supcust_no"]).Trim(),
                    cust_name = SIString.TryStr(row["sup_name"]).Trim(),
                    mobile = SIString.TryStr(row["mobile"]).Trim(),
                    mess = mess,
                    oper_id = GOper.OperId,
                    oper_date = DateTime.Now,
                    branch_no = GVar.BranchNo
                });
            }
            if (!new SHDSheetMasterBll().SendShortMessage(lstMess))
            {
                MsgBox.Show("短信发送失败！");
                return;
            }
            MsgBox.Show("已提交发送 " + lstMess.Count + " 条短信！");
            this.Close();
        }
    }
}
