using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 浦思支付付款结果（接口268）：status "02" 成功（Msg 为终端应答 JSON），"03" 取消；flag "1" 银行卡，"2" 扫码
    /// </summary>
    public class PUSIPayRetParam
    {
        public string status { get; set; } = "03";
        public string Msg { get; set; } = string.Empty;
        public string flag { get; set; } = string.Empty;
    }

    /// <summary>
    /// 浦思支付付款（接口268）：不扫付款码为银行卡消费（pstransid "01"），扫入付款码为扫码消费（"92"，同接口407），
    /// 确定后经 PSMIS.dll 的 PosTransCmd 交易，应答码 "00" 为成功
    /// </summary>
    public class FrmPUSIPayInit : Form
    {
        [DllImport(@"c:\PUSI\PSMIS.dll", EntryPoint = "PosTransCmd", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern int PosTransCmd(StringBuilder str_input, StringBuilder str_output);

        public PUSIPayRetParam RetInfo = new PUSIPayRetParam();

        private readonly BankParm _input;
        private readonly TextBox txtPayCode = new TextBox();
        private readonly Button btnOk = new Button { Text = "确定" };
        private readonly Button btnCancel = new Button { Text = "取消" };

        public FrmPUSIPayInit(BankParm input)
        {
            _input = input;
            this.Text = "浦思支付";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(360, 170);
            this.Controls.Add(new Label { Text = "金  额：" + input.Amount.ToString("0.00"), Location = new Point(30, 22), AutoSize = true });
            this.Controls.Add(new Label { Text = "付款码：", Location = new Point(30, 60), AutoSize = true });
            this.Controls.Add(new Label { Text = "（刷银行卡时不填）", Location = new Point(100, 85), AutoSize = true });
            txtPayCode.Location = new Point(100, 56);
            txtPayCode.Width = 220;
            btnOk.Location = new Point(150, 120);
            btnCancel.Location = new Point(240, 120);
            btnOk.Click += (s, e) => { Pay(txtPayCode.Text.Trim()); this.Close(); };
            btnCancel.Click += (s, e) => this.Close();
            this.Controls.AddRange(new Control[] { txtPayCode, btnOk, btnCancel });
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }

        /// <summary>
        /// 发起消费：付款码为空走银行卡
        /// </summary>
        private void Pay(string payCode)
        {
            PUSIPayPosData pos = new PUSIPayPosData();
            pos.amt = Convert.ToInt32(_input.Amount * 100).ToString().PadLeft(12, '0');
            pos.orderNo = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            if (payCode.Length == 0)
            {
                RetInfo.flag = "1";
                pos.pstransid = "01";
            }
            else
            {
                RetInfo.flag = "2";
                pos.pstransid = "92";
                pos.qrCode = payCode;
            }
            try
            {
                string str_input = HttpClient.SerializeObject_new(pos);
                GLog.WriteLog("浦思支付传入：" + str_input);
                StringBuilder outStr = new StringBuilder(Util.Space(4096));
                PosTransCmd(new StringBuilder(str_input), outStr);
                string str_output = HttpClient.Unicode2String(outStr.ToString().Trim());
                GLog.WriteLog("浦思支付返回：" + str_output);
                PUSIPayRetData ret = HttpClient.DeserializeObject<PUSIPayRetData>(str_output);
                if (ret != null && ret.rspCode == "00")
                {
                    RetInfo.status = "02";
                    RetInfo.Msg = str_output;
                }
                else
                {
                    RetInfo.status = "01";
                    RetInfo.Msg = "付款失败：" + (ret != null ? ret.rspMsg : str_output);
                }
            }
            catch (Exception ex)
            {
                GLog.WriteLog("浦思支付异常：" + ex.Message);
                RetInfo.status = "01";
                RetInfo.Msg = "连接浦思终端失败：" + ex.Message;
            }
        }
    }
}
