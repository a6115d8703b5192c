using System;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.IPMS;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    /// <summary>
    /// 客房挂账：按房号查在住客人（账户、余额、挂账限额、剩余次数），把金额（不超过未付金额）挂到该客人的房账户
    /// </summary>
    public class FrmIPMSRoom : FrmPayBase
    {
        public TextBox txtRoomNo = new TextBox();
        public TextBox txtPayAmount = new TextBox();
        public Label lblGuest = new Label();
        public Label lblNote = new Label();
        public Button btnSearch = new Button();
        public Button btnConfirm = new Button();
        public Button btnCancel = new Button();

        private IPMSProxy m_proxy = new IPMSProxy();
        private CustomerInfom m_customer;

        public FrmIPMSRoom()
        {
            this.PayModeCode = "IPMS_GZ";
            this.Size = new Size(520, 400);
            Label title = new Label();
            title.Text = "客房挂账";
            title.Font = new Font("微软雅黑", 16F);
            title.SetBounds(20, 15, 460, 36);
            AddField("房号", txtRoomNo, 65);
            btnSearch.Text = "查询";
            btnSearch.SetBounds(390, 65, 90, 34);
            btnSearch.Click += (s, e) => Search();
            lblGuest.SetBounds(20, 110, 460, 70);
            AddField("挂账金额", txtPayAmount, 190);
            lblNote.ForeColor = Color.Red;
            lblNote.SetBounds(20, 240, 460, 40);
            btnConfirm.Text = "确认";
            btnConfirm.SetBounds(250, 290, 110, 44);
            btnConfirm.Click += (s, e) => Save();
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(370, 290, 110, 44);
            contentPanel.Controls.AddRange(new Control[] { title, btnSearch, lblGuest, lblNote, btnConfirm, btnCancel });
            this.CancelButton = btnCancel;
        }

        private void AddField(string _text, TextBox _box, int _top)
        {
            Label label = new Label();
            label.Text = _text;
            label.SetBounds(20, _top + 4, 90, 30);
            _box.Font = new Font("微软雅黑", 14F);
            _box.SetBounds(115, _top, 260, 34);
            contentPanel.Controls.Add(label);
            contentPanel.Controls.Add(_box);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            txtPayAmount.Text = MaxAmount.ToString("0.##");
        }

        /// <summary>
        /// 按房号查在住客人；查不到或出错时提示
        /// </summary>
        public void Search()
        {
            m_customer = null;
            lblGuest.Text = "";
            string roomNo = txtRoomNo.Text.Trim();
            if (string.IsNullOrEmpty(roomNo))
            {
                lblNote.Text = "提示：请输入房号！";
                return;
            }
            try
            {
                m_customer = m_proxy.GetCustomerInfom(roomNo);
            }
            catch (Exception ex)
            {
                lblNote.Text = "查询房号失败：" + ex.Message;
                return;
            }
            if (m_customer == null)
            {
                lblNote.Text = string.Format("提示：房号[{0}]没有在住客人！", roomNo);
                return;
            }
            lblNote.Text = "";
            lblGuest.Text = string.Format("客人：{0}    房号：{1}\n余额：{2}    挂账限额：{3}    剩余次数：{4}", m_customer.Gname, m_customer.RmNo, m_customer.Balance.ToString("0.##"), m_customer.PosLimit.ToString("0.##"), m_customer.Tleft);
        }

        /// <summary>
        /// 挂账：须先查到客人，金额大于0且不超过未付金额；酒店系统拒绝时提示并留在窗口
        /// </summary>
        public void Save()
        {
            if (m_customer == null)
            {
                lblNote.Text = "提示：请先查询房号！";
                return;
            }
            decimal amount;
            if (!decimal.TryParse(txtPayAmount.Text.Trim(), out amount) || amount <= 0)
            {
                lblNote.Text = "提示：请输入正确的挂账金额！";
                return;
            }
            if (amount > MaxAmount)
            {
                lblNote.Text = string.Format("提示：挂账金额不能大于未付金额[{0}]！", MaxAmount.ToString("0.##"));
                return;
            }
            BaseResponse response;
            try
            {
                response = m_proxy.DoRalvibexPost(new DoRalvibexPostRequest()
                {
                    ralvibexId = m_customer.RalvibexId,
                    rmNo = m_customer.RmNo,
                    itemCode = m_proxy.IPMSBingSouce.ITransactionCode,
                    outlet = m_proxy.IPMSBingSouce.IOutletName,
                    amount = amount,
                    refno = SaleOrder?.OrderNo,
                    inputer = SysEnvironment.LoginData?.OperatorData?.UserName,
                    descript = "餐饮挂账"
                });
            }
            catch (Exception ex)
            {
                lblNote.Text = ex.Message;
                return;
            }
            if (response == null || response.errCode != "0")
            {
                lblNote.Text = "挂账失败：" + (response == null ? "" : response.errText + response.errCode);
                return;
            }
            PayAmount = amount;
            TradeNo = response.transId;
            ReferenceNo = m_customer.RmNo;
            Memo = string.Format("房号{0} {1}", m_customer.RmNo, m_customer.Gname);
            DialogResult = DialogResult.OK;
        }
    }
}
