using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Win;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Client.Common;

namespace EVMETOR.AutoOrder.Forms
{
    /// <summary>
    /// 品项定位(按菜品):勾选点餐界面显示的菜品,保存为设置BusinessType.DishPoint(以逗号分隔的菜品编号),
    /// 点餐界面在DishPosition为2时只显示这些菜品
    /// </summary>
    public class FrmDishPosition : FrmBase
    {
        private readonly CheckedListBox _lstDish;
        private IList<DishModel> _allDishes = new List<DishModel>();

        public FrmDishPosition()
        {
            var body = KioskDialog.Setup(this, "品项定位", new System.Drawing.Size(560, 640));
            _lstDish = new CheckedListBox { Width = 500, Height = 460, CheckOnClick = true };
            body.Controls.Add(_lstDish);
            KioskDialog.AddButton(this, "取消", (s, e) => { DialogResult = DialogResult.Cancel; Close(); });
            KioskDialog.AddButton(this, "保存", (s, e) => Save());
            Load += FrmDishPosition_Load;
        }

        private void FrmDishPosition_Load(object sender, EventArgs e)
        {
            _allDishes = ServiceProxy.Create<IDishService>().GetAllDishes(false, true) ?? new List<DishModel>();
            string dishProperty = ClientConfig.Current.GetSetting("BusinessType.DishPoint");
            string[] settingDish = string.IsNullOrEmpty(dishProperty)
                ? new string[] { }
                : dishProperty.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (DishModel dish in _allDishes)
            {
                _lstDish.Items.Add(dish.ChDishno.Trim() + " " + dish.VchDishname, settingDish.Contains(dish.ChDishno.Trim()));
            }
        }

        private void Save()
        {
            List<string> selected = new List<string>();
            for (int i = 0; i < _allDishes.Count; i++)
            {
                if (_lstDish.GetItemChecked(i)) selected.Add(_allDishes[i].ChDishno.Trim());
            }
            // As with the series positions, an empty selection is refused and nothing is saved.
            if (selected.Count == 0)
            {
                MsgBox.Information("请至少勾选一项！", "");
                return;
            }
            ClientConfig.Current.SaveSetting("BusinessType.DishPoint", string.Join(",", selected));
            MsgBox.Information("保存成功！", "");
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
