/*
 * Adds gift items to a sale under a full-amount plan. A FrmSend dialog lets the user pick gifts
 * for the plan, and each picked gift is checked against branch stock. A new sale line built from
 * the item data is then marked as a promotion gift, priced, and appended to the sale list.
 * Returning false stops at the first gift short of stock, and gifts appended in earlier passes
 * stay in the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Promote
{
    public class PromoteForFI
    {
        public bool ExecResultFI(List<t_rm_saleflow> listSaleFlow, t_rm_plan_master master, bool IsNotPosCxMaMultiple, bool IsNonStockSale, decimal gift_num)
        {
            //满金额送商品功能
            //根据送下来的forResult字段的商品及召择商品送下来的步长*N个商品
            int dStepQty = 1;
            // The step of 1 passed to the dialog is fixed. Cancelling the dialog adds nothing and
            // still returns true.
            FrmSend forSend = new FrmSend(master, dStepQty);
            if (forSend.ShowDialog() == DialogResult.OK)
            {
                foreach (var item in forSend.LstPromoteGift)
                {
                    ItemBll ibll = new ItemBll();
                    Decimal tmpQty = 0;
                    // Sums the quantity of this gift already on the sale, so the stock check
                    // covers both the existing lines and the new gift quantity.
                    foreach (var flow in listSaleFlow)
                    {
                        if (flow.item_no == item.Item_No)
                        {
                            tmpQty += flow.sale_qnty;
                        }
                    }
                    Decimal instock = ibll.GetItemStockQty(master.branch_no, item.Item_No);
                    // The stock block applies only when the gift is stock-tracked, non-stock sale
                    // is off and AppInfo.EnableWCF is false. For example, stock 5 with 3 already
                    // on the sale and a gift of 3 gives 5 < 6, which blocks.
                    if (item.Item_Stock && instock < (item.Gift_Qty + tmpQty) && !IsNonStockSale
                        && !EVMETOR.FOOD.Common.AppInfo.EnableWCF)
                    {
                        EVMETOR.Renbenor.Common.MsgBox.Show("赠送商品库存不足,不允许赠送");
                        return false;
                    }
                    else
                    {
                        //得到选中的商品行进行计算
                        t_rm_saleflow curSaleFlow = ibll.GetItemInfo(master.branch_no, item.Item_No, item.Gift_Qty, false, false);
                        if (curSaleFlow != null)
                        {
                            //该商品计算出来的数量大于0将赠送的信息存放销售列表中
                            //加金额方式时，数量默认为1，现加商品(机器零头)方式按照参加的比例来加商品，现加数量方式按照选择的数量添加
                            curSaleFlow.sell_way = master.Add_Qty_Money == 0 ? "C" : "A";
                            curSaleFlow.sale_qnty = item.Gift_Qty;
                            curSaleFlow.is_sale_gift = true;//设为促销赠品
                            // Spreads Add_Qty_Money over the gift units. With Multiple_Flag "1" it
                            // divides by Base_Gift_Qty, otherwise by Gift_Qty, so 10 over 2 units
                            // gives 5 each. A zero divisor throws DivideByZeroException.
                            decimal tmpPrice = (master.Multiple_Flag.Equals("1") ? master.Add_Qty_Money / item.Base_Gift_Qty : master.Add_Qty_Money / item.Gift_Qty);

                            PromotionHelper.SetResultToSaleflow(curSaleFlow, tmpPrice, master.plan_no);
                            listSaleFlow.Add(curSaleFlow);
                        }
                    }
                }
            }
            return true;
        }
    }
}
