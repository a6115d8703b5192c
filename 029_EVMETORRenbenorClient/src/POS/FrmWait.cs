using System;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Enums;

namespace EVMETOR.Renbenor.Client.POS
{
    /// <summary>
    /// 人工等待：条码支付已下单、买家还在付款（ORDER_SUCCESS_PAY_INPROCESS）时，收银员等顾客付完，
    /// 按“已付款”记为支付成功（TRADE_SUCCESS），按“取消”或关闭为交易关闭（TRADE_CLOSED）
    /// </summary>
    public class FrmWait : Form
    {
        public TradeStatus trade_status { get; private set; }

        public FrmWait(PayInfo payInfo)
            : this(payInfo.order_title)
        {
        }

        /// <summary>line B's till (054 PayInfo)</summary>
        public FrmWait(EVMETOR.FOOD.Base.PayInfo payInfo)
            : this(payInfo.order_title)
        {
        }

        private FrmWait(string orderTitle)
        {
            trade_status = TradeStatus.WAIT_BUYER_PAY;
            Text = "等待买家付款";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(360, 130);
            Controls.Add(new Label
            {
                Text = "等待买家付款：" + orderTitle + "\r\n顾客付款完成后按“已付款”。",
                Location = new Point(12, 12),
                Size = new Size(336, 60)
            });
            Button btnPaid = new Button { Text = "已付款", Location = new Point(176, 86), Size = new Size(80, 30) };
            Button btnCancel = new Button { Text = "取消", Location = new Point(268, 86), Size = new Size(80, 30) };
            btnPaid.Click += (s, e) => { trade_status = TradeStatus.TRADE_SUCCESS; Close(); };
            btnCancel.Click += (s, e) => Close();
            FormClosing += (s, e) =>
            {
                if (trade_status != TradeStatus.TRADE_SUCCESS)
                    trade_status = TradeStatus.TRADE_CLOSED;
            };
            Controls.Add(btnPaid);
            Controls.Add(btnCancel);
            CancelButton = btnCancel;
        }
    }
}
