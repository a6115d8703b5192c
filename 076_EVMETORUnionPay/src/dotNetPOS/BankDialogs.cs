using System;
using System.Drawing;
using System.Windows.Forms;

namespace dotNetPOS
{
    /// <summary>
    /// 退货时录入原交易信息：retinfo 为各输入项以 "/" 连接；任一项为空或取消时 retinfo 为空
    /// </summary>
    public class FrmRetInput : Form
    {
        public string retinfo = string.Empty;
        private readonly TextBox[] boxes;

        protected FrmRetInput(params string[] captions)
        {
            this.Text = "退货信息";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.TopMost = true;
            boxes = new TextBox[captions.Length];
            int y = 20;
            for (int i = 0; i < captions.Length; i++)
            {
                this.Controls.Add(new Label { Text = captions[i], Location = new Point(20, y + 3), AutoSize = true });
                boxes[i] = new TextBox { Location = new Point(130, y), Width = 220 };
                this.Controls.Add(boxes[i]);
                y += 35;
            }
            Button btnOk = new Button { Text = "确定", Location = new Point(190, y + 5) };
            Button btnCancel = new Button { Text = "取消", Location = new Point(275, y + 5) };
            btnOk.Click += (s, e) =>
            {
                foreach (TextBox box in boxes)
                {
                    if (box.Text.Trim().Length == 0)
                    {
                        box.Focus();
                        return;
                    }
                }
                retinfo = string.Join("/", Array.ConvertAll(boxes, b => b.Text.Trim()));
                this.Close();
            };
            btnCancel.Click += (s, e) => { retinfo = string.Empty; this.Close(); };
            this.Controls.Add(btnOk);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(370, y + 45);
        }
    }

    /// <summary>
    /// 退货录入原付款二维码信息
    /// </summary>
    public class FrmBankchooseretinput092 : FrmRetInput
    {
        public FrmBankchooseretinput092() : base("原付款码：") { }
    }

    /// <summary>
    /// 退货录入原付款码与原订单号（retinfo 为 "付款码/订单号"）
    /// </summary>
    public class FrmBankchooseretinput029 : FrmRetInput
    {
        public FrmBankchooseretinput029() : base("原付款码：", "原订单号：") { }
    }

    /// <summary>
    /// 退货录入原交易的二维码信息
    /// </summary>
    public class FrmBankchooseretinput057 : FrmRetInput
    {
        public FrmBankchooseretinput057() : base("原二维码信息：") { }
    }

    /// <summary>
    /// 手工确认的交易退货时录入原卡号与原批次号（retinfo 为 "卡号/批次号"）
    /// </summary>
    public class FrmBankchooseretinput073 : FrmRetInput
    {
        public FrmBankchooseretinput073() : base("原卡号：", "原批次号：") { }
    }

    /// <summary>
    /// 查询扫码交易时录入原订单号（接口407）
    /// </summary>
    public class FrmBankchooseretinput367 : FrmRetInput
    {
        public FrmBankchooseretinput367() : base("原订单号：") { }
    }

    /// <summary>
    /// 手工确认的交易退货时录入原参考号
    /// </summary>
    public class FrmBankchooseretinput0731 : FrmRetInput
    {
        public FrmBankchooseretinput0731() : base("原参考号：") { }
    }

    /// <summary>
    /// 重打指定交易时录入原交易参考号（接口347）
    /// </summary>
    public class FrmBankchooseinput347 : FrmRetInput
    {
        public FrmBankchooseinput347() : base("原参考号：") { }
    }

    /// <summary>
    /// 补录交易时录入银行卡号（接口181，取前6位）
    /// </summary>
    public class FrmBankchooseinput098 : FrmRetInput
    {
        public FrmBankchooseinput098() : base("银行卡号：") { }
    }

    /// <summary>
    /// 是否询问：bankNo 为 "是" 或 "否"
    /// </summary>
    public class FrmYesNoQuery : Form
    {
        public string bankNo = string.Empty;

