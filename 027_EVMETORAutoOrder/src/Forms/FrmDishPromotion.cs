using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.AutoOrder.UCControl;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.AutoOrder.Forms
{
    /// <summary>
    /// 菜品促销:列出本菜的促销菜品,参加时促销菜品作为本菜的明细加入点单,DialogResult为Yes
    /// </summary>
    public class FrmDishPromotion : EVMETOR.Win.FrmBase
    {
        /// <summary>本菜的促销明细</summary>
        public IList<DishPromotionDetailModel> _lstProDetail;

        private readonly OrderDishModel _dishModel;
        private readonly UCOrderDish _ucOrderDish;
        private readonly FlowLayoutPanel _body;

        public FrmDishPromotion(OrderDishModel dishModel, UCOrderDish ucOrderDish)
        {
            _dishModel = dishModel;
            _ucOrderDish = ucOrderDish;
            _body = KioskDialog.Setup(this, "菜品促销", new System.Drawing.Size(520, 480));
            KioskDialog.AddButton(this, "不参加", (s, e) => { DialogResult = DialogResult.No; Close(); });
            KioskDialog.AddButton(this, "参加", (s, e) => Join());
            Load += (s, e) =>
            {
                KioskDialog.AddLine(_body, (_dishModel.ChDishName ?? "").Trim() + " 促销：");
                foreach (var d in _lstProDetail ?? new List<DishPromotionDetailModel>())
                {
                    string spec = string.IsNullOrWhiteSpace(d.Spec) ? "" : "(" + d.Spec.Trim() + ")";
                    KioskDialog.AddLine(_body, d.DishName + spec + " x" + d.Num.ToString("0.##"));
                }
            };
        }

        private void Join()
        {
            _dishModel.SuitDetails = (_lstProDetail ?? new List<DishPromotionDetailModel>())
                .Select(d => new DishSuitSetModel { Dishno = d.Dishno, Spec = d.Spec, Num = d.Num, Suititem = d.IntId })
                .ToList();
            _ucOrderDish.AddSuitDishDetails(_dishModel, true);
            _ucOrderDish.RefreshSaleList();
            DialogResult = DialogResult.Yes;
            Close();
        }
    }
}
