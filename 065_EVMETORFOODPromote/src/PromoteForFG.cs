/*
 * Shows a gift-selection dialog for a promotion plan and, once the cashier confirms it, adds each
 * chosen gift to the sale as a line with sell_way "C". When the plan's Multiple_Flag is "1", the
 * plan's SaleQty divided by Buy_Qty_Money, with the fraction dropped, sets how many times the gift
 * can be given. Rule MQ or MA plans use the cross-sell form, and every other rule uses FrmSend.
 */
using System;
using EVMETOR.FOOD.Base;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Promote
{
    class PromoteForFG
    {
        public bool ExecResultFG(List<t_rm_saleflow> listSaleFlow, t_rm_plan_master master, bool IsNotPosCxMaMultiple, bool IsNonStockSale, decimal gift_num)
        {
            int Multiple = 1;
            if (master.Multiple_Flag.Equals("1"))
            {
                decimal deSaleQty = master.SaleQty;
                if (deSaleQty <= 0) return false;
                if (master.Buy_Qty_Money > 0)
                {
                    // Integer cast drops the fraction: SaleQty 7 with Buy_Qty_Money 3 gives 2.33,
                    // so Multiple is 2. If Buy_Qty_Money is 0 or less, Multiple stays 1.
                    Multiple = (int)(deSaleQty / master.Buy_Qty_Money);
                }
            }
            bool isOK = false;
            List<PromoteGift> listGift = new List<PromoteGift>();
            if (master.rule_no == "MQ" || master.rule_no == "MA")
            {
                FrmSendForCrossCB frm = new FrmSendForCrossCB(master);
                DialogResult diaResult = frm.ShowDialog();
                isOK = diaResult == DialogResult.OK;
                if (isOK) listGift = frm.LstPromoteGift;
            }
            else
            {
                FrmSend frm = new FrmSend(master, Multiple);
                DialogResult diaResult = frm.ShowDialog();
                isOK = diaResult == DialogResult.OK;
                if (isOK) listGift = frm.LstPromoteGift;
            }
            // A cancelled dialog adds nothing, but the method still returns true.
            if (isOK)
            {
                foreach (PromoteGift item in listGift)
                {
                    ItemBll itemBll = new ItemBll();
                    decimal saleedQty = 0;//加盟店所售数
                    // Gift lines added earlier in this loop are counted here too, so the same item
                    // picked twice reserves stock for both.
                    foreach (t_rm_saleflow sale in listSaleFlow)
                    {
                        if (sale.item_no == item.Item_No) saleedQty += sale.sale_qnty;
                    }
                    //判断加盟店库存不为不够
                    decimal itemStockQty = itemBll.GetItemStockQty(master.branch_no, item.Item_No);
                    // The gift plus what is already sold must fit in stock. With stock 5, 3 sold
                    // and a gift of 3, 5 < 6 refuses. Gifts added before this point stay in the
                    // list.
                    if (item.Item_Stock && itemStockQty < item.Gift_Qty + saleedQty && !IsNonStockSale && !AppInfo.EnableWCF)
                    {
                        EVMETOR.Renbenor.Common.MsgBox.Show("赠送商品库存不足,不允许赠送");
                        return false;
                    }
                    //将赠送的商品信息作为saleFlow保存
                    t_rm_saleflow healthPointSale = itemBll.GetItemInfo(master.branch_no, item.Item_No, item.Gift_Qty, false, false);
                    // If the item lookup returns null, the gift is skipped without a message.
                    if (healthPointSale != null)
                    {
                        healthPointSale.sell_way = "C";
                        healthPointSale.sale_qnty = item.Gift_Qty;
                        decimal resPrice = 0;
                        PromotionHelper.SetResultToSaleflow(healthPointSale, resPrice, master.plan_no);
                        listSaleFlow.Add(healthPointSale);
                    }
                }
            }
            return true;
        }
    }
}
