/*
 * Builds the promotion text lines shown for a sale line, and adds a first item to the current
 * sale. GetPRTDescription picks the special-price entries that match the item, either by item
 * number or, for type "6", by item class prefix. It resolves a member-type label for each entry
 * and writes text according to the first promotion marker found in sheet_no, checked in the order
 * PS, PE, PU, PG, PK, PN. Each block ends with a separator line. FirstLoad fetches one item
 * number, builds its sale row and adds it to ListSaleFlow, then updates totals, the screen, the
 * log, the temporary save and the customer display, in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Enums;

namespace EVMETOR.Renbenor.Client.POS.Bll
{
    public partial class OperBll : IDisposable
    {
        #region 共用方法

        /// <summary>
        /// Returns an empty list when lstSpecPrice is null. curSale.item_clsno must not be null
        /// whenever an entry's item_no differs from the sale's item_no, because StartsWith is then
        /// called on it.
        /// </summary>
        public List<string> GetPRTDescription(List<t_rm_spec_price> lstSpecPrice, t_rm_saleflow curSale)
        {
            List<string> retGets = new List<string>();
            // Holds the combo sheet numbers already written, so each combo sheet's group list
            // appears once.
            HashSet<string> printedSheets = new HashSet<string>();

            if (lstSpecPrice != null)
            {
                // Class entries match by prefix. For example, item_no "01" with type "6" matches a
                // sale whose item_clsno is "0105", so entries for several class levels can all
                // match one item.
                List<t_rm_spec_price> listSpecPrice = lstSpecPrice.FindAll(sp => (sp.item_no == curSale.item_no || (curSale.item_clsno.StartsWith(sp.item_no) && sp.special_type == "6")));

                foreach (t_rm_spec_price specPrice in listSpecPrice)
                {
                    string msg = string.Empty;

                    string vipType = string.Empty;
                    string className = string.Empty;

                    // Uses an empty code for everyone, "N" for non-members and "Y" for members.
                    // Any other code is looked up as a card type id.
                    if (specPrice.vip_type == "")
                        vipType = "所有";
                    else if (specPrice.vip_type == "N")
                        vipType = "所有非会员";
                    else if (specPrice.vip_type == "Y")
                        vipType = "所有会员";
                    else
                    {
                        // The id goes unquoted into the filter expression. The label is the second
                        // column of the first matching row, and vipType stays empty when no row
                        // matches.
                        DataRow[] drs = dtCardType.Select("type_id = " + specPrice.vip_type);
                        if (drs != null && drs.Length > 0)
                            vipType = drs[0][1].ToString().Trim();
                    }

                    // 类别促销
                    if (specPrice.special_type == "6")
                    {
                        // className stays empty when the class is not in listClass.
                        t_bd_item_cls cls = listClass.Find(x => x.item_clsno == specPrice.item_no);
                        if (cls != null)
                            className = cls.item_clsname;
                    }

                    // 限量促销
                    if (specPrice.sheet_no.Contains("PS"))
                    {
                        string strPS = string.Empty;
                        // The per-order limit is appended only for a positive sale_qty. Otherwise
                        // the message ends with a bare comma.
                        if (specPrice.sale_qty > 0)
                        {
                            strPS = "每单限量:" + specPrice.sale_qty.ToString("0.00");

                        }
                        // The saving is old_price minus spe_price. For example, 10.00 and 8.50
                        // print as 8.50 with a saving of 1.50.
                        msg = string.Format("{3}用户,该商品享受促销特价:{0},优惠:{1},{2}", specPrice.spe_price.ToString("0.00"),
                            (specPrice.old_price - specPrice.spe_price).ToString("0.00"), strPS, vipType);
                        retGets.Add(msg);
                        // PadLeft(80, '-') prefixes 77 dashes to "--\n", giving a line of 79
                        // dashes and a newline.
                        retGets.Add("--\n".PadLeft(80, '-'));
                    }
                    // 时段促销
                    else if (specPrice.sheet_no.Contains("PE"))
                    {
                        msg = string.Format("{2}用户,该商品享受时段特价:{0},优惠:{1}", specPrice.spe_price.ToString("0.00"),
                            (specPrice.old_price - specPrice.spe_price).ToString("0.00"), vipType);
                        retGets.Add(msg);
                        retGets.Add("--\n".PadLeft(80, '-'));
                    }
                    // 类别促销
                    else if (specPrice.sheet_no.Contains("PU"))
                    {
                        // The discount uses the default ToString, not the "0.00" format the prices
                        // use.
                        msg = string.Format("{2}用户,该商品享受类别品牌促销:{0},折扣:{1}", className, specPrice.discount.ToString(), vipType);
                        retGets.Add(msg);
                        retGets.Add("--\n".PadLeft(80, '-'));
                    }
                    // 组合促销
                    else if (specPrice.sheet_no.Contains("PG"))
                    {

                        // HashSet.Add returns false for a sheet number already present, so a
                        // repeated entry of the same combo sheet is skipped.
                        if (!printedSheets.Add(specPrice.sheet_no))
                            continue;
                        // Searches the full lstSpecPrice rather than the filtered list, so every
                        // group of the sheet is listed, including other items.
                        List<t_rm_spec_price> listSecPrice = lstSpecPrice.FindAll(sp => sp.sheet_no == specPrice.sheet_no);

                        msg = string.Format("{0}用户,满足以下每组一种商品条件可享受组合促销优惠:", vipType);
                        retGets.Add(msg);

                        // A combo sheet's group list is printed only once, even when several
                        // entries of the same sheet match the item.
                        foreach (t_rm_spec_price sPrice in listSecPrice)
                        {
                            // Each line starts with the group, for example sort_no 1 and sale_qty
                            // 2 give "1组 2.00个", followed by the item number, name, original price
                            // and promotion price.
                            msg = string.Format("{3} {0}个{1}({2}),原价{4} 促销价{5}\n", sPrice.sale_qty.ToString("0.00"),
                                sPrice.item_no, sPrice.item_name, sPrice.sort_no + "组", sPrice.old_price.ToString("0.00"), sPrice.spe_price.ToString("0.00"));

                            retGets.Add(msg);
                        }

                        retGets.Add("--\n".PadLeft(80, '-'));
                    }
                    // 偶数促销
                    else if (specPrice.sheet_no.Contains("PK"))
                    {
                        // This block carries no member-type label, unlike the others.
                        msg = string.Format("该商品享受偶数特价:{0},优惠:{1}", specPrice.spe_price.ToString("0.00"),
                            (specPrice.old_price - specPrice.spe_price).ToString("0.00"));
                        retGets.Add(msg);
                        retGets.Add("--\n".PadLeft(80, '-'));
                    }
                    // 超量促销
                    else if (specPrice.sheet_no.Contains("PN"))
                    {
                        // Writes two lines: the quantity threshold and then the price with its
                        // saving.
                        msg = string.Format("{1}用户,该商品享受超量促销,销售数量超过{0}个,", specPrice.sale_qty.ToString("0.00"), vipType);
                        retGets.Add(msg);
                        msg = string.Format("享受超量特价:{0},优惠:{1}\n", specPrice.spe_price.ToString("0.00"),
                            (specPrice.old_price - specPrice.spe_price).ToString("0.00"));
                        retGets.Add(msg);
                        retGets.Add("--\n".PadLeft(80, '-'));
                    }
                    
                }
            }

            return retGets;
        }

        #endregion

        #region 业务方法

        /// <summary>
        /// Starts a sale line from the first item number returned for the branch, with quantity 1.
        /// The refresh, log and save steps run only after the row is in ListSaleFlow.
        /// </summary>
        public void FirstLoad()
        {
            //获取第一条商品信息
            string itemNo = _itemBll.GetOneItemNo(AppInfo.BranchNo);
            // Leaves the sale untouched when the branch has no item.
            if (string.IsNullOrEmpty(itemNo)) return;

            itemNo = itemNo.Trim();

            //解析条码
            string str = string.Empty;
            decimal qty = 0, amt = 0;
            _barcodeBll.ParseBarcode(itemNo, GParam.PluFreshNo, GParam.PluFreshEan13Chk, GParam.IsPluBarWght, GParam.WeightLen, GParam.PluFreshAmt, ref str, ref qty, ref amt);

            //商品信息
            _itemBll.ItemCombine(itemNo);
            _itemBll.GetItemStockQty(GSale.StoreNo, itemNo);

            t_rm_saleflow temp = _itemBll.GetItemInfo(GSale.BranchNo, itemNo, 1, GParam.IsShowItemFullName);
            // Stores the current sale-way value converted to a char, as a one-character string.
            temp.sell_way = Convert.ToChar(_frmMain.CurSaleWay).ToString();
            temp.oper_id = GSale.CashierNo;
            temp.oper_date = DateTime.Now;
            temp.posid = GSale.PosId;

            //判断是否指定营业员
            _frmMain.SetScreenForSaleMan();

            // Reads GSale.SaleMan only after SetScreenForSaleMan has run, so the row gets the
            // salesman chosen there.
            temp.sale_man = GSale.SaleMan.sale_id;
            temp.SaleManName = GSale.SaleMan.sale_name;
            temp.sale_rate = GSale.SaleMan.return_rate;
            temp.sale_duty_rate = GSale.SaleMan.sale_duty_rate;

            // The money is price times quantity before SaleQtyInPLU is called with the new row.
            temp.sale_money = temp.sale_price * temp.sale_qnty;
            _frmMain.ListSaleFlow.Add(temp);

            SaleQtyInPLU(_frmMain.ListSaleFlow, temp, true, true);

            //计算总额
            _frmMain.SetTotalAmt();

            //一般性刷新
            _frmMain.GeneralRefresh();

            //写操作日志
            _retMsg = "交易商品<" + temp.item_no + ">数量<" + temp.sale_qnty.ToString(GParam.FormatQty) + ">";
            // The member card id is logged only while a member sale is active, and is an empty
            // string otherwise.
            GLog.WritePosOperLog("PLU", false, temp.item_no, temp.sale_money, temp.sale_price, _frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty, string.Empty, _retMsg, GSale.CashierNo);

            //更改临时文件
            _lostSaveBll.SaveTempSaleRow(_frmMain.ListSaleFlow, _frmMain.VipSaleState ? _frmMain.VipInfo : null);

            // Shows the new row's name, quantity, price and money with the configured formats in
            // the idle state.
            GDevice.PosDisplay.Display(PosOpState.PosIdle, temp.last_item_name, temp.sale_qnty.ToString(GParam.FormatQty),
                                       temp.sale_price.ToString(GParam.FormatPrice),
                                       temp.sale_money.ToString(GParam.FormatMoney));
        }

        #endregion
    }
}
