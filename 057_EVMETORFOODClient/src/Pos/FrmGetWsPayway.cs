/*
 * Asks the user to confirm a delivery payment-back amount and to choose a payment method. The
 * constructor puts the amount in the title and fills a drop-down with the methods from PayBll,
 * minus a fixed set of codes. OK copies the selected code into RetPayWay before calling the base
 * OK handler, and the Y and N keys stand in for the two buttons.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;

namespace EVMETOR.FOOD.Client.Pos
{
    using t_bd_payment_info = EVMETOR.FOOD.Base.t_bd_payment_info;
    public partial class FrmGetWsPayway : FrmChild
    {
        /// <summary>
        /// 返回付款方式
        /// </summary>
        public string RetPayWay { get { return _retPayWay; } }
        /// <summary>
        /// Starts as "RMB", so RetPayWay has a value even if OK never runs.
        /// </summary>
        private string _retPayWay = "RMB";

        public FrmGetWsPayway(decimal amt)
        {
            InitializeComponent();

            this.lbTitle.Text = string.Format("是否确认外送回款为[{0}]元!", amt);

            cbbPayWay.Items.Clear();

            // The members are set before DataSource is assigned, so SelectedValue yields the
            // pay_way code and the list shows pay_name.
            cbbPayWay.ValueMember = "pay_way";
            cbbPayWay.DisplayMember = "pay_name";
            List<t_bd_payment_info> _payments = new PayBll().GetPayWayInfo();
            // The loop walks backward so RemoveAt(i) never shifts entries not yet visited. Listed
            // codes hit break and are removed, and every other code takes continue and stays. For
            // example, [RMB, VIP, CRD] becomes [RMB].
            for (int i = _payments.Count - 1; i >= 0 ; i--)
            {
                switch (_payments[i].pay_way)
                {
                    case "CHG":
                        break;
                    case "ORD":
                        break;
                    case "SHC":
                        break;
                    case "DJF":
                        break;
                    case "GZH":
                        break;
                    case "KZ":
                        break;
                    case "VIP":
                        break;
                    case "SHP":
                        break;
                    case "CRD":
                        break;
                    case "SAV":
                        break;
                    case "WXZ":
                        break;
                    case "ZFB":
                        break;
                    default:
                        continue;
                }
                _payments.RemoveAt(i);
            }
            this.cbbPayWay.DataSource = _payments;
            // Preselects the entry whose code is "RMB" when the list holds one.
            cbbPayWay.SelectedValue = "RMB";

        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Reads the pay_way code of the chosen row.
            _retPayWay = cbbPayWay.SelectedValue.ToString();
            base.btnOK_Click(sender, e);
        }

        protected override void KeyDownEvent(object sender, KeyEventArgs e)
        {
            // Y and N call the OK and Esc handlers with null sender and arguments.
            if (e.KeyCode == Keys.Y)
            {
                this.btnOK_Click(null, null);
            }
            else if (e.KeyCode == Keys.N)
            {
                this.btnEsc_Click(null, null);
            }
        }
    }
}
