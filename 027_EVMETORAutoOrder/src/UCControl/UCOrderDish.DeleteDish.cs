/*
 * Keeps the control's order lines in _ListCurrentOrderDish consistent when a quantity changes or a
 * line is deleted. Set-meal main items pass their quantities down to their detail lines, and every
 * line passes its quantity down to its memo entries. Before a quantity edit, a check blocks
 * gifted, promotion, set-meal detail and coupon lines. Deletion first applies the set-meal and
 * even-number half-price checks, then removes the promotion parent, granted gift lines and the
 * adjacent set-meal children, calls GivePresent and refreshes the sale list; the half-price counts
 * come from GetHalfPriceDishCnt, which deducts quantity already paired with gift rules.
 */
using EVMETOR.AutoOrder.Forms;
using EVMETOR.Client.Common;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVMETOR.AutoOrder.UCControl
{
    public partial class UCOrderDish : UserControl
    {
        /// <summary>
        /// 同步明细
        /// </summary>
        /// <param name="orderDish"></param>
        #region SynchronousDetailsQty
        public void SynchronousDetailsQty(OrderDishModel orderDish)
        {
            //是否为套餐
            List<OrderDishModel> currentList = _ListCurrentOrderDish;
            // Only a set-meal main item (ChSuitflag "P") resyncs its child lines; any other line
            // only resyncs its own memos.
            if ("P".Equals(orderDish.ChSuitflag))
            {
                //取得当前主项下的所有子项
                IList<DishSuitSetModel> suitList = _dishSuitService.GetDishSuitDetails(orderDish.ChDishno);
                // A child must have a non-empty ChSuitno equal to the main's trimmed dish number,
                // a true ChSuitflag and a SuitMainId equal to the main's IntId, so two copies of
                // the same set meal keep separate children.
                List<OrderDishModel> oList = currentList.Where(d => { return !string.IsNullOrEmpty(d.ChSuitno); }).Where(d => { return d.ChSuitflag.IsTrue(); }).Where(d => { return orderDish.ChDishno.Trim().Equals(d.ChSuitno.Trim()); }).Where(d => { return d.SuitMainId == orderDish.IntId; }).ToList();
                foreach (var item in oList)
                {
                    //第一步取得当前明细的基本信息
                    DishSuitSetModel currentSuitItem = suitList.Where(x => x.Dishno.Trim().Equals(item.ChDishno.Trim())).Where(x => x.Suititem == item.IntSuititem.Value).Where(x => x.Spec.Trim().Equals(item.VchSpec.Trim())).SingleOrDefault();
                    // When the service's suit details have no row matching dish, suit item and
                    // spec, the main's own SuitDetails row for the same suit item is used;
                    // SingleOrDefault expects at most one match in either list.
                    if (currentSuitItem == null)
                    {
                        currentSuitItem = orderDish.SuitDetails.Where(d => { return d.Suititem == item.IntSuititem.Value; }).SingleOrDefault();
                    }
                    //取得当前主项对应明细信息
                    DishSuitSetModel dishNumModel = orderDish.SuitDetails.Where(x => x.Dishno.Trim().Equals(item.ChDishno.Trim()) && x.Suititem == item.IntSuititem.Value).SingleOrDefault();
                    // Per-set quantity of this child, defaulting to 1 when the main has no
                    // matching detail row; for example num 2 with a main NumNum of 3 gives the
                    // child NumNum 6.
                    var num = dishNumModel != null ? dishNumModel.Num : 1.00M;
                    // The surcharge is PriceAdd times the main's net quantity; for example
                    // PriceAdd 5, NumNum 3 and NumBack 1 give 10, and a child without PriceAdd
                    // gets 0.
                    item.NumPriceAddSuit = currentSuitItem.PriceAdd.HasValue ? currentSuitItem.PriceAdd.Value * (orderDish.NumNum - orderDish.NumBack) : 0.00M;
                    //修改下级明细数量
                    if (orderDish.NumBack > 0)
                    {
                        // When the main carries a returned quantity, the child holds only the
                        // scaled return and its ordered quantity is zeroed, so after this step the
                        // child has a value in only one of the two columns.
                        item.NumBack = orderDish.NumBack * num;
                        item.NumNum = 0;
                    }
                    else
                    {
                        // With no return on the main, the child's ordered quantity is rescaled and
                        // any earlier return on the child is cleared.
                        item.NumNum = orderDish.NumNum * num;
                        item.NumBack = 0;
                    }
                    //同步口味数量
                    SynchronousDishMemoQty(item);
                }

            }
            else
            {
                //同步口味数量
                SynchronousDishMemoQty(orderDish);
            }
        }

        /// <summary>
        /// 验证口味数量是否与菜单数量一致 true 不一致 
        /// </summary>
        /// <param name="orderDish"></param>
        /// <returns></returns>
        private bool CheckIsSuitDetial(OrderDishModel orderDish)
        {
            // A null ChPresentflag counts as "N". Each check below shows its own message and
            // returns true at the first match, so the order of the checks decides which message
            // the user sees.
            string isPresent = orderDish.ChPresentflag == null ? "N" : orderDish.ChPresentflag;
            if (isPresent.Equals("Y"))
            {
                MessageBoxEX.Show("当前品项已赠送,不允许修改数量！");
                return true;
            }
            // A top-level line (no ParentFlowid) is blocked when any line names it as parent and
            // is not a gift, not a set-meal detail ("N") and not a half-price "H" line.
            if (!orderDish.ParentFlowid.HasValue && _ListCurrentOrderDish.Where(x => x.ParentFlowid == orderDish.IntId && !x.ChPresentflag.IsTrue() && x.ChSuitflag == "N" && !x.ChSpecialflag.Equals("H", StringComparison.CurrentCultureIgnoreCase)).ToList().Count > 0)//等于零为没有赠送
            {
                MessageBoxEX.Show("当前品项已进行过品项加价促销,不允许修改数量！");
                return true;
            }
            if ("P".Equals(orderDish.ChSpecialflag))
            {
                // ToString on an empty nullable gives an empty string, so this blocks only
                // special-price lines that have a parent.
                if (!string.IsNullOrEmpty(orderDish.ParentFlowid.ToString()))
                {
                    MessageBoxEX.Show("【品项促销】的特价品项不允许修改数量！");
                    return true;
                }
            }
            if (orderDish.ChSuitflag.IsTrue())
            {
                MessageBoxEX.Show("套餐明细不能单独修改数量!");
                return true;
            }
            if ("Y".Equals(orderDish.ChAllowanceflag))
            {
                MessageBoxEX.Show("已经使用过折让券,不能修改数量！");
                return true;
            }
            if ("Y".Equals(orderDish.ChFaviurable))
            {
                MessageBoxEX.Show("当前品项已经使用过优惠券,不能修改数量！");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Memo rows with ChQtyflag "B" copy the dish line's quantity. Other memo rows keep their
        /// own size, |NumNum − NumBack|, and only move it into the returned or ordered column
        /// depending on whether the dish has a return; for example a memo with NumNum 2 on a dish
        /// with NumBack 1 becomes NumBack 2 and NumNum 0.
        /// </summary>
        private void SynchronousDishMemoQty(OrderDishModel orderDish)
        {
            // An empty Memo list leaves the line unchanged.
            if (orderDish.Memo.Count > 0)
            {
                foreach (var memoItem in orderDish.Memo)
                {
                    //区分购买要求数量
                    if (memoItem.ChQtyflag.Equals("B", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (orderDish.NumBack > 0)
                        {
                            memoItem.NumBack = orderDish.NumBack;
                            memoItem.NumNum = 0;
                        }
                        else
                        {
                            memoItem.NumNum = orderDish.NumNum;
                            memoItem.NumBack = 0;
                        }
                    }
                    else
                    {
                        if (orderDish.NumBack > 0)
                        {
                            memoItem.NumBack = Math.Abs(memoItem.NumNum - memoItem.NumBack);
                            memoItem.NumNum = 0;
                        }
                        else
                        {
                            memoItem.NumNum = Math.Abs(memoItem.NumNum - memoItem.NumBack);
                            memoItem.NumBack = 0;
                        }
                    }

                }
            }
        }
        #endregion

        #region 删除已点菜品--方法DeleteSelectItem(OrderDishModel orderdish)
        /// <summary>
        /// 删除已点菜品
        /// </summary>
        private void DeleteSelectItem(OrderDishModel orderdish)
        {
            //先取得当前选择的品项
            OrderDishModel currentDishItem = orderdish;
            // A null selection shows a message and removes nothing.
            if (currentDishItem == null)
            {
                MessageBoxEX.Show("没有需要删除的品项记录！");
                return;
            }
            // The steps below change _ListCurrentOrderDish in order, so an exception partway can
            // leave some related lines already removed.
            try
            {
                //验证是否为套餐明细
                if (currentDishItem.ChSuitflag.IsTrue())
                {
                    MessageBoxEX.Show("套餐明细不能单独进行删除处理!");
                    return;
                }
                //半价判断--半价菜品不需要同步删除赠品
                if (CheckHalfPriceDishDelete(currentDishItem))
                {
                    // A true result means the half-price check has already shown its message, and
                    // the line stays.
                    return;
                }
                // When the line has a promotion parent, that parent goes too; if the parent is a
                // set-meal main, its detail lines, matched by IntSuitMainId, are removed first.
                OrderDishModel proModel = _ListCurrentOrderDish.Where(x => x.IntId == currentDishItem.ParentFlowid).SingleOrDefault();
                if (proModel != null)
                {
                    if ("P".Equals(proModel.ChSuitflag))
                    {
                        // ToList takes a snapshot so lines can be removed from the list while
                        // iterating.
                        foreach (var d in _ListCurrentOrderDish.Where(x => x.ChSuitflag.Equals("Y") && x.IntSuitMainId == proModel.IntId).ToList())
                        {
                            _ListCurrentOrderDish.Remove(d);
                        }
                    }
                    _ListCurrentOrderDish.Remove(proModel);
                }
                //同步赠送品项--如果是特价优惠是不会赠送品项的--原价
                if (!"H".Equals(currentDishItem.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase) && !currentDishItem.ChHand.IsTrue())
                {
                    // Only the first matching gift rule decides how many gift lines are removed.
                    List<DishPresentModel> rules = _dishGivePresentRules.Where(r => r.DishNo.Equals(currentDishItem.ChDishno.Trim()) && r.Spec.Equals(currentDishItem.VchSpec.Trim())).ToList();
                    if (rules != null && rules.Count > 0)
                    {
                        DishPresentModel rule = rules[0];
                        //取得当前可删除的赠送品项
                        List<OrderDishModel> giveList = GetPresentDishes(currentDishItem);
                        // The number of whole rule bases in the net quantity caps how many gift
                        // lines are removed, whatever each gift line's own quantity is; for
                        // example NumNum 5, NumBack 0 and Base 2 allow 2 lines. A Base of 0 throws
                        // DivideByZeroException, which the catch below handles.
                        int maxCnt = Convert.ToInt32(Math.Truncate(((currentDishItem.NumNum - currentDishItem.NumBack) / rule.Base)));
                        foreach (var gfItem in giveList)
                        {
                            if (maxCnt <= 0)
                            {
                                break;
                            }
                            _ListCurrentOrderDish.Remove(gfItem);
                            maxCnt--;
                        }
                    }
                }
                //如果是套餐主项的情况需要进行子项处理
                if ((currentDishItem.ChSuitflag == null ? "N" : currentDishItem.ChSuitflag).Equals("P"))
                {
                    List<OrderDishModel> newOList = _ListCurrentOrderDish;
                    List<OrderDishModel> suitItemList = new List<OrderDishModel>();
                    // Children are the unbroken run of lines directly after the main with
                    // ChSuitflag "Y" and a matching ChSuitno; the scan stops at the first line
                    // that does not match. newOList is the same list instance, and the indexes
                    // stay valid because nothing is removed until the scan ends.
                    for (int i = _ListCurrentOrderDish.IndexOf(currentDishItem) + 1; i < newOList.Count; i++)
                    {
                        if (!"Y".Equals(newOList[i].ChSuitflag) || !newOList[i].ChSuitno.Trim().Equals(currentDishItem.ChDishno.Trim()))
                        {
                            break;
                        }
                        suitItemList.Add(newOList[i]);
                    }
                    foreach (var item in suitItemList)
                    {
                        _ListCurrentOrderDish.Remove(item);
                    }
                }
                // The main is removed only after the scan above, since that scan finds its
                // children through the main's index.
                _ListCurrentOrderDish.Remove(currentDishItem);
                //同步赠送品项--如果是特价优惠是不会赠送品项的--原价
                if (!"H".Equals(currentDishItem.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase) && !currentDishItem.ChHand.IsTrue())
                {
                    // GivePresent is called only after the line has left the list.
                    GivePresent(currentDishItem, true);
                }
            }
            catch (Exception ex)
            {
                // On any failure the user is told, the whole list and the item are written to the
                // log as JSON, and the sale list is refreshed so it shows whatever was already
                // removed.
                MessageBoxEX.Show("删菜异常！请重试！");
                Logger.AutoOrderLog("删菜异常1：" + Newtonsoft.Json.JsonConvert.SerializeObject(_ListCurrentOrderDish));
                Logger.AutoOrderLog("删菜异常2：" + Newtonsoft.Json.JsonConvert.SerializeObject(currentDishItem));
                Logger.AutoOrderLog(ex.ToString());
                RefreshSaleList();
                return;
            }
            
            RefreshSaleList();
        }

        /// <summary>
        /// 取得指定明细的赠送品项记录
        /// </summary>
        /// <param name="orderDish"></param>
        /// <returns></returns>
        private List<OrderDishModel> GetPresentDishes(OrderDishModel orderDish)
        {
            // Gift lines of a dish are hand-added lines (ChHand) whose ChOrdishno equals the dish
            // number, whose net quantity is positive and whose ParentFlowid, as converted by
            // TryInt, equals the dish's IntId.
            return this._ListCurrentOrderDish.Where(d => d.ChHand.IsTrue()).Where(d => !string.IsNullOrEmpty(d.ChOrdishno) && d.ChOrdishno.Trim().Equals(orderDish.ChDishno.Trim())).Where(d => (d.NumNum - d.NumBack) > 0).Where(d => d.ParentFlowid.TryInt() == orderDish.IntId).ToList();
        }

        /// <summary>
        /// Returns true to block the deletion; the caller only stops and shows nothing further.
        /// </summary>
        private bool CheckHalfPriceDishDelete(OrderDishModel currentDishItem)
        {
            decimal dishCnt = 0;
            decimal halfPriceDishCnt = 0;
            //赠送菜品--不需要处理半价
            if (currentDishItem.ChPresentflag.IsTrue())
            {
                // Gifted lines are never blocked by the half-price rules.
                return false;
            }
            //获取菜品项当前数量及半价菜品项当前数量
            GetHalfPriceDishCnt(currentDishItem, out dishCnt, out halfPriceDishCnt);
            //如果是偶数份第二份的情况需要特殊验证--偶数份的情况下特价项的数量不能小于原价项
            if ("H".Equals(currentDishItem.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
            {
                // A half-price line is blocked when the half-price quantity left after removing it
                // still exceeds the full-price count; for example 3 half-price with this line at 1
                // and a full-price count of 1 gives 2 > 1, so it is blocked.
                if (halfPriceDishCnt - (currentDishItem.NumNum - currentDishItem.NumBack) > dishCnt)
                {
                    MessageBoxEX.Show("偶数份半价的菜品，原价菜品的数量不能小于半价菜品的数量！");
                    return true;
                }
            }

            //如果是偶数份半价需要进行同步删除
            if (currentDishItem.Dish.ChHalfflag.IsTrue())
            {
                //原价
                if ("N".Equals(string.IsNullOrEmpty(currentDishItem.ChSpecialflag) ? "N" : currentDishItem.ChSpecialflag))
                {
                    //半价菜品中赠送的菜品数量
                    decimal giveCnt = 0;
                    //需要赠送的菜品数量
                    decimal needCnt = 0;
                    //需要进行赠送
                    List<DishPresentModel> rules = _dishGivePresentRules.Where(r => r.DishNo.Equals(currentDishItem.ChDishno.Trim()) && r.Spec.Equals(currentDishItem.VchSpec.Trim())).ToList();
                    // giveCnt adds floor(gift quantity / Num) × Base for each matching rule; for
                    // example 3 gifted units with Num 2 and Base 1 add 1.
                    if (rules != null && rules.Count > 0)
                    {
                        List<OrderDishModel> currentList = _ListCurrentOrderDish;
                        foreach (DishPresentModel curRule in rules)
                        {
                            decimal curPresentCnt = currentList.Where(d => { return d.ChHand.IsTrue(); }).Where(d => { return !string.IsNullOrEmpty(d.ChOrdishno) && d.ChOrdishno.Trim().Equals(currentDishItem.ChDishno.Trim()); }).Where(d => { return d.VchOrdishSpec != null && d.VchOrdishSpec.Trim().Equals(currentDishItem.VchSpec.Trim()); }).Where(d => { return d.ChDishno.Trim().Equals(curRule.PresentNo.Trim()); }).Where(d => { return d.VchSpec.Trim().Equals(curRule.PreSpec == null ? "" : curRule.PreSpec.Trim()); }).Sum(x => { return (x.NumNum - x.NumBack); });
                            if (curPresentCnt > 0)
                            {
                                giveCnt = giveCnt + (Math.Floor((curPresentCnt / curRule.Num)) * curRule.Base);
                            }
                        }
                    }
                    //如果赠送的数量大于等于当前项数量则可以进行退菜
                    if (giveCnt > 0 && giveCnt >= (currentDishItem.NumNum - currentDishItem.NumBack))
                    {
                        // Deletion is allowed outright when gifts already cover the line's whole
                        // net quantity.
                        return false;
                    }
                    //除去已赠送的品项进行验证
                    needCnt = (currentDishItem.NumNum - currentDishItem.NumBack) - giveCnt;
                    //对剩余数量进行验证
                    if (halfPriceDishCnt > 0 && (dishCnt - needCnt) < halfPriceDishCnt)
                    {
                        // needCnt is the part of the line not covered by gifts; for example
                        // dishCnt 2, needCnt 1 and halfPriceDishCnt 2 give 1 < 2, so deletion is
                        // blocked.
                        MessageBoxEX.Show("偶数份半价的菜品，原价菜品的数量不能小于半价菜品的数量！");
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Both outputs stay 0 unless the dish has the even-number half-price flag ChHalfflag.
        /// </summary>
        public void GetHalfPriceDishCnt(OrderDishModel dishModel, out decimal dishCnt, out decimal halfPriceDishCnt)
        {
            dishCnt = 0;
            halfPriceDishCnt = 0;
            //只有开启偶数份半价选项才需要取原价菜品
            if (dishModel.Dish.ChHalfflag.IsTrue())
            {
                // The full-price count only includes lines whose special, allowance and present
                // flags are all exactly "N", with discount 100, no coupon, not a set-meal detail,
                // and a ChConsult not found in "12"; an empty ChConsult gives index 0 and is also
                // excluded.
                List<OrderDishModel> currentList = _ListCurrentOrderDish;
                //取得当前已点的原价菜品数量--没有积点折不用积点折  没有其他更改特价的操作
                //这里不需要折扣
                dishCnt = currentList.Where(x => "N".Equals(x.ChSpecialflag)).Where(x => "N".Equals(x.ChAllowanceflag)).Where(x => "N".Equals(x.ChPresentflag)).Where(x => x.IntDiscount == 100).Where(x => "12".IndexOf(x.ChConsult) < 0).Where(x => !x.ChFaviurable.IsTrue()).Where(x => !x.ChSuitflag.IsTrue()).Where(x => x.ChDishno.Trim().Equals(dishModel.ChDishno.Trim())).Where(x => x.VchSpec.Trim().Equals(dishModel.VchSpec.Trim())).Sum(x => { return (x.NumNum - x.NumBack); });
                //取得当前已点的半价菜品数量
                //这里不需要折扣
                halfPriceDishCnt = currentList.Where(x => x.ChSpecialflag.Equals("H", StringComparison.CurrentCultureIgnoreCase)).Where(x => x.ChDishno.Trim().Equals(dishModel.ChDishno.Trim())).Where(x => x.VchSpec.Trim().Equals(dishModel.VchSpec.Trim())).Sum(x => { return (x.NumNum - x.NumBack); });
                //需要进行赠送半价的赠送的量--只有偶数份半价需要更改赠送
                decimal presentCnt = 0;
                //判断是否只有半价赠送的情况下需要获取赠送期数
                List<DishPresentModel> rules = _dishGivePresentRules.Where(r => r.DishNo.Equals(dishModel.ChDishno.Trim()) && r.Spec.Equals(dishModel.VchSpec.Trim())).ToList();
                // Without a gift rule for this dish and spec, nothing is deducted from the
                // full-price count.
                if (rules == null || rules.Count == 0) { presentCnt = 0; }
                else
                {
                    foreach (DishPresentModel curRule in rules)
                    {
                        decimal curPresentCnt = currentList.Where(d => { return d.ChHand.IsTrue(); }).Where(d => { return !string.IsNullOrEmpty(d.ChOrdishno) && d.ChOrdishno.Trim().Equals(dishModel.ChDishno.Trim()); }).Where(d => { return d.VchOrdishSpec != null && d.VchOrdishSpec.Trim().Equals(dishModel.VchSpec.Trim()); }).Where(d => { return d.ChDishno.Trim().Equals(curRule.PresentNo.Trim()); }).Where(d => { return d.VchSpec.Trim().Equals(curRule.PreSpec == null ? "" : curRule.PreSpec.Trim()); }).Sum(x => { return (x.NumNum - x.NumBack); });
                        if (curPresentCnt > 0)
                        {
                            // Uses the same floor(gift quantity / Num) × Base formula as giveCnt
                            // in CheckHalfPriceDishDelete.
                            presentCnt = presentCnt + (Math.Floor((curPresentCnt / curRule.Num)) * curRule.Base);
                        }
                    }
                }
                // Full-price units paired with gifts are removed from the count, which can go
                // below zero.
                dishCnt = dishCnt - presentCnt;
                return;
            }
            dishCnt = 0;
            halfPriceDishCnt = 0;
        }
        #endregion

        #region 菜品口味
        /// <summary>
        /// 菜品口味
        /// </summary>
        /// <param name="orderdish"></param>
        public void DoMemo(OrderDishModel orderdish)
        {
            // The practice form gets this control's list reference and is marked as editing an
            // existing dish rather than adding one.
            FrmDishPractice fd = new FrmDishPractice(orderdish);
            fd._isAddDish = false;
            fd.ListCurrentOrderDish = _ListCurrentOrderDish;
            // The shared form ClientConfig.Current._f is shown first with this control's form as
            // owner, and then serves as owner and _pForm for the dialog.
            ClientConfig.Current._f.Show(this.FindForm());
            fd._pForm = ClientConfig.Current._f;
            fd.ShowDialog(ClientConfig.Current._f);
            this.Focus();
            // The sale list is refreshed only when the dialog returns Yes.
            if (fd.DialogResult != DialogResult.Yes) { return; }
            //刷新查询销售数量列表
            RefreshSaleList();
        }
        #endregion

        /// <summary> 
        /// 获取键盘最后一次输入的时间，单位 TICKS 
        /// </summary> 
        /// <returns>返回长整形TICKS，注意这个不是标准TICKS。</returns> 
        private static long GetLastInputTime()
        {
            LASTINPUTINFO vLastInputInfo = new LASTINPUTINFO();
            // cbSize must hold the marshalled size of the structure before GetLastInputInfo is
            // called.
            vLastInputInfo.cbSize = Marshal.SizeOf(vLastInputInfo);
            // Returns 0 when the call fails; otherwise Environment.TickCount minus dwTime, both in
            // milliseconds since system start, gives the milliseconds since the last input.
            if (!GetLastInputInfo(ref vLastInputInfo))
                return 0;
            else
                return Environment.TickCount - vLastInputInfo.dwTime;
        }
    }
}
