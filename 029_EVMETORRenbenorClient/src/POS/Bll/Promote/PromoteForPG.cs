/*
 * Applies combination promotions (special type "D") to the sale lines. ExecResultPG groups the
 * promotion rows by sheet number and calls ResertCheck on each group again for as long as it
 * returns true. ResertCheck finds the best qualifying row for each sort number and how many times
 * the bought quantity covers it, then takes the smallest such multiple across the group. It then
 * gives the winning rows' lines the special price, splitting any line whose quantity exceeds what
 * the promotion takes. Lines it uses are marked Is_Select, so later passes and groups skip them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;

namespace EVMETOR.Renbenor.Client.POS.Bll.Promote
{
    /// <summary>
    /// 组合促销
    /// </summary>
    public class PromoteForPG
    {
        /// <summary>检查促销该促销活动
        /// 
        /// </summary>
        /// <param name="listSaleflow"></param>
        /// <param name="listSpecPrice"></param>
        /// <param name="vipInfo"></param>
        /// <returns></returns>
        public bool ExecResultPG(List<t_rm_saleflow> listSaleflow, List<t_rm_spec_price> listSpecPrice,
                                 t_rm_vip_info vipInfo)
        {
            List<t_rm_spec_price> pg = null;
            pg = listSpecPrice.FindAll(temp => temp.special_type == "D");
            if (pg == null)
                return false;

            //先获取组合商品促销促销单号
            List<string> sheetNos = new List<string>();
            // Sheet numbers are trimmed, collected once each and sorted for the GetPGList call.
            foreach (t_rm_spec_price t in pg)
            {
                if (!sheetNos.Contains(t.sheet_no.Trim()))
                {
                    sheetNos.Add(t.sheet_no.Trim());
                }
            }
            sheetNos.Sort(); //按照编号进行排序
            Dictionary<string, List<t_rm_spec_price>> dictPg = new Dictionary<string, List<t_rm_spec_price>>();
            PromoteBll bll = new PromoteBll(GParam.IsItemQLocal);
            bll.GetPGList(GSale.BranchNo, sheetNos);

            // Groups are keyed by the untrimmed sheet number and built from the rows in descending
            // sheet order.
            List<t_rm_spec_price> lstTemp = pg.OrderByDescending(t => t.sheet_no).ToList();
            foreach (t_rm_spec_price item in lstTemp)
            {
                if (!dictPg.ContainsKey(item.sheet_no))
                {
                    dictPg.Add(item.sheet_no, pg.FindAll(temp => temp.sheet_no == item.sheet_no));
                }
                else
                    continue;
            }
            foreach (KeyValuePair<string, List<t_rm_spec_price>> gp in dictPg)
            {
                // Each pass marks the lines it uses, so a repeat only counts lines still free; the
                // loop ends when ResertCheck returns false.
                while (ResertCheck(gp, listSaleflow, listSpecPrice, vipInfo, lstTemp))
                {
                }
            }

            return true;
        }

        /// <summary>
        /// 组合促销处理方法
        /// </summary>
        /// <param name="gp"></param>
        /// <param name="listSaleflow"></param>
        /// <param name="listSpecPrice"></param>
        /// <param name="vipInfo"></param>
        /// <param name="lst">优惠券Model集合，如果为null，不处理优惠券</param>
        /// <returns></returns>
        public bool ResertCheck(KeyValuePair<string, List<t_rm_spec_price>> gp,
                                List<t_rm_saleflow> listSaleflow, List<t_rm_spec_price> listSpecPrice,
                                t_rm_vip_info vipInfo,
                                List<t_rm_spec_price> lst)
        {
            bool valiRes = true; //验证合格
            int jifen = 0; //本次循环最小倍数
            int bs = 0;
            var lstCx = new List<PGClass>();
            var bCheck = false;
            //循环计算出每行的倍数放到List
            foreach (t_rm_spec_price plan in gp.Value)
            {
                //会员类型判断
                if (!plan.vip_type.Equals(string.Empty)) //会员类型判断
                {
                    if (plan.vip_type == "N") //非会员优惠
                    {
                        if (vipInfo != null && vipInfo.card_id.Trim().Length > 0)
                        {
                            break;
                        }
                    }
                    else if (plan.vip_type == "Y") //会员专享
                    {
                        //会员为空，则跳出
                        if (vipInfo == null)
                        {
                            break;
                        }
                        if (string.IsNullOrEmpty(vipInfo.card_id.Trim()))
                        {
                            break;
                        }
                    }
                    else if (vipInfo == null || vipInfo.card_type != plan.vip_type)
                    {
                        break;
                    }
                }
                var qty = 0M; //数量
                // This sums the free quantity of the item on lines whose sell_way is not "C"; one
                // matching line flagged "N" stops the evaluation of the whole group.
                foreach (t_rm_saleflow flow in listSaleflow) //计算总的数量
                {
                    // 找出相同的 没有未获得促销的行
                    if (flow.sell_way != "C" && !flow.Is_Select &&
                        flow.item_no.Equals(plan.item_no, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (flow.promote_flag.Equals("N"))
                        {
                            valiRes = false;
                            break;
                        }
                        qty += flow.sale_qnty;
                    }
                }
                //一单不满足，则直接退出不用再验证这单了 比如需要 2 ，1 目前 1 ，则退出
                if (!valiRes)
                {
                    break;
                }

                // The multiple is the truncated quotient: 5 bought against a sale_qty of 2 gives
                // 2. A sale_qty of 0 throws.
                bs = (int)(qty / plan.sale_qty); //相应行倍数

                if (bs > 0)
                {
                    // The saving is the price drop times the quantity taken: old price 10, special
                    // price 8, sale_qty 2 and multiple 2 give 8.
                    var cl = new PGClass()
                    {
                        Sortno = plan.sort_no.Trim(),
                        PerCount = bs,
                        Spec_price = plan,
                        CxMoney = (plan.old_price - plan.spe_price) * plan.sale_qty * bs,
                    };
                    // Only one candidate per sort number is kept: the larger saving wins, and on
                    // an equal saving the larger multiple. A second candidate for a sort number
                    // sets bCheck, and that return value is what makes ExecResultPG run another
                    // pass.
                    if (lstCx.Exists(x => x.Sortno == plan.sort_no.Trim())) //如果相同分类级别存在符合条件的
                    {
                        bCheck = true;
                        var lasCl = lstCx.Find(x => x.Sortno == plan.sort_no.Trim());

                        if (cl.CxMoney > lasCl.CxMoney)
                        {
                            lstCx.Remove(lasCl);
                            lstCx.Add(cl);
                        }
                        else if (cl.CxMoney == lasCl.CxMoney && cl.PerCount > lasCl.PerCount)
                        {
                            lstCx.Remove(lasCl);
                            lstCx.Add(cl);
                        }
                    }
                    else
                    {
                        lstCx.Add(cl);
                    }
                }
            }
            //计算本次倍数
            jifen = 0;
            List<t_rm_spec_price> lstSpecprice = gp.Value;
            bool bTest = true;
            // Every row's sort number must have a candidate. The group multiple is the smallest of
            // their multiples, so 2 and 3 give 2. Zero marks the unset start, since every
            // candidate's multiple is at least 1.
            foreach (t_rm_spec_price plan in lstSpecprice)
            {
                PGClass pgCl = lstCx.Find(x => x.Sortno == plan.sort_no.Trim());
                if (pgCl == null) //如果对应的行没找到
                {
                    bTest = false;
                    break;
                }
                else
                {
                    if (jifen == 0)
                    {
                        jifen = pgCl.PerCount;
                    }
                    else if (jifen > pgCl.PerCount)
                    {
                        jifen = pgCl.PerCount;
                    }
                }
            }
            if (!bTest)
            {
                return false;
            }

            //优惠券处理,lst为null，商品促销界面调用方法不处理优惠券
            if (lst != null && lst.Count > 0)
            {
                // The customer is asked only when the caller passes a non-empty list and the
                // group's first row has gift_item "1"; answering No applies nothing in this pass.
                if (lstSpecprice[0].gift_item.Equals("1"))
                {
                    if (MsgBox.ShowYesNo("是否使用[组合促销]优惠券?") == DialogResult.No)
                    {
                        return false;
                    }
                }
            }

            foreach (t_rm_spec_price plan in gp.Value)
            {
                PGClass pgCl = lstCx.Find(x => x.Sortno == plan.sort_no.Trim());
                // Only the row that won its sort number is applied, matched by flow_no.
                if (pgCl != null && pgCl.Spec_price.flow_no == plan.flow_no) //如果算出了倍数
                {
                    // The quantity to take for this row is sale_qty times the group multiple.
                    decimal jfsale = plan.sale_qty * jifen;
                    t_rm_saleflow nitem = null;
                    List<t_rm_saleflow> splitItems = new List<t_rm_saleflow>();
                    //需要赋值促销价
                    foreach (t_rm_saleflow flow in listSaleflow)
                    {
                        if (jfsale <= 0)
                            break;

                        if (flow.sell_way != "C" && !flow.promote_flag.Equals("N") &&
                            flow.item_no.Equals(plan.item_no, StringComparison.CurrentCultureIgnoreCase) &&
                            !flow.Is_Select)
                        {
                            // A line bigger than the remaining need is cut down to it, and the
                            // remainder goes to a clone: with a need of 4 and a line of 5, the
                            // line keeps 4 and the clone gets 1.
                            if (flow.sale_qnty > jfsale) //当前单数量大于需要的数量，拆单处理
                            {
                                nitem = flow.Clone() as t_rm_saleflow;
                                nitem.sale_qnty = flow.sale_qnty - jfsale;
                                splitItems.Add(nitem);
                                flow.sale_qnty = jfsale;
                                flow.Is_Select = true;
                                // The special price is set only when it is below the line price,
                                // and only then is the need reduced.
                                if (plan.spe_price < flow.sale_price)
                                {
                                    PromotionHelper.SetResultToSaleflow(flow, plan.spe_price, plan.sheet_no, "pg");
                                    jfsale = 0;
                                }
                            }
                            else
                            {
                                flow.Is_Select = true;
                                if (plan.spe_price < flow.sale_price)
                                {
                                    PromotionHelper.SetResultToSaleflow(flow, plan.spe_price, plan.sheet_no, "pg");
                                    jfsale -= flow.sale_qnty;
                                }
                            }
                        }
                    }
                    // Clones are added after the loop because adding to listSaleflow while
                    // enumerating it would throw; each is reset and appended as its own line.
                    if (nitem != null)
                    {
                        foreach (t_rm_saleflow splitItem in splitItems)
                        {
                            PromotionHelper.ResetSaleflow(splitItem, false);
                            listSaleflow.Add(splitItem);
                        }
                    }
                }
            }
            return bCheck;
        }
    }

    /// <summary>
    /// Holds one candidate per sort number inside ResertCheck: the promotion row, the multiple it
    /// reaches and its total saving.
    /// </summary>
    public class PGClass
    {
        private string _sortno;
        private t_rm_spec_price _spec_price;
        private decimal _cxMoney;
        private int _perCount;

        /// <summary>
        /// 分类编号
        /// </summary>
        public string Sortno
        {
            get { return _sortno; }
            set { _sortno = value; }
        }

        public t_rm_spec_price Spec_price
        {
            get { return _spec_price; }
            set { _spec_price = value; }
        }

        public decimal CxMoney
        {
            get { return _cxMoney; }
            set { _cxMoney = value; }
        }

        public int PerCount
        {
            get { return _perCount; }
            set { _perCount = value; }
        }
    }
}