        protected FrmYesNoQuery(string question)
        {
            this.Text = "交易查询";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.TopMost = true;
            this.ClientSize = new Size(340, 110);
            Label lbl = new Label { Text = question, Location = new Point(20, 20), AutoSize = true };
            Button btnYes = new Button { Text = "是", Location = new Point(150, 65) };
            Button btnNo = new Button { Text = "否", Location = new Point(240, 65) };
            btnYes.Click += (s, e) => { bankNo = "是"; this.Close(); };
            btnNo.Click += (s, e) => { bankNo = "否"; this.Close(); };
            this.AcceptButton = btnYes;
            this.CancelButton = btnNo;
            this.Controls.AddRange(new Control[] { lbl, btnYes, btnNo });
        }
    }

    /// <summary>
    /// 扫码交易结果未知时询问是否查询
    /// </summary>
    public class FrmBankSelectquery0981 : FrmYesNoQuery
    {
        public FrmBankSelectquery0981() : base("交易结果未知，是否查询交易结果？") { }
    }

    /// <summary>
    /// 扫码交易结果未知时询问是否查询
    /// </summary>
    public class FrmBankSelectquery098 : FrmYesNoQuery
    {
        public FrmBankSelectquery098() : base("交易结果未知，是否查询交易结果？") { }
    }

    /// <summary>
    /// 交易结果未知时询问是否查询
    /// </summary>
    public class FrmBankSelectquery060 : FrmYesNoQuery
    {
        public FrmBankSelectquery060() : base("交易结果未知，是否查询交易结果？") { }
    }

    /// <summary>
    /// 银行卡交易结果未知时询问是否补录查询
    /// </summary>
    public class FrmBankSelectquery305 : FrmYesNoQuery
    {
        public FrmBankSelectquery305() : base("银行卡交易结果未知，是否查询交易结果？") { }
    }

    /// <summary>
    /// 交易方式选择：bankNo 为 "银行卡" 或 "扫码支付"，取消时为空
    /// </summary>
    public class FrmBankSelect060 : Form
    {
        public string bankNo = string.Empty;

        public FrmBankSelect060()
        {
            this.Text = "交易方式选择";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.TopMost = true;
            this.KeyPreview = true;
            this.ClientSize = new Size(340, 90);
            Button btnCard = new Button { Text = "银行卡(F1)", Location = new Point(20, 25), Size = new Size(140, 35) };
            Button btnCode = new Button { Text = "扫码支付(F2)", Location = new Point(180, 25), Size = new Size(140, 35) };
            btnCard.Click += (s, e) => { bankNo = "银行卡"; this.Close(); };
            btnCode.Click += (s, e) => { bankNo = "扫码支付"; this.Close(); };
            this.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.F1) btnCard.PerformClick();
                else if (e.KeyCode == Keys.F2) btnCode.PerformClick();
                else if (e.KeyCode == Keys.Escape) { bankNo = string.Empty; this.Close(); }
            };
            this.Controls.AddRange(new Control[] { btnCard, btnCode });
        }
    }
}

namespace dotNetPOS
{
    /// <summary>
    /// 扫码交易结果未知时补录：录入交易单号（bankNo 为单号），ESC 取消时 bankNo 为 "ESC"
    /// </summary>
    public class FrmBankSelectquery107 : Form
    {
        public string bankNo = "ESC";

        public FrmBankSelectquery107()
        {
            this.Text = "交易补录";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.TopMost = true;
            this.ClientSize = new Size(360, 110);
            TextBox txtNo = new TextBox { Location = new Point(20, 45), Width = 320 };
            Label lbl = new Label { Text = "交易结果未知，请录入交易单号查询（ESC 取消）：", Location = new Point(20, 15), AutoSize = true };
            Button btnOk = new Button { Text = "确定", Location = new Point(180, 75) };
            Button btnEsc = new Button { Text = "取消", Location = new Point(265, 75) };
            btnOk.Click += (s, e) =>
            {
                if (txtNo.Text.Trim().Length == 0)
                {
                    txtNo.Focus();
                    return;
                }
                bankNo = txtNo.Text.Trim();
                this.Close();
            };
            btnEsc.Click += (s, e) => { bankNo = "ESC"; this.Close(); };
            this.AcceptButton = btnOk;
            this.CancelButton = btnEsc;
            this.Controls.AddRange(new Control[] { lbl, txtNo, btnOk, btnEsc });
        }
    }
}
