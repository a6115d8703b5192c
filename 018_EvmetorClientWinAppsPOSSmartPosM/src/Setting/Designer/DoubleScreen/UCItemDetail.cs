/*
 * A WinForms row for one order item that shows its name, quantity, amount and add-on text,
 * refreshed through Reload.
 */
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.DoubleScreen
{
    public partial class UCItemDetail : UserControl
    {
        public UCItemDetail()
        {
            InitializeComponent();
           
        }

        /// <summary>
        /// 重新加载数据
        /// </summary>
        /// <param name="name">商品名称</param>
        /// <param name="num">商品数量</param>
        /// <param name="money">商品金额</param>
        /// <param name="additional">商品加料</param>
        public void Reload(string name, decimal num, decimal money, string additional)
        {
            // Names longer than 15 characters keep their first 15 characters plus "...". A
            // 20-character name becomes 18 characters long.
            if (name != null && name.Length > 15)
            {
                name = name.Substring(0, 15) + "...";
            }
            lblItemName.Text = name;
            // Quantity and amount use decimal's default formatting; for example, 2.50m shows as "x
            // 2.50".
            lblItemNum.Text = "x " + num;
            lblItemMoney.Text = "￥" + money;
            lblItemAdditional.Text = additional;
        }
    }
}
