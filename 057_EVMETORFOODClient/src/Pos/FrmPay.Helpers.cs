/*
 * Helpers for the payment form: a set of discount kinds, tests on payment and sale flow records,
 * the total already paid from one stored-value card, and a delegate type.
 */
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Client.Properties;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using System;
using FrmBase = EVMETOR.Win.FrmBase;
using System.Data;
using System.Linq;
using EVMETOR.FOOD.BLL;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// POS结算付款主窗口
    /// </summary>
    public partial class FrmPay : FrmBase
    {
        //全部折扣类型
        enum AllPrcDisType
        {
            PrcDis = 3,//特价折扣
            Prc = 2,//特价
            Dis = 1,//折扣
            None = 0,//无折扣
        }

        #region 第三方支付支付成功回调...

        /// <summary>
        /// Both tests compare pay_way to "SAV" exactly, with no trimming or case folding.
        /// </summary>
        private static bool HasZfNo(t_rm_payflow a)
        {
            return a.pay_way == "SAV";
        }

        private static bool HasSavNo(t_rm_payflow a)
        {
            return a.pay_way == "SAV";
        }

        #endregion

        #region POS断电消单...

     
        /// <summary>
        /// 获取某张储值卡在未买单之前付款流水中的储值付款金额
        /// </summary>
        private decimal GetXfSavingOfOneCard(string cardId)
        {
            // Card numbers match regardless of case and surrounding spaces, while memo must equal
            // the text exactly after trimming; with no matching flow the sum is 0.
            return
                this._listPayFlow.Where(a => a.pay_way == "SAV" && a.card_no.Trim().ToUpper() == cardId.Trim().ToUpper() && a.memo.Trim() == ("储值卡付款"))
                    .Sum(a => a.pay_amount);
        }
        #endregion

        #region 未买单商品....



        /// <summary>
        /// 是否生鲜小票
        /// </summary>
        private static bool IsFreSque(t_rm_saleflow m)
        {
            // Only the exact value "1" counts as a fresh receipt.
            return m.fresh_sque == "1";
        }


        #endregion

        #region 打开钱箱事件 退出系统事件...
        /// <summary>
        /// Fits any parameterless void method, such as this form's Close.
        /// </summary>
        private delegate void DelegateClose();


        #endregion
    }
}
