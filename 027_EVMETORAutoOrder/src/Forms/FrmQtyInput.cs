using System.Windows.Forms;

namespace EVMETOR.AutoOrder.Forms
{
    /// <summary>
    /// 输入数量:确定时InputQty为输入的数量,DialogResult为Yes
    /// </summary>
    public class FrmQtyInput : EVMETOR.Win.FrmBase
    {
        private readonly NumericUpDown _num;

        public decimal InputQty { get; private set; }

        public FrmQtyInput()
        {
            var body = KioskDialog.Setup(this, "请输入数量", new System.Drawing.Size(420, 260));
            _num = new NumericUpDown { Minimum = 0, Maximum = 9999, DecimalPlaces = 0, Width = 360 };
            body.Controls.Add(_num);
            KioskDialog.AddButton(this, "取消", (s, e) => { DialogResult = DialogResult.Cancel; Close(); });
            KioskDialog.AddButton(this, "确定", (s, e) => { InputQty = _num.Value; DialogResult = DialogResult.Yes; Close(); });
        }

        /// <summary>
        /// 显示当前数量
        /// </summary>
        public void SetCurrentQty(decimal qty)
        {
            _num.Value = qty < _num.Minimum ? _num.Minimum : (qty > _num.Maximum ? _num.Maximum : qty);
        }
    }
}
