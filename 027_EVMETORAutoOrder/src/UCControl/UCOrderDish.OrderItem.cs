/*
 * Takes one dish, given by dish number or as a prepared set-dish item, through a fixed chain of
 * checks and dialogs, then adds it to the control's ordered-dish list. OrderDishItem builds
 * CurrentOrderDishItem and calls CheckDishSpecs. Each step then calls the next itself:
 * ConfirmDishPrice, CheckDishQty, ConfirmPractice and finally ConfirmCurrentOrderDish.
 * CurrentOrderDishItem is the state shared along the chain. _ListCurrentOrderDish is read for IDs
 * and half-price counts, and it is added to only at the last step. Any step can stop the chain by
 * returning early after a message or a cancelled dialog, and then the item is never added;
 * exceptions are caught and logged only in the two OrderDishItem entry points.
 */
using EVMETOR.AutoOrder.Forms;
using EVMETOR.Client.Common;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Pos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.AutoOrder.UCControl
{
    /// <summary>
    ///下单
    /// </summary>
    public partial class UCOrderDish : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Counter used for the IntId and IntOldid of each newly built item. It is raised past the
        /// largest IntId already in the list, so new IDs stay unique even if rows were added by
        /// other paths.
        /// </summary>
        public int OrderDishIndex { get; set; }
        /// <summary>
        /// The item being ordered, shared by every step of the chain. ConfirmCurrentOrderDish sets
        /// it to null on success; an early exit leaves it set until the next OrderDishItem call
        /// replaces it.
        /// </summary>
        public OrderDishModel CurrentOrderDishItem { get; set; }

        #region 点单
        /// <summary>
        /// Entry point for ordering by dish number. It builds a new item with the dish's prices, or
        /// the prices of the named spec. For a set dish with no suitDetails, it hands off to the
        /// set-selection dialog instead of continuing the chain.
        /// </summary>
        internal void OrderDishItem(string dishNo, string spec = "", IList<EVMETOR.Middleware.Models.BaseData.DishSuitSetModel> suitDetails = null)
        {
            try
            {
                // Matching compares trimmed dish numbers. SingleOrDefault throws if two dishes
                // share a number, and that exception is logged by the catch below.
                var dish = AllDishes.Where(d => d.ChDishno.Trim().Equals(dishNo.Trim())).SingleOrDefault();
                if (dish == null)
                {
                    return;
                }

                //基础已点菜对象参数构造
                OrderDishIndex++;
                // Example: OrderDishIndex is 3 after the increment and the list's highest IntId is
                // 7, so the new item gets IntId 8.
                List<OrderDishModel> list = _ListCurrentOrderDish;
                if (list != null && list.Count > 0)
                {
                    int maxindex = list.Max(x => x.IntId);
                    if (maxindex >= OrderDishIndex)
                    {
                        OrderDishIndex = maxindex + 1;
                    }
                }

                // dishSpec is the dish's spec matching the passed spec name, if any. Without one,
                // every price field here takes the dish's own prices. A spec is applied later in
                // CheckDishSpecs when none was passed.
                EVMETOR.Middleware.Models.BaseData.DishSpecModel dishSpec = string.IsNullOrWhiteSpace(spec) || dish.DishSpecs == null ? null : dish.DishSpecs.Where(s => s.VchSpec != null && s.VchSpec.Trim().Equals(spec.Trim())).FirstOrDefault();
                // NumMPrice takes the spec's NumMPrice1 only when it is present and nonzero.
                // Otherwise it takes the dish's NumMPrice1, or NumPrice1 when that is 0. For
                // example, a spec with no NumMPrice1 on a dish with NumMPrice1 0 and NumPrice1 28
                // gives 28. NumNum starts at the unit's default, or 1 when the dish has no unit.
                OrderDishModel dishOrder = new OrderDishModel()
                {
                    ChDishno = dishNo.Trim(),
                    Dish = dish,
                    ChTableno = "Q000",
                    TableName = "Q000",
                    IntId = OrderDishIndex,
                    IntOldid = OrderDishIndex,
                    DtOperdate = DateTime.Now,
                    NumNum = dish.Unit == null ? (decimal)1.00 : dish.Unit.Default,
                    VchComputer = AutoOrderConfig.Current.ComputerName,
                    PosNo = ClientConfig.Current.PosNo,
                    ChSuitflag = dish.ChSuitflag,
                    NumPrice = dishSpec != null && dishSpec.NumPrice1 != null ? Convert.ToDecimal(dishSpec.NumPrice1) : dish.NumPrice1,
                    NumPriceOrg = dishSpec != null && dishSpec.NumPrice1 != null ? Convert.ToDecimal(dishSpec.NumPrice1) : dish.NumPrice1,
                    NumPriceOrg1 = dishSpec != null && dishSpec.NumPrice1 != null ? (decimal?)Convert.ToDecimal(dishSpec.NumPrice1) : dish.NumPrice1,
                    NumMPrice = dishSpec != null && dishSpec.NumMPrice1 != null && Convert.ToDecimal(dishSpec.NumMPrice1) != 0 ? Convert.ToDecimal(dishSpec.NumMPrice1) : (dish.NumMPrice1 == 0 ? dish.NumPrice1 : Convert.ToDecimal(dish.NumMPrice1)),
                    vch_impower = "0000",
                    VchOperID = Singleton<OperatorModel>.Instance == null ? "0000" : Singleton<OperatorModel>.Instance.VchOperID
                };
                CurrentOrderDishItem = dishOrder;
                if (!string.IsNullOrWhiteSpace(spec))
                {
                    // The passed spec is stored even when it matched none of the dish's specs. In
                    // that case the prices above are still the dish's own.
                    CurrentOrderDishItem.VchSpec = spec.Trim();
                }
                // Later steps call Trim and IsNullOrWhiteSpace on VchSpec, so it is normalised to
                // an empty string rather than left null.
                CurrentOrderDishItem.VchSpec = CurrentOrderDishItem.VchSpec ?? "";

                // Set dishes are flagged with an uppercase "Y" here. Later steps test ChSuitflag
                // through IsTrue instead.
                if (dish.ChSuitflag == "Y")//套菜
                {
                    if (suitDetails == null)
                    {
                        // The dialog receives this control and the built item. The chain stops
                        // here with return, so specs, price and quantity are not checked in this
                        // call.
                        FrmDishSuitSelect dlg = new FrmDishSuitSelect(this, CurrentOrderDishItem);
                        ClientConfig.Current._f.Show(this.FindForm());
                        dlg._pForm = ClientConfig.Current._f;
                        dlg.ShowDialog(ClientConfig.Current._f);
                        this.Focus();
                        return;
                    }
                    else
                    {
                        // Each set detail gets its Dish looked up by trimmed dish number. A detail
                        // whose number is not found gets a null Dish.
                        suitDetails.ToList().ForEach(s => s.Dish = AllDishes.Where(d => s.Dishno.Trim().Equals(d.ChDishno.Trim())).SingleOrDefault());//补菜品对象
                        CurrentOrderDishItem.SuitDetails = suitDetails;
                    }
                }

                //规格
                CheckDishSpecs();
            }
            catch (Exception ex)
            {
                // "#1" marks failures from this overload, and "#2" marks the set-dish overload
                // below. Any exception thrown by a later step of the chain also ends up here.
                Logger.AutoOrderLog($"#1自助点餐异常，异常信息：{ex.ToString()}");
            }
        }


        #region 套菜
        /// <summary>
        /// Entry point for an item that is already built, such as a set dish. It skips construction
        /// and ID assignment and enters the chain at the spec check.
        /// </summary>
        internal void OrderDishItem(OrderDishModel orderDish)
        {
            try
            {
                CurrentOrderDishItem = orderDish;
                CurrentOrderDishItem.VchSpec = CurrentOrderDishItem.VchSpec ?? "";
                CheckDishSpecs();
            }
            catch (Exception ex)
            {
                Logger.AutoOrderLog($"#2自助点餐异常，异常信息：{ex.ToString()}");
            }
        }
        #endregion

        /// <summary>
        /// 先判断菜品是否有多规格
        /// </summary>
        internal void CheckDishSpecs()
        {
            // A dish with no specs keeps the prices set at construction and goes straight to
            // ConfirmDishPrice.
            if (!"P".Equals(CurrentOrderDishItem.ChSpecialflag)//特价菜不需要考虑规格
                  && CurrentOrderDishItem.Dish.DishSpecs != null
                  && CurrentOrderDishItem.Dish.DishSpecs.Count > 0)
            {
                //如果菜品总规格数量等于1，则直接带出对应的规格参数，如果大于1，则弹出菜品规格选择界面
                if (CurrentOrderDishItem.Dish.DishSpecs.Count == 1)
                {
                    // With exactly one spec, that spec always overrides whatever spec name was
                    // passed in.
                    CurrentOrderDishItem.SelectedSpec = CurrentOrderDishItem.Dish.DishSpecs[0];
                    CurrentOrderDishItem.VchSpec = CurrentOrderDishItem.Dish.DishSpecs[0].VchSpec;
                    // The Org fallbacks on the next two lines read NumPrice after it has been set
                    // here. When the spec has no NumPrice1, all three keep the current price.
                    CurrentOrderDishItem.NumPrice = (CurrentOrderDishItem.Dish.DishSpecs[0].NumPrice1.HasValue ? CurrentOrderDishItem.Dish.DishSpecs[0].NumPrice1.Value : CurrentOrderDishItem.NumPrice);
                    CurrentOrderDishItem.NumPriceOrg = (CurrentOrderDishItem.Dish.DishSpecs[0].NumPrice1.HasValue ? CurrentOrderDishItem.Dish.DishSpecs[0].NumPrice1.Value : CurrentOrderDishItem.NumPrice);
                    CurrentOrderDishItem.NumPriceOrg1 = (CurrentOrderDishItem.Dish.DishSpecs[0].NumPrice1.HasValue ? CurrentOrderDishItem.Dish.DishSpecs[0].NumPrice1.Value : CurrentOrderDishItem.NumPrice);
                    // NumMPrice falls back from the spec's member price to the dish's member
                    // price, and then to the dish's normal price, whenever the previous one is 0.
                    // A null spec value converts to 0, so it falls back too.
                    CurrentOrderDishItem.NumMPrice = (Convert.ToDecimal(CurrentOrderDishItem.Dish.DishSpecs[0].NumMPrice1) == 0.0M ? (CurrentOrderDishItem.Dish.NumMPrice1 == 0.0M ? CurrentOrderDishItem.Dish.NumPrice1 : Convert.ToDecimal(CurrentOrderDishItem.Dish.NumMPrice1)) : Convert.ToDecimal(CurrentOrderDishItem.Dish.DishSpecs[0].NumMPrice1));
                }
                else
                {
                    // With several specs and a spec already named, nothing changes here. The
                    // prices chosen at construction from the matching spec stay in place.
                    if (string.IsNullOrWhiteSpace(CurrentOrderDishItem.VchSpec))
                    {
                        FrmDishSpec dishspec = new FrmDishSpec(CurrentOrderDishItem.Dish.DishSpecs);
                        ClientConfig.Current._f.Show(this.FindForm());
                        dishspec._pForm = ClientConfig.Current._f;
                        dishspec.ShowDialog(ClientConfig.Current._f);
                        this.Focus();
                        // If the customer cancels or picks nothing, the chain stops before
                        // ConfirmDishPrice, and the item is not added.
                        if (dishspec.DialogResult != System.Windows.Forms.DialogResult.Yes || dishspec.CurrentSpec == null) return;
                        var spec = dishspec.CurrentSpec;//此处需要判断是否选择规格，如果没有选择不执行此处
                        CurrentOrderDishItem.VchSpec = spec.VchSpec;
                        CurrentOrderDishItem.NumPrice = (spec.NumPrice1.HasValue ? spec.NumPrice1.Value : CurrentOrderDishItem.NumPrice);
                        CurrentOrderDishItem.NumPriceOrg = (spec.NumPrice1.HasValue ? spec.NumPrice1.Value : CurrentOrderDishItem.NumPrice);
                        CurrentOrderDishItem.NumPriceOrg1 = (spec.NumPrice1.HasValue ? spec.NumPrice1.Value : CurrentOrderDishItem.NumPrice);
                        // Unlike the single-spec branch, a missing member price on the chosen spec
                        // keeps the current NumMPrice instead of falling back to the dish's
                        // prices.
                        CurrentOrderDishItem.NumMPrice = (spec.NumMPrice1.HasValue ? spec.NumMPrice1.Value : CurrentOrderDishItem.NumMPrice);
                    }
                }
            }
            //根据菜品规格带出的菜品售价重新赋值

            ConfirmDishPrice();
        }
        #region 价格确认
        /// <summary>
        /// 设置菜品金额是否可以修改
        /// </summary>
        internal void ConfirmDishPrice()
        {
            // An item that already has a parent row skips the zero-price, market-price,
            // special-price and half-price checks and goes straight to the quantity check.
            if (CurrentOrderDishItem.ParentFlowid != null && CurrentOrderDishItem.ParentFlowid > 0)
            {
                //确认菜品总数
                CheckDishQty();
                return;
            }


            decimal fullPriceQty = 0;
            // When ZeroPriceFlag is off, a price of 0 ends the chain after the message. The price
            // tested already includes any spec price.
            if (!_orderSetting.ZeroPriceFlag)
            {
                if (CurrentOrderDishItem.NumPrice == 0)
                {
                    MessageBoxEX.Show("菜品售价为0，前台禁止销售。您可以在系统参数中修改控制！");
                    return;
                }
            }
            // Dishes with ChCurflag "y" (case-insensitive) can never be ordered here. For a set
            // dish the prices are first reset to the dish's NumPrice1, then the chain stops.
            if ("y".Equals(CurrentOrderDishItem.Dish.ChCurflag, StringComparison.CurrentCultureIgnoreCase))
            {
                if (CurrentOrderDishItem.ChSuitflag.IsTrue())
                {
                    this.CurrentOrderDishItem.NumPrice = CurrentOrderDishItem.Dish.NumPrice1;
                    this.CurrentOrderDishItem.NumPriceOrg = CurrentOrderDishItem.Dish.NumPrice1;
                    this.CurrentOrderDishItem.NumPriceOrg1 = CurrentOrderDishItem.Dish.NumPrice1;
                }
                MessageBoxEX.Show("当前所点为时价菜，请联系服务员点餐！");
                return;
            }
            else
            {//非时价菜
                // A special-price hit replaces NumPrice and NumPriceOrg but not NumPriceOrg1. It
                // also sets WMTPrice and the flag "Y", which keeps the item out of the half-price
                // branch below and out of GivePresent later.
                var specialDish = _specialDishService.GetSpecialDish(CurrentOrderDishItem.ChDishno.Trim(), CurrentOrderDishItem.VchSpec == null ? "" : CurrentOrderDishItem.VchSpec.Trim());
                if (specialDish != null)
                {
                    CurrentOrderDishItem.NumPrice = specialDish.Price1;
                    CurrentOrderDishItem.NumPriceOrg = specialDish.Price1;
                    CurrentOrderDishItem.WMTPrice = specialDish.Price2;
                    CurrentOrderDishItem.ChSpecialflag = "Y";
                }
                if (CurrentOrderDishItem.Dish.ChHalfflag.IsTrue())
                {
                    // A null or empty special flag counts as "N".
                    if ((string.IsNullOrEmpty(CurrentOrderDishItem.ChSpecialflag) ? "N" : CurrentOrderDishItem.ChSpecialflag) == "N")
                    {
                        List<OrderDishModel> list = this._ListCurrentOrderDish;
                        // fullPriceQty is the net quantity (ordered minus returned) of full-price,
                        // undiscounted, non-set rows of the same dish and spec. IndexOf on "12"
                        // also returns 0 for an empty ChConsult, so those rows are excluded too. A
                        // null ChConsult would throw.
                        fullPriceQty = list.Where(x => x.ChSpecialflag == "N")
                                              .Where(x => x.ChAllowanceflag == "N")
                                              .Where(x => x.ChPresentflag == "N")
                                              .Where(x => x.IntDiscount == 100)
                                              .Where(x => "12".IndexOf(x.ChConsult) < 0)
                                              .Where(x => !x.ChFaviurable.IsTrue())
                                              .Where(x => !x.ChSuitflag.IsTrue())
                                              .Where(x => x.ChDishno.Trim().Equals(CurrentOrderDishItem.ChDishno))
                                              .Where(x => x.VchSpec.Trim().Equals(CurrentOrderDishItem.VchSpec.Trim()))
                                              .Sum(x => x.NumNum - x.NumBack);
                        // halfPriceQty is the net quantity of the same dish and spec already sold at half
                        // price.
                        decimal halfPriceQty = list.Where(x => "H".Equals(x.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
                                             .Where(x => x.ChDishno.Trim().Equals(CurrentOrderDishItem.ChDishno))
                                             .Where(x => x.VchSpec.Trim().Equals(CurrentOrderDishItem.VchSpec.Trim()))
                                             .Sum(x => x.NumNum - x.NumBack);
                        decimal presentDeductQty = 0m;
                        // Rules are matched on the dish number and the trimmed spec. Without
                        // rules, nothing is deducted from the full-price count.
                        var rules = _dishGivePresentRules.Where(r => r.DishNo.Equals(CurrentOrderDishItem.ChDishno.Trim()) && r.Spec.Equals(CurrentOrderDishItem.VchSpec.Trim())).ToList();
                        if (rules == null || rules.Count == 0)
                        {
                            presentDeductQty = 0m;
                        }
                        else
                        {
                            foreach (var curRule in rules)
                            {
                                // givenQty is the net quantity of hand-entered rows that are tied
                                // to this dish and spec through ChOrdishno and VchOrdishSpec, and
                                // that are themselves the rule's present dish and spec. A row with
                                // a null ChOrdishno is counted only when the current dish number
                                // is empty.
                                decimal givenQty = list.Where(d => d.ChHand.IsTrue())
                                                   .Where(d => d.ChOrdishno == null ? "".Equals(CurrentOrderDishItem.ChDishno.Trim()) : d.ChOrdishno.Trim().Equals(CurrentOrderDishItem.ChDishno.Trim()))
                                                   .Where(d => d.VchOrdishSpec == null ? false : d.VchOrdishSpec.Trim().Equals(CurrentOrderDishItem.VchSpec.Trim()))
                                                   .Where(d => d.ChDishno.Trim().Equals(curRule.PresentNo.Trim()))
                                                   .Where(d => d.VchSpec.Trim().Equals(curRule.PreSpec == null ? "" : curRule.PreSpec.Trim()))
                                                   .Sum(x => x.NumNum - x.NumBack);
                                if (givenQty > 0m)
                                {
                                    // Every complete group of Num given items removes Base
                                    // full-price units from the count. For example, 3 given with
                                    // Num 2 and Base 1 gives Floor(1.5) × 1 = 1.
                                    presentDeductQty += Math.Floor(givenQty / (decimal)curRule.Num) * (decimal)curRule.Base;
                                }
                            }
                        }
                        fullPriceQty -= presentDeductQty;
                        // Each full-price unit can pair with one half-price unit. For example, 2
                        // full and 1 half gives half price, while 1 full and 1 half gives full
                        // price. With 2 full, 0 half and 1 deducted for presents, the result is
                        // still half price.
                        if (halfPriceQty < fullPriceQty && fullPriceQty > 0m)
                        {
                            // Only NumPrice is halved, so NumPriceOrg and NumPriceOrg1 keep the
                            // full price. For example, 36 becomes 18.
                            this.CurrentOrderDishItem.NumPrice /= 2m;
                            this.CurrentOrderDishItem.ChSpecialflag = "H";
                            // This filter uses the same conditions as fullPriceQty's, except that
                            // it also accepts an empty special flag.
                            var parent = list.Where(x => (string.IsNullOrEmpty(x.ChSpecialflag) || x.ChSpecialflag == "N")
                                                  && x.ChAllowanceflag == "N"
                                                  && x.ChPresentflag == "N"
                                                  && x.IntDiscount == 100
                                                  && "12".IndexOf(x.ChConsult) < 0
                                                  && !x.ChFaviurable.IsTrue()
                                                  && !x.ChSuitflag.IsTrue()
                                                  && x.ChDishno.Trim().Equals(CurrentOrderDishItem.ChDishno)
                                                  && x.VchSpec.Trim().Equals(CurrentOrderDishItem.VchSpec.Trim())
                                                  && x.ChSpecialflag != "H")
                                                  .OrderByDescending(x => x.IntId)
                                                  .FirstOrDefault();
                            // fullPriceQty > 0 implies at least one row matched fullPriceQty's filter, and this
                            // filter is wider, so parent is never null here. The newest eligible
                            // row becomes the parent.
                            CurrentOrderDishItem.ParentFlowid = parent.IntId;
                        }
                    }
                }
            }

            //确认菜品总数
            CheckDishQty();
        }
        #endregion

        /// <summary>
        /// 确认菜品数量
        /// </summary>
        internal void CheckDishQty()
        {
            if (CurrentOrderDishItem == null)
            {
                return;
            }
            if (CurrentOrderDishItem.ChSuitflag.IsTrue())
            {
                // A set dish is always ordered as a single unit, whatever default quantity its
                // unit gives.
                CurrentOrderDishItem.NumNum = 1;
                ConfirmPractice();
            }
            else
            {
                // Weighed dishes end the chain here, so they are never added from this control.
                if ("Y".Equals(CurrentOrderDishItem.Dish.ChElectscale, StringComparison.CurrentCultureIgnoreCase))//称重菜品不允许自助点餐
                {
                    MessageBoxEX.Show("当前所点菜品为称重菜品，不允许自助点餐，请联系服务员！");
                    return;
                }
                ConfirmPractice();
            }
        }

        /// <summary>
        /// 确认菜品做法等选项
        /// </summary>
        internal void ConfirmPractice()
        {
            if (CurrentOrderDishItem == null)
            {
                return;
            }
            // The practice dialog opens only when the OrderdishMake setting is on and the dish has
            // its own practices.
            bool flag = _dishMemoService.CheckDishExistsPrivatePractices(CurrentOrderDishItem.ChDishno.Trim());
            if (_orderSetting.OrderdishMake && flag)
            {
                //进入菜品做法选择界面
                FrmDishPractice dlg = new FrmDishPractice(CurrentOrderDishItem)
                {
                    _isAddDish = true,
                    ListCurrentOrderDish = this._ListCurrentOrderDish
                };
                if (ClientConfig.Current._f.Visible)
                {
                    ClientConfig.Current._f.Visible = false;
                }
                // An open promotion form is hidden before the practice dialog and is not shown
                // again here.
                Form formDishPromotion = System.Windows.Forms.Application.OpenForms.OfType<Form>().Where(f => f.GetType() == typeof(FrmDishPromotion)).FirstOrDefault();
                if (formDishPromotion != null)
                {
                    formDishPromotion.Hide();
                }
                ClientConfig.Current._f.Show(this.FindForm());
                dlg._pForm = ClientConfig.Current._f;
                // The dialog result is not checked. ConfirmCurrentOrderDish runs below whether the
                // customer confirms or closes the dialog.
                dlg.ShowDialog(ClientConfig.Current._f);
                this.Focus();
            }
            ConfirmCurrentOrderDish();
        }

        /// <summary>
        /// 最后确认当前点菜
        /// </summary>
        internal void ConfirmCurrentOrderDish()
        {
            Logger.AutoOrderLog("【ConfirmCurrentOrderDish #001】");
            if (CurrentOrderDishItem == null)
            {
                return;
            }
            // If CheckDishWarn returns false, the item is dropped and CurrentOrderDishItem is left
            // set.
            if (!CheckDishWarn(CurrentOrderDishItem))
            {
                return;
            }
            Logger.AutoOrderLog("【ConfirmCurrentOrderDish #002】点菜，准备加入已点菜列表--开始");
            // The item is already in _ListCurrentOrderDish before the packing memo, the set
            // details, GivePresent and CheckDishPromotion run.
            _ListCurrentOrderDish.Add(CurrentOrderDishItem);
            //如果点菜类型为外卖则自动增加打包
            if (_OrderType == "2")
            {
                Logger.AutoOrderLog($"点餐[{CurrentOrderDishItem.DishNameAndSpec}]自带打包：");
                // The packing memo is matched on both its print text and the code Z999, so a
                // repeated confirm does not add a second one. The memo carries the item's IntId
                // and the configured PackAmount.
                if (CurrentOrderDishItem.Memo.Where(m => m.VchPrintMemo.Equals("打包") && m.ChNo.Equals("Z999")).SingleOrDefault() == null)
                {
                    CurrentOrderDishItem.Memo.Add(new OrderDishMemoModel()
                    {
                        VchPrintMemo = "打包",
                        NumBack = 0m,
                        NumNum = 1.0m,
                        NumPriceAdd = _orderSetting.PackAmount,
                        ChNo = "Z999",
                        ChHand = "N",
                        IntId = CurrentOrderDishItem.IntId,
                        ChQtyflag = "N",
                        ChMaterialflag = "N"
                    });
                }
            }

            //如果是套菜,则增加下单套菜小堂
            if (CurrentOrderDishItem.ChSuitflag.IsTrue())
            {
                Logger.AutoOrderLog($"点餐[{CurrentOrderDishItem.DishNameAndSpec}]套餐处理：");
                AddSuitDishDetails(CurrentOrderDishItem);//将套菜加入集合中
            }

            //自动判断赠送活动
            if (CurrentOrderDishItem.ChSpecialflag.Equals("N", StringComparison.CurrentCultureIgnoreCase))
            {
                Logger.AutoOrderLog($"点餐[{CurrentOrderDishItem.DishNameAndSpec}]判断买赠：");
                // Only items whose special flag is "N" go through the present check. Half-price
                // "H" and special-price "Y" items skip it.
                GivePresent(CurrentOrderDishItem);
            }

            CheckDishPromotion(CurrentOrderDishItem);//调整为根据集合处理关联菜品促销，因为有些促销在将菜品加入已点菜集合前会读取SQL，多次打开占用服务器资源
            Logger.AutoOrderLog("【ConfirmCurrentOrderDish #003】加入已点菜列表集合--完成，准备刷新点菜列表界面");
            RefreshSaleList();

            // Clearing the item marks the order as complete. After this, CheckDishQty and
            // ConfirmPractice return at once if called without a new item.
            CurrentOrderDishItem = null;
        }
        #endregion
    }
}
