using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Middleware.Models.BaseData;

namespace EVMETOR.AutoOrder.Forms
{
    /// <summary>
    /// 选择赠菜:选中后_CurrentPresent为所选赠菜,DialogResult为Yes
    /// </summary>
    public class FrmDishPresentDetail : EVMETOR.Win.FrmBase
    {
        public DishPresentDetailModel _CurrentPresent;

        public FrmDishPresentDetail(IList<DishPresentDetailModel> presents)
        {
            var body = KioskDialog.Setup(this, "请选择赠菜", new System.Drawing.Size(520, 520));
            foreach (var present in presents)
            {
                var item = present;
                string spec = string.IsNullOrWhiteSpace(item.vch_spec) ? "" : "(" + item.vch_spec.Trim() + ")";
                var btn = KioskDialog.CreateButton(item.vch_dishname + spec + " x" + item.num_qty.ToString("0.##"), new System.Drawing.Size(460, 60));
                btn.Click += (s, e) => { _CurrentPresent = item; DialogResult = DialogResult.Yes; Close(); };
                body.Controls.Add(btn);
            }
            KioskDialog.AddButton(this, "取消", (s, e) => { DialogResult = DialogResult.Cancel; Close(); });
        }
    }
}
