using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Vip;

namespace EVMETOR.AutoOrder.UCControl
{
    /// <summary>
    /// 放在券格(tlpElecItems)中的按钮,Tag为券的适用类型字母(a/c/d/e/f/g)
    /// </summary>
    public class TableLayoutControl : Button
    {
    }

    /// <summary>
    /// 电子券按钮:TagModel为该券(菜品券按钮为该菜品),IsHand为已使用
    /// </summary>
    public class TabelLayoutButton : TableLayoutControl
    {
        public dynamic TagModel { get; set; }

        public bool IsHand { get; set; }
    }

    /// <summary>
    /// 生成电子券按钮
    /// </summary>
    public static class PaymentButtonFactory
    {
        /// <summary>
        /// 第index张券的按钮:显示券名,Tag为其适用类型
        /// </summary>
        public static TabelLayoutButton CreateTicket(VipMemberTicketModel model, int index)
        {
            if (model == null) return null;
            return new TabelLayoutButton
            {
                TagModel = model,
                Tag = model.Flagscope,
                Name = "btnTicket" + index,
                Text = model.Voucher_Type_Name,
                TextAlign = ContentAlignment.MiddleLeft,
                Dock = DockStyle.Fill,
                Font = new Font("微软雅黑", 12.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
                ForeColor = Color.White,
                BackColor = Color.FromArgb(70, 170, 230),
                FlatStyle = FlatStyle.Flat
            };
        }

        /// <summary>
        /// 第index个菜品券菜品的按钮:显示菜名与券名,TagModel为该菜品;菜品已有折扣(ChDisNo)时显示usedText
        /// </summary>
        public static TabelLayoutButton CreateTicketDish(OrderDishModel dish, int index, string usedText)
        {
            if (dish == null || dish.VipDishTicket == null) return null;
            return new TabelLayoutButton
            {
                TagModel = dish,
                Name = "btnTicketDish" + index,
                Text = dish.ChDishName + "\r\n" + (string.IsNullOrWhiteSpace(dish.ChDisNo) ? dish.VipDishTicket.TicketName : usedText),
                Dock = DockStyle.Fill,
                Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
                ForeColor = Color.White,
                BackColor = Color.FromArgb(70, 170, 230),
                FlatStyle = FlatStyle.Flat
            };
        }
    }

    /// <summary>
    /// 券按钮上的说明标签
    /// </summary>
    public static class UCControlHelper
    {
        public static Label CreateLable()
        {
            return CreateLable(new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))));
        }

        public static Label CreateLable(Font font)
        {
            return new Label
            {
                Font = font,
                ForeColor = Color.White,
                BackColor = Color.Transparent,
                TextAlign = ContentAlignment.MiddleCenter,
                Dock = DockStyle.Fill,
                Margin = new Padding(0)
            };
        }

        /// <summary>
        /// 折扣券的折扣标签,放在按钮右侧,支付方式名为其提示
        /// </summary>
        public static Label CreateLableForPayModes(PayModeModel payMode, Button button)
        {
            Label lbl = CreateLable(new Font("微软雅黑", 12.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))));
            lbl.Dock = DockStyle.Right;
            lbl.Size = new Size(100, 20);
            lbl.Tag = payMode;
            button.Controls.Add(lbl);
            return lbl;
        }
    }
}
