/*
 * Handles the click events of the member payment control. At load, IsChooseNP shows or hides the
 * NP label and the meal-time, order-way, dining-type and table-number buttons as one group. The
 * meal-time, order-way and dining-type buttons then act as a radio group. Clicking one that is not
 * selected selects it, clears the other two, and then sets the enabled and selected state of the
 * dining-type and table-number buttons, using the cached restaurant MealTimeType where it applies.
 * The ticket, number-board, discount, payment and payer handlers have empty bodies, so their
 * clicks change nothing here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EVMETOR.Hardware;
using EVMETOR.Win;
using EVMETOR.Win.Controls;


namespace EVMETOR.AutoOrder.UCControl
{
    public partial class UCMemberPay : UserControl
    {
        #region 事件区..End

        #region 消费方式选择(无人机方式下)..End
        /// <summary>
        /// IsChooseNP is read only here, when the control loads, and sets all five controls to the
        /// same visibility.
        /// </summary>
        private void UCMemberPay_Load(object sender, EventArgs e)
        {
            if (this.IsChooseNP)
            {
                lblNP.Visible = true;
                btnMealTime.Visible = true;
                btnOrderWay.Visible = true;
                btnDiningType.Visible = true;
                btnTableNumber.Visible = true;
            }
            else
            {
                lblNP.Visible = false;
                btnMealTime.Visible = false;
                btnOrderWay.Visible = false;
                btnDiningType.Visible = false;
                btnTableNumber.Visible = false;
            }
        }
        private void btnMealTime_ClickEx(object sender, EventArgs e)
        {
            // Clicking an already selected button returns at once, so a second click never
            // deselects it and the state changes below do not run again.
            if (btnMealTime.Selected == false)
                btnMealTime.Selected = true;
            else
                return;
            // Only the other two radio buttons are cleared here; the table-number button is left
            // to the switch, and any MealTimeType other than 1 or 2 leaves it and the dining-type
            // button as they were.
            btnOrderWay.Selected = false;
            btnDiningType.Selected = false;

            // With MealTimeType 1, dining type and table number are disabled and deselected. With
            // 2, both are enabled and dining type is selected, so meal time and dining type end up
            // selected together.
            switch (EVMETORCache.RestInfo.MealTimeType)
            {
                case 1://正餐选项
                    btnDiningType.Enabled = false;
                    btnTableNumber.Enabled = false;
                    btnDiningType.Selected = false;
                    btnTableNumber.Selected = false;
                    break;
                case 2://正餐选项
                    btnDiningType.Enabled = true;
                    btnTableNumber.Enabled = true;
                    btnDiningType.Selected = true;
                    btnTableNumber.Selected = false;
                    break;
                default:
                    break;
            }
        }
        private void btnOrderWay_ClickEx(object sender, EventArgs e)
        {
            if (btnOrderWay.Selected == false)
                btnOrderWay.Selected = true;
            else
                return;
            btnMealTime.Selected = false;
            btnDiningType.Selected = false;

            // Unlike the other two handlers, choosing order way disables and deselects dining type
            // and table number whatever the MealTimeType is.
            btnDiningType.Enabled = false;
            btnTableNumber.Enabled = false;
            btnDiningType.Selected = false;
            btnTableNumber.Selected = false;

        }
        private void btnDiningType_ClickEx(object sender, EventArgs e)
        {
            // The same guard as for meal time applies: a repeat click on the selected button is
            // ignored.
            if (btnDiningType.Selected == false)
                btnDiningType.Selected = true;
            else
                return;
            btnMealTime.Selected = false;
            btnOrderWay.Selected = false;

            // With MealTimeType 1, the selection just made is undone and the button is disabled,
            // so after the click none of the three radio buttons is selected. With 2, dining type
            // stays selected and table number becomes enabled but unselected.
            switch (EVMETORCache.RestInfo.MealTimeType)
            {
                case 1://正餐选项
                    btnDiningType.Enabled = false;
                    btnTableNumber.Enabled = false;
                    btnDiningType.Selected = false;
                    btnTableNumber.Selected = false;
                    break;
                case 2://正餐选项
                    btnDiningType.Enabled = true;
                    btnTableNumber.Enabled = true;
                    btnDiningType.Selected = true;
                    btnTableNumber.Selected = false;
                    break;
                default:
                    break;
            }


        }
        /// <summary>
        /// The table-number handler has an empty body, so selecting a table changes no state in
        /// this file.
        /// </summary>
        private void btnTableNumber_ClickEx(object sender, EventArgs e)
        {

        }
        #endregion

        #region 菜品券..Begin
        public void btnTicketDishTurnPage_ClickEx(object sender, EventArgs e)
        {

        }
        public void btnTicketDishClick_ClickEx(object sender, EventArgs e)
        {

        }
        #endregion

        #region 电子券..Begin
        public void btnTicketClick_ClickEx(object sender, EventArgs e)
        {

        }
        #endregion

        #region 右边操作区..Begin
        private void ucNumberBoard1_ClickEx(object sender, EventArgs e)
        {

        }

        private void btnNumberReset_ClickEx(object sender, EventArgs e)
        {

        }

        #endregion

        #region "优惠方式" 单选区..Begin

        /// <summary>
        ///银行积分支付
        /// </summary>
        private void btnBankIntegratedPay_ClickEx(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 优惠方式
        /// </summary>
        private void btnDircount_ClickEx(object sender, EventArgs e)
        {

        }

        #endregion

        #region "支付方式" 单选区..Begin

        /// <summary>
        /// 现金支付
        /// </summary>
        private void btnCash_ClickEx(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 银行卡..End
        /// </summary> 
        private void btnBankCardPay_ClickEx(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// This handler takes plain EventArgs, like the ClickEx handlers, and its body is empty, so
        /// the bank-card control's event has no effect here.
        /// </summary>
        private void ucBankCardPay_ClickSubwayCard(object sender, EventArgs eventArgs)
        {

        }

        /// <summary>
        /// 手机银行支付
        /// </summary>
        private void btnPhonePay_ClickEx(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 支付宝付款
        /// </summary>
        private void btnAlipay_ClickEx(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 微信付款
        /// </summary>
        private void btnWxPay_ClickEx(object sender, EventArgs e)
        {

        }

        #endregion

        #region "消费由谁出" 单选区..Begin

        /// <summary>
        /// 我请客 
        /// </summary>
        private void btnMyInvitation_ClickEx(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 单位出
        /// </summary>
        private void btnCompanyPay_ClickEx(object sender, EventArgs e)
        {

        }

        #endregion

        #endregion

        #region 方法区..Begin
      
        #endregion

        #region 变量区..Begin

        #endregion

    }
}
