/*
 * Checks a dish's quantity against its sell-out limit and material limits before it enters the
 * order, shows the current order dishes in a paged panel of selection controls, recalculates
 * checkout totals, and handles the add, subtract, delete and memo clicks from those controls. A
 * quantity change goes QtyAdd or QtySubtract → CheckDishWarn (add only) → GivePresent →
 * RefreshSaleList → DisplaySaleAmt and LoadSelectDish → CreateSelectDishButton. The methods share
 * _ListCurrentOrderDish, _checkout and the page index, size and count fields. CheckDishWarn works
 * on JSON deep copies of the order list, so its trial additions never reach the live list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls;
using System.Drawing;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Services;
using Newtonsoft.Json;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.AutoOrder.Forms;

namespace EVMETOR.AutoOrder.UCControl
{
    public partial class UCOrderDish
    {
        /// <summary>
        /// 判断沽清(本次点菜如果超出实际沽清则返回false)
        /// </summary>
        /// <param name="dishModel"></param>
        /// <returns></returns>
        /// <param name="qtyUpdate">true表示修改数量,false表示增加</param>
        internal bool CheckDishWarn(EVMETOR.Middleware.Models.Pos.OrderDishModel dishModel, bool qtyUpdate = false)
        {
            // Holds the running result; after the set-dish loop it reflects only the last
            // sub-dish's material check.
            bool bresult = true;
            // This is the live order list, not a copy; only the JSON copies made below are
            // modified.
            var list = _ListCurrentOrderDish;
            // 返回订单中的所有菜品数量
            decimal allOrderDishNum =0.00M;
            // A null dish fails at once, before any limit lookup.
            if (dishModel == null)
            {
                return false;
            }

            EVMETOR.Middleware.Models.Pos.DishWarnModel dishWarn = null;

            // A null spec is looked up as an empty string, and any other spec is trimmed, so the
            // key matches the way specs are compared below.
            dishWarn = _dishWarnService.GetDishWarn(dishModel.ChDishno, string.IsNullOrEmpty(dishModel.VchSpec) ? "" : dishModel.VchSpec.Trim());
           
            if (list != null && list.Count > 0)
            {
                decimal tmpNum = 0.00M;
                // In Pos mode, or when no mode is set, every line with the same dish and spec
                // counts; in other modes only lines whose ChSaveflag is "0" count.
                if (ClientConfig.Current.SaleMode == null || ClientConfig.Current.SaleMode == "Pos")
                {
                    // Net quantity is NumNum minus NumBack, so returned portions don't count
                    // against the limit.
                    tmpNum = list.Where(x => x.ChDishno.Trim().Equals(dishModel.ChDishno.Trim()) && x.VchSpec.Trim().Equals((dishModel.VchSpec ?? "").Trim())).Sum(x => x.NumNum - x.NumBack);
                }
                else
                {
                    tmpNum = list.Where(x => x.ChDishno.Trim().Equals(dishModel.ChDishno.Trim()) && x.VchSpec.Trim().Equals((dishModel.VchSpec ?? "").Trim()) && x.ChSaveflag == "0").Sum(x => x.NumNum - x.NumBack);
                }
                //如果是修改上次点的菜，就不能再把上次的加上
                if (qtyUpdate)
                {
                    // On an update, dishModel is already in the list and QtyAdd has already raised
                    // its NumNum, so tmpNum includes it. Example: a line of 2 bumped to 3 gives 3;
                    // adding it again would give 6.
                    allOrderDishNum = tmpNum;
                }
                else
                {
                    // A new dish isn't in the list yet, so its own net quantity is added. Example:
                    // 2 already ordered on other lines plus 1 new gives 3.
                    allOrderDishNum = tmpNum + (dishModel.NumNum - dishModel.NumBack);
                }
            }
            else
            {
                // With an empty order the candidate dish is the only quantity counted.
                allOrderDishNum = dishModel.NumNum - dishModel.NumBack;
            }

            // CheckOrderDishDishWarn shows its own message box, so a failure here just returns.
            bresult = CheckOrderDishDishWarn(dishWarn, dishModel.Dish, allOrderDishNum);
            if (bresult == false)
            {
                return false;
            }

            string msg = "";
            var commonService = new CommonService();
            // The material model carries only this dish's own net quantity; the quantities of
            // other dishes reach the service through the list passed with it.
            var materialWarnCheckModel = new EVMETOR.Middleware.Models.Pos.DishMaterialWarnCheckModel
            {
                DishNo = dishModel.ChDishno.Trim(),
                VchSpec = dishModel.VchSpec ?? "",
                IntId = dishModel.IntId,
                DishName = dishModel.ChDishName,
                Qty = dishModel.NumNum - dishModel.NumBack
            };

            // Any exception in the material check is logged and swallowed, leaving bresult true
            // from the sell-out check, so the dish is allowed.
            try
            {
                //判断物料沽清
                List<EVMETOR.Middleware.Models.Pos.OrderDishModel> orderDishList
                    = JsonConvert.DeserializeObject<List<EVMETOR.Middleware.Models.Pos.OrderDishModel>>(JsonConvert.SerializeObject(list));
                // When adding, and no line with the same dish number and IntId exists, a JSON copy
                // of the candidate is appended to the copied list so the material check sees the
                // order as it would be.
                if (!qtyUpdate
                    && orderDishList.Find(x => x.ChDishno.Trim() == dishModel.ChDishno.Trim() && x.IntId == dishModel.IntId) == null)
                {
                    var orderDishModel = JsonConvert.DeserializeObject<EVMETOR.Middleware.Models.Pos.OrderDishModel>(JsonConvert.SerializeObject(dishModel));
                    // A non-empty Memo list is replaced on the copy with its own JSON copy.
                    if (dishModel.Memo != null && dishModel.Memo.Count > 0)
                    {
                        var tempMemo = JsonConvert.DeserializeObject<List<EVMETOR.Middleware.Models.Pos.OrderDishMemoModel>>(JsonConvert.SerializeObject(dishModel.Memo));
                        orderDishModel.Memo = tempMemo;
                    }
                    orderDishList.Add(orderDishModel);
                }

                // A failure with an empty msg shows no dialog and doesn't return here; bresult
                // stays false and the method goes on.
                bresult = commonService.CheckMaterialWarn(materialWarnCheckModel, orderDishList, true, ref msg);
                if (!bresult && !string.IsNullOrEmpty(msg))
                {
                    FrmDialog.ShowDialog(this, msg, "提示");
                    return false;
                }

            }
            catch (Exception ex)
            {
                Logger.LogError("判断物料沽清出错:" + ex.ToString());
            }

            // Dishes without set details end here, with the material-check result.
            if (dishModel.SuitDetails == null || dishModel.SuitDetails.Count == 0)
            {
                return bresult;
            }

            if (dishModel.SuitDetails != null && dishModel.SuitDetails.Count > 0)
            {
                //克隆改变直接改变子集
                List<EVMETOR.Middleware.Models.Pos.OrderDishModel> tempList
                    = JsonConvert.DeserializeObject<List<EVMETOR.Middleware.Models.Pos.OrderDishModel>>(JsonConvert.SerializeObject(list));
                // tempList is one deep copy shared by every sub-dish, so each appended sub-dish
                // line is counted in the material checks of the sub-dishes after it.
                foreach (var item in dishModel.SuitDetails)
                {
                    // A null sub-dish spec becomes empty, matching the main dish's handling.
                    var spec = item.Spec == null ? "" : item.Spec.Trim();
                    dishWarn = _dishWarnService.GetDishWarn(item.Dishno, spec);

                    // Sub-dish data comes from AllDishes by trimmed dish number.
                    var subDishModel = AllDishes.Where(x => x.ChDishno.Trim().Equals(item.Dishno.Trim())).SingleOrDefault();

                    if (list != null && list.Count > 0)
                    {
                        // Unlike the main dish, this count doesn't filter by ChSaveflag in non-Pos
                        // modes.
                        var tempSubDishNum
                            = list.Where(x => x.ChDishno.Trim().Equals(item.Dishno.Trim()) && x.VchSpec.Trim().Equals(spec)).Sum(x => x.NumNum - x.NumBack);

                        //如果是修改上次点的菜，就不能再把上次的加上
                        if (qtyUpdate)
                        {
                            // On an update, the list already holds this sub-dish's quantity, so
                            // nothing is added.
                            allOrderDishNum = tempSubDishNum;
                        }
                        else
                        {
                            // item.Num is added once, not multiplied by the set's quantity.
                            // Example: 2 already ordered plus a set needing 1 gives 3.
                            allOrderDishNum = tempSubDishNum + item.Num;
                        }
                    }
                    else
                    {
                        allOrderDishNum = item.Num;
                    }

                    // A sub-dish over its sell-out limit fails the whole check.
                    bresult = CheckOrderDishDishWarn(dishWarn, subDishModel, allOrderDishNum);
                    if (bresult == false)
                    {
                        return false;
                    }

                    try
                    {
                        //添加订单品项
                        bresult = true;
                        // Default IntId for an appended line when tempList is empty.
                        var transId = 1;
                        //赠品需要二次点击才行
                        var secClick = tempList.Find(x => x.ChSuitflag == "Y"
                            && (x.SuitMainId == dishModel.IntId || x.ParentFlowid == dishModel.IntId)
                            && EVMETOR.Core.Extensions.TryStr(x.ChSuitno).Trim() == dishModel.ChDishno.Trim()
                            );
                        // If tempList already has a set line tied to this parent (SuitMainId or
                        // ParentFlowid equals its IntId and ChSuitno equals its number), that
                        // line's IntId is reused and nothing is appended.
                        if (secClick == null)
                        {
                            if (tempList.Count > 0)
                            {
                                // A new trial line gets the highest IntId plus one, e.g. 7 gives
                                // 8, so it can't clash with existing lines.
                                transId = tempList.Max(x => x.IntId) + 1;
                            }

                            tempList.Add(new EVMETOR.Middleware.Models.Pos.OrderDishModel()
                            {
                                ChDishno = subDishModel.ChDishno.Trim(),
                                ChDishName = subDishModel.VchDishname,
                                NumNum = item.Num,
                                NumBack = 0.00M,
                                VchSpec = spec,
                                IntId = transId,
                                ListDishMaterial = new List<EVMETOR.Middleware.Models.BaseData.DishMaterialModel>(),
                            });
                        }
                        else
                        {
                            transId = secClick.IntId;
                        }

                        // Unlike the main dish's model, this one sets no IntId.
                        var materialSuitDishWarnCheckModel = new EVMETOR.Middleware.Models.Pos.DishMaterialWarnCheckModel
                        {
                            DishNo = subDishModel.ChDishno.Trim(),
                            VchSpec = spec,
                            DishName = subDishModel.VchDishname,
                            Qty = item.Num,
                        };

                        //判断物料沽清
                        bresult = commonService.CheckMaterialWarn(materialSuitDishWarnCheckModel, tempList, true, ref msg);
                        // As with the main dish, only a failure that comes with a message stops
                        // the check here.
                        if (!bresult && !string.IsNullOrEmpty(msg))
                        {
                            FrmDialog.ShowDialog(this, msg, "提示");
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A sub-dish exception is logged and the loop moves to the next sub-dish,
                        // with bresult reset to true.
                        Logger.LogError("判断套餐子集物料沽清出错:" + ex.ToString());
                    }
                }
            }

            // Reached only when no check ended early with a message.
            return bresult;

        }

        /// <summary>
        /// 判断沽清
        /// </summary>
        /// <param name="dishWarn">沽清设置</param>
        /// <param name="dishModel">当前点的菜</param>
        /// <param name="saleNum">本次销售数量</param>
        /// <returns></returns>
        internal  bool CheckOrderDishDishWarn(EVMETOR.Middleware.Models.Pos.DishWarnModel dishWarn, EVMETOR.Middleware.Models.BaseData.DishModel dishModel, decimal saleNum)
        {
            bool bresult = true;
            // A null limit record means the dish has no sell-out limit and always passes.
            if (dishWarn != null)
            {  
                // Blocks when already sold plus this sale exceeds the limit. Example: NumWarn 10,
                // NumSale 8: a sale of 3 gives 11 and is blocked; a sale of 2 gives exactly 10 and
                // passes.
                if (saleNum + dishWarn.NumSale > dishWarn.NumWarn)
                {
                    // When the limit has a spec, it is shown in parentheses after the dish name.
                    if (string.IsNullOrEmpty(dishWarn.VchSpec))
                    {
                        MessageBoxEX.Show(string.Format("品项:{0}沽清数量不够,不能继续销售!", dishModel.VchDishname));
                    }
                    else
                    {
                        MessageBoxEX.Show(string.Format("品项:{0}{1}沽清数量不够,不能继续销售!", dishModel.VchDishname, "(" + dishWarn.VchSpec.Trim() + ")"));
                    }
                    return false;
                }
                else if (dishWarn.NumAwoke > 0)//设置了提醒数量,才执行这个比较
                {
                    // The reminder fires when the quantity left after this sale is at or below
                    // NumAwoke. Example: NumWarn 10, NumSale 5, sale 3, NumAwoke 2 leaves 2, so it
                    // shows.
                    if (dishWarn.NumWarn - dishWarn.NumSale - saleNum <= dishWarn.NumAwoke)
                    {
                        if (string.IsNullOrEmpty(dishWarn.VchSpec))
                        {
                            MessageBoxEX.Show(string.Format("品项:{0}沽清数量为:{1},已售:{2}{3}本次销售:{4}{5}请注意下次还剩:{6}"
                                          , dishModel.VchDishname
                                          , (dishWarn.NumWarn).ToString("0.00")
                                          , (dishWarn.NumSale).ToString("0.00")
                                          , Environment.NewLine
                                          , (saleNum).ToString("0.00")
                                          , Environment.NewLine
                                          , (dishWarn.NumWarn - dishWarn.NumSale - saleNum).ToString("0.00")));
                        }
                        else
                        {
                            MessageBoxEX.Show(string.Format("品项:{0}沽清数量为:{1},已售:{2}{3}本次销售:{4}{5}请注意下次还剩:{6}"
                                          , dishModel.VchDishname + "(" + dishWarn.VchSpec.Trim() + ")"
                                          , (dishWarn.NumWarn).ToString("0.00")
                                          , (dishWarn.NumSale).ToString("0.00")
                                          , Environment.NewLine
                                          , (saleNum).ToString("0.00")
                                          , Environment.NewLine
                                          , (dishWarn.NumWarn - dishWarn.NumSale - saleNum).ToString("0.00")));
                        }
                    } 
                    // The reminder only informs; the sale still passes.
                    bresult= true;
                }
                else
                    bresult= true;
            }
            else
                bresult = true;
            // Only the over-limit branch returns false; every other path returns true.
            return bresult;
        }
        /// <summary>
        /// 加载点菜集合到界面
        /// </summary>
        private void LoadSelectDish()
        {
            // An empty order hides every dish slot and leaves the page index unchanged.
            if (_ListCurrentOrderDish.Count <= 0)
            {
                tlpSelect.Controls.OfType<UCDishSelect>().ToList().ForEach(x => x.Visible = false);
                return;
            }

            Logger.AutoOrderLog("【LoadSelectDish #001】加载点菜集合到界面--开始");

            // Eight slots are available, so up to eight dishes fit on one page.
            _SelectDishPageSize = 8;

            var count = _ListCurrentOrderDish.Count;
            if (count > _SelectDishPageSize)
            {
                // Above eight dishes, one slot holds the next-page button, leaving 7 per page.
                // Example: 15 dishes give 15 % 7 = 1, so 3 pages; 14 give 2.
                _SelectDishPageSize = _SelectDishPageSize - 1;
                _SelectDishPageCount = count % _SelectDishPageSize == 0 ? count / _SelectDishPageSize : count / _SelectDishPageSize + 1;
            }
            else
            {
                _SelectDishPageCount = 1;
            }

            // If the list shrank below the current page, display returns to the first page.
            if (_SelectDishPageIndex >= _SelectDishPageCount)
            {
                _SelectDishPageIndex = 0;
            }

            // Picks the current page's dishes; the last page may be short.
            List<EVMETOR.Middleware.Models.Pos.OrderDishModel> data = _ListCurrentOrderDish.Skip(_SelectDishPageIndex * _SelectDishPageSize).Take(_SelectDishPageSize).ToList();

            this.CreateSelectDishButton(data, _SelectDishPageIndex, _SelectDishPageCount);

            Logger.AutoOrderLog("【LoadSelectDish #002】加载点菜集合到界面--完成！");
        }

        private void CreateSelectDishButton(IList<EVMETOR.Middleware.Models.Pos.OrderDishModel> dishes,
            int rowIndex, int pageCount)
        {
            // Slots are ordered by TabIndex; the last one is the slot that holds either the
            // next-page button or ucDishSelect8, both hosted in panelSelectDishNext.
            List<Control> ctls = tlpSelect.Controls.OfType<Control>().OrderBy(x => x.TabIndex).ToList();
            for (int i = 0; i < ctls.Count; i++)
            {
                // Slots past the page's dishes are hidden, except the last slot, which is decided
                // below.
                if (i >= dishes.Count && i != ctls.Count - 1)
                {
                    ctls[i].Visible = false;
                }
                else if (i == ctls.Count - 1 && pageCount == 1 && i >= dishes.Count)
                {
                    // The last slot hides only when everything fits on one page and no dish is
                    // left for it.
                    ctls[i].Visible = false;
                }
                else
                {
                    ctls[i].Visible = true;
                    // With several pages, the last slot shows the next-page button. Example: 7
                    // dishes fill slots 0–6, and slot 7 holds the button.
                    if (i == ctls.Count - 1 && pageCount > 1)
                    {
                        // The button is created once and reused; the -= before += keeps a single
                        // Click handler.
                        if (_NextSelectDishBtn == null)
                        {
                            _NextSelectDishBtn = new Button();
                            _NextSelectDishBtn.Name = "btnNextSelectDish";
                            _NextSelectDishBtn.Text = "";
                            _NextSelectDishBtn.Visible = true;
                            _NextSelectDishBtn.Click -= _NextBtn_Click;
                            _NextSelectDishBtn.Click += _NextBtn_Click;
                            _NextSelectDishBtn.Dock = DockStyle.None;
                            _NextSelectDishBtn.Size = new Size(200, 100);
                            // Centres the button in the panel, 5 pixels below centre.
                            _NextSelectDishBtn.Location = new Point(panelSelectDishNext.Size.Width / 2 - _NextSelectDishBtn.Size.Width / 2, panelSelectDishNext.Size.Height / 2 - _NextSelectDishBtn.Size.Height / 2 + 5);
                            _NextSelectDishBtn.FlatStyle = FlatStyle.Flat;
                            _NextSelectDishBtn.FlatAppearance.BorderSize = 0;
                            _NextSelectDishBtn.BackColor = Color.Transparent;
                            _NextSelectDishBtn.Image = Properties.Resources.右翻;
                        }
                        // The panel holds one child at a time, so showing the button removes
                        // ucDishSelect8, and the reverse branch below swaps it back.
                        if (!panelSelectDishNext.Controls.Contains(_NextSelectDishBtn))
                        {
                            panelSelectDishNext.Controls.Clear();
                            panelSelectDishNext.Controls.Add(_NextSelectDishBtn);
                        }
                    }
                    else
                    {
                        var uc = ctls[i] as UCDishSelect;
                        // On a single page with 8 dishes, the last slot is ucDishSelect8 showing
                        // the eighth dish.
                        if (i == ctls.Count - 1)
                        {
                            if (!panelSelectDishNext.Controls.Contains(ucDishSelect8))
                            {
                                panelSelectDishNext.Controls.Clear();
                                panelSelectDishNext.Controls.Add(ucDishSelect8);
                            }
                            uc = ucDishSelect8;
                        }
                        if (uc != null)
                        {
                            // This branch is reached only when i < dishes.Count, so ElementAt
                            // finds an item.
                            uc.CurrentDish = dishes.ElementAt(i);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 刷新消费清单
        /// </summary>
        internal void RefreshSaleList()
        {
            // Totals are rebuilt only when the order has dishes; otherwise _checkout is left as it
            // was and DisplaySaleAmt shows zeros.
            if (_ListCurrentOrderDish != null && _ListCurrentOrderDish.Count > 0)
            {
                // Details are cleared first so YHInit and Calcuate rebuild them from scratch.
                _checkout.Details = new List<EVMETOR.Middleware.Models.Pos.CheckoutDetailModel>();
                YHInit(false, _checkout, _currentOrder);
                _checkout.Calcuate(_currentOrder, _cashSetting, "");
                // Example: Cost 100, Present 10, Discount 5, Wipe 0.5, Allowance 0 give Due 84.5;
                // Invoice is set to the same amount.
                _checkout.Due = _checkout.Cost - _checkout.Present - _checkout.Discount - _checkout.Wipe - _checkout.Allowance;
                _checkout.Invoice = _checkout.Due;
            }
            // Amounts are shown before the dish panel reloads; both run even for an empty order.
            DisplaySaleAmt();
            //加载点菜区
            LoadSelectDish();
        }

        private void DisplaySaleAmt()
        {
            var orderDishList = _ListCurrentOrderDish;

            if (orderDishList == null || orderDishList.Count < 1)
            {
                lbyhValue.Text = "0.00";
                lbzjValue.Text = "0.00";
                return;
            }

            // The detail RealAmount sum is taken off Due to give the payable total, and the first
            // label shows Cost minus that total. Example: Cost 100, Due 84.5, detail sum 0: total
            // 84.5, first label 15.5.
            var exp = _checkout.Details.Sum(d => d.RealAmount);
            _dCurAmt = _checkout.Due - exp;
            lbyhValue.Text = (_checkout.Cost - _dCurAmt).ToString("0.00");
            lbzjValue.Text = _dCurAmt.ToString("0.00");
        }

        private void lbyhValue_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // ClientConfig.Current._f is shown owned by the containing form, then used as owner of
            // the modal detail dialog; the dialog is disposed after it closes and focus returns
            // here.
            var frm = new Forms.FrmShowDiscountDetail(_checkout);
            ClientConfig.Current._f.Show(this.FindForm());
            frm._pForm = ClientConfig.Current._f;
            frm.ShowDialog(ClientConfig.Current._f);
            frm.Dispose();
            this.Focus();
        }

        public void SelectDishClickFuncAction(ClickArgs args, Object obj)
        {
            // Calls from other threads are re-posted to the UI thread with BeginInvoke and return
            // without waiting.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => SelectDishClickFuncAction(args, obj)));
                return;
            }

            // obj is cast with as, so anything that isn't an OrderDishModel arrives as null, which
            // QtyAdd and QtySubtract reject with a message; DataChanged does nothing.
            switch (args)
            {
                case ClickArgs.DeleteDish:
                    DeleteSelectItem(obj as EVMETOR.Middleware.Models.Pos.OrderDishModel);
                    break;
                case ClickArgs.NumAdd:
                    QtyAdd(obj as EVMETOR.Middleware.Models.Pos.OrderDishModel);
                    break;
                case ClickArgs.NumDes:
                    QtySubtract(obj as EVMETOR.Middleware.Models.Pos.OrderDishModel);
                    break;
                case ClickArgs.DoMemo:
                    DoMemo(obj as EVMETOR.Middleware.Models.Pos.OrderDishModel);
                    break;
                case ClickArgs.DataChanged:
                    break;
            }
        }

        private  void QtyAdd(EVMETOR.Middleware.Models.Pos.OrderDishModel orderDishItem)
        {
            if (orderDishItem == null)
            {
                MessageBoxEX.Show("请先选择要更改数量的品项!");
                return;
            }

            // A line whose full quantity has been returned can't change.
            if (orderDishItem.NumBack >= orderDishItem.NumNum)
            {
                MessageBoxEX.Show("已退项品项不能修改数量！");
                return;
            }

            // Lines flagged by ChHand are gifts with a fixed quantity.
            if (orderDishItem.ChHand.IsTrue())
            {
                MessageBoxEX.Show("赠品不可修改数量！");
                return;
            }

            // A partly returned line can't use the +/- buttons.
            if (orderDishItem.NumBack > 0)
            {
                MessageBoxEX.Show("有退项数量,只能用数量修改！");
                return;
            }
            //是否为半价,是则原价菜的份数只允许比半价菜多1
            if (orderDishItem.Dish.ChHalfflag.IsTrue())
            {
                // Looks for an open child line (ParentFlowid is this IntId, present flag Y, not
                // fully returned); if one exists, the half-price balance checks are skipped.
                var HalfDish = _ListCurrentOrderDish
                        .Where(x => x.ParentFlowid == orderDishItem.IntId)
                        .Where(x => "Y".Equals(x.ChPresentflag, StringComparison.CurrentCultureIgnoreCase))
                         .Where(x => x.NumNum > x.NumBack)
                        .FirstOrDefault();
                if (HalfDish == null || string.IsNullOrEmpty(HalfDish.ChDishno))
                {
                    decimal outNum = 0;
                    decimal halfNum = 0;
                    // GetHalfPriceDishCnt supplies the full-price and half-price counts compared
                    // below.
                    GetHalfPriceDishCnt(orderDishItem, out outNum, out halfNum);
                    // For an "H" line, adding one must not push half-price above full-price.
                    // Example: full 2, half 2 gives 3 > 2, so it is blocked.
                    if ("H".Equals(orderDishItem.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase) && halfNum + 1 > outNum)
                    {
                        MessageBoxEX.Show("偶数份半价的菜品，原价菜品的数量不能小于半价菜品的数量！");
                        return;
                    }
                    // For an "N" (or blank) line, blocks when full-price plus one is still below
                    // half-price.
                    if ("N".Equals(string.IsNullOrEmpty(orderDishItem.ChSpecialflag) ? "N" : orderDishItem.ChSpecialflag) && outNum + 1 < halfNum)
                    {
                        MessageBoxEX.Show("偶数份半价的菜品，原价菜品的数量不能小于半价菜品的数量！");
                        return;
                    }

                }
            }
            //判断是否套菜的子菜
            if (CheckIsSuitDetial(orderDishItem))
                return;

            // The quantity is raised before CheckDishWarn, which runs with qtyUpdate true and so
            // counts this already-raised line from the list.
            orderDishItem.NumNum++;

            // Runs after every NumNum change, including the rollback below.
            SynchronousDetailsQty(orderDishItem);

            // When the check fails the increment is undone, but GivePresent and RefreshSaleList
            // still run.
            if (!CheckDishWarn(orderDishItem, true))
            {
                orderDishItem.NumNum--;
                SynchronousDetailsQty(orderDishItem);

            }
            //只有点菜点 的加菜 才会处理 赠送份数
            if ("N".Equals(string.IsNullOrEmpty(orderDishItem.ChSpecialflag) ? "N" : orderDishItem.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
            {
                // The false argument marks an increase; QtySubtract passes true.
                GivePresent(orderDishItem, false);
            }
            // Recalculates totals and redraws the panel with the new quantity.
            RefreshSaleList();
        }

        private void QtySubtract(EVMETOR.Middleware.Models.Pos.OrderDishModel orderDishItem)
        {
            if (orderDishItem == null)
            {
                MessageBoxEX.Show("请先选择要更改数量的品项!");
                return;
            }

            if (orderDishItem.NumBack >= orderDishItem.NumNum)
            {
                MessageBoxEX.Show("已退项品项不能修改数量！");
                return;
            }

            if (orderDishItem.ChHand.IsTrue())
            {
                MessageBoxEX.Show("赠品不可修改数量！");
                return;
            }
            if (orderDishItem.NumBack > 0)
            {
                MessageBoxEX.Show("有退项数量,只能用数量修改！");
                return;
            }
            //是否为半价,是则原价菜的份数只允许比半价菜多1
            if (orderDishItem.Dish.ChHalfflag.IsTrue())
            {
                var HalfDish = _ListCurrentOrderDish
                        .Where(x => x.ParentFlowid == orderDishItem.IntId)
                        .Where(x => "Y".Equals(x.ChPresentflag, StringComparison.CurrentCultureIgnoreCase))
                         .Where(x => x.NumNum > x.NumBack)
                        .FirstOrDefault();
                if (HalfDish == null || string.IsNullOrEmpty(HalfDish.ChDishno))
                {
                    decimal outNum = 0;
                    decimal halfNum = 0;
                    GetHalfPriceDishCnt(orderDishItem, out outNum, out halfNum);
                    // For an "H" line, blocks when half-price minus one still exceeds full-price.
                    if ("H".Equals(orderDishItem.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase) && halfNum - 1 > outNum)
                    {
                        MessageBoxEX.Show("偶数份半价的菜品，原价菜品的数量不能小于半价菜品的数量！");
                        return;
                    }
                    // For an "N" (or blank) line, removing one full-price portion must not drop
                    // below half-price. Example: full 2, half 2 gives 1 < 2, so it is blocked.
                    if ("N".Equals(string.IsNullOrEmpty(orderDishItem.ChSpecialflag) ? "N" : orderDishItem.ChSpecialflag) && outNum - 1 < halfNum)
                    {
                        MessageBoxEX.Show("偶数份半价的菜品，原价菜品的数量不能小于半价菜品的数量！");
                        return;
                    }
                }
            }
            //判断是否套菜的子菜
            if (CheckIsSuitDetial(orderDishItem))
                return;
            // The minimum of 1 is checked after the other guards; deleting is the way to remove a
            // line.
            if (orderDishItem.NumNum <= 1)
            {
                MessageBoxEX.Show("数量已为1,不能再减少!");
                return;
            }

            // No sell-out check is needed when the quantity goes down.
            orderDishItem.NumNum--;

            SynchronousDetailsQty(orderDishItem);
            //只有点菜点 的加菜 才会处理 赠送份数
            if ("N".Equals(string.IsNullOrEmpty(orderDishItem.ChSpecialflag) ? "N" : orderDishItem.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase))
            {
                GivePresent(orderDishItem, true);
            }
            RefreshSaleList();
        }
    }
}
