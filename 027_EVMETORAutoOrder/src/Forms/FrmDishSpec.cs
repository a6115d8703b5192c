using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Middleware.Models.BaseData;

namespace EVMETOR.AutoOrder.Forms
{
    /// <summary>
    /// 选择菜品规格:选中后CurrentSpec为所选规格,DialogResult为Yes
    /// </summary>
    public class FrmDishSpec : EVMETOR.Win.FrmBase
    {
        public DishSpecModel CurrentSpec { get; private set; }

        public FrmDishSpec(IList<DishSpecModel> specs)
        {
            var body = KioskDialog.Setup(this, "请选择规格", new System.Drawing.Size(520, 480));
            if (specs != null)
            {
                foreach (var spec in specs)
                {
                    var item = spec;
                    var btn = KioskDialog.CreateButton((item.VchSpec ?? "").Trim() + (item.NumPrice1.HasValue ? "  ￥" + item.NumPrice1.Value.ToString("0.00") : ""), new System.Drawing.Size(460, 60));
                    btn.Click += (s, e) => { CurrentSpec = item; DialogResult = DialogResult.Yes; Close(); };
                    body.Controls.Add(btn);
                }
            }
            KioskDialog.AddButton(this, "取消", (s, e) => { DialogResult = DialogResult.Cancel; Close(); });
        }
    }
}
