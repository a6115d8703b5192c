/*
 * Runs the cashier's sale-screen operations: a mnemonic-code keypad that filters a preloaded item
 * table, and promotion pricing over the ticket's sale-flow lines. FunKeyZjm builds the keypad
 * panel on first use and loads the item table into dtZjm. Each keypad text change then filters
 * that table with FilterRemItemData and reloads the item grid from its first page. The promotion
 * methods share the _lstSpecPrice rule cache: rules fetched through _promoteBll are merged into it
 * without duplicate flow_no and sort_no pairs, and the matching rules are handed to
 * PromotionHelper one rule type at a time.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Utils;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Client.UControls;
using System.Collections.Generic;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using System.Drawing;
using EVMETOR.Renbenor.Model.Pos;
using System.Linq;
using EVMETOR.Renbenor.Client.POS.Bll.Promote;
using System.Data;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;


namespace EVMETOR.Renbenor.Client.POS.Bll
{
	/// <summary>
	/// 商品销售业务类
	/// </summary>
	public partial class OperBll : IDisposable
	{
		/// <summary>
		/// Item table loaded only when the keypad panel is first built and kept for all later
		/// filtering; it stays null until then, which is why the text-change handler checks it
		/// before filtering.
		/// </summary>
		private DataTable dtZjm;
		private DshBll _dsh = new DshBll();

		private static bool IsGiv = false;

		private FrmMain _frmMain;

		private bool _hvaeCash = false;


		/// <summary>
		/// 设置助记码
		/// </summary>
		public void FunKeyZjm()
		{
			// The mnemonic keypad is refused while the numeric pad tblNum is showing.
			if (_frmMain.tblNum.Visible)
			{
				_frmMain.ShowMessage("键盘界面不允许使用助记码!");
				return;
			}

			// Only the first call creates the panel and keyboard; every later call just toggles
			// the existing panel's visibility.
			if (_frmMain.PanelAbcKey == null)
			{
				var ucAbcKeyBoard = new UCAbcKeyBoard { Dock = DockStyle.Fill };
				ucAbcKeyBoard.EventTextChange += ZjmTextChangeEventArgs;
				_frmMain.PanelAbcKey = new PanelEx
                       {
                           Name = "panAbcKeyboard",
                           Anchor = (AnchorStyles.Bottom | AnchorStyles.Left),
                           Dock = DockStyle.Bottom
                       };
				// Places the panel right of the sale table and above the bottom bar; Dock is
				// Bottom, so docking governs its final placement once it is added to plItem.
				_frmMain.PanelAbcKey.Location = new Point(_frmMain.tblSale.Width, _frmMain.Height - _frmMain.plBottom.Height - _frmMain.PanelAbcKey.Height);

				// On screens whose working area is 600 px high or less the panel takes the form's
				// wZjm and hZjm sizes; larger screens use the keyboard control's own size.
				if (Screen.PrimaryScreen.WorkingArea.Height <= 600)
				{
					_frmMain.PanelAbcKey.Width = _frmMain.wZjm;
					_frmMain.PanelAbcKey.Height = _frmMain.hZjm;
				}
				else
				{
					_frmMain.PanelAbcKey.Width = ucAbcKeyBoard.Width;
					_frmMain.PanelAbcKey.Height = ucAbcKeyBoard.Height;
				}

				
				// The keyboard becomes the panel's first child, which FilterRemItemData and the
				// text-change handler read back as Controls[0].
				_frmMain.plItem.Controls.Add(_frmMain.PanelAbcKey);
				_frmMain.PanelAbcKey.Controls.Add(ucAbcKeyBoard);
				ucAbcKeyBoard.SelectAll();
				//y保存助记码
				object totalCount = 0;
				// Fetches the branch's item rows with a "%" pattern from offset 0, up to 10000
				// rows; this is the only place dtZjm is loaded, so later toggles reuse the same
				// rows.
				dtZjm = _frmMain._touchScreenBll.GetItemClsPage(GVar.BranchNo,"%", 0, 10000,true,"Item",ref totalCount);
				_frmMain.PanelAbcKey.BringToFront();
				_frmMain.PanelAbcKey.Visible = true;
				_frmMain.PanelAbcKey.Show();
				_frmMain.ShowMessage("助记码操作!");
				return;
			}
			// Flips visibility and reports the new state, "助记码操作!" when shown and "取消助记码操作!" when
			// hidden.
			_frmMain.PanelAbcKey.Visible = (!_frmMain.PanelAbcKey.Visible);
			_frmMain.ShowMessage(_frmMain.PanelAbcKey.Visible == true ? "助记码操作!" : "取消助记码操作!");

			if (_frmMain.PanelAbcKey.Visible)
			{
				// Selects the keyboard's text again on reopening, as is done right after first
				// creation.
				var ucAbcKeyBoard = _frmMain.PanelAbcKey.Controls[0] as UCAbcKeyBoard;
				if(ucAbcKeyBoard != null)
					ucAbcKeyBoard.SelectAll();

			}
		}

		/// <summary>
		/// 筛选助记码数据源
		/// </summary>
		public DataTable FilterRemItemData()
		{
			// Clone copies only the columns, so an empty table with dtZjm's schema is returned
			// when there is no keyboard or no row matches.
			var dt = dtZjm.Clone();
			if(_frmMain.PanelAbcKey == null
				|| _frmMain.PanelAbcKey.Controls.Count == 0)
				return dt;
			var uc = _frmMain.PanelAbcKey.Controls[0] as UCAbcKeyBoard;
			if(uc == null)
				return dt;

			// An empty filter returns the cached dtZjm itself rather than a copy.
			if(string.IsNullOrEmpty(uc.Filter))
				return dtZjm;

			// The keyboard's placeholder text counts as no input, giving the pattern '%%', which
			// matches every row whose item_rem is not null.
			var str = uc.Filter.Equals("输入助记码进行模糊查询") ? "" : uc.Filter;
			// Example: filter "ab" builds the expression item_rem like '%ab%'; the input is
			// escaped first so its characters match literally.
			var sel = dtZjm.Select("item_rem like '%" + EscapeLikeValue(str) + "%'");
			if (sel.Length > 0)
			{
				// CopyToDataTable throws on an empty row array, hence the length check before it.
				dt = sel.CopyToDataTable();
			}
			return dt;
		}

		/// <summary>
		/// Escapes text for a DataTable LIKE expression: *, %, [ and ] are wrapped in brackets and
		/// a single quote is doubled, so "5%'a" becomes "5[%]''a".
		/// </summary>
		private static string EscapeLikeValue(string value)
		{
			var sb = new System.Text.StringBuilder();
			foreach (var ch in value)
			{
				if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
					sb.Append('[').Append(ch).Append(']');
				else if (ch == '\'')
					sb.Append("''");
				else
					sb.Append(ch);
			}
			return sb.ToString();
		}
		


		/// <summary>
		/// 文本改变事件
		/// </summary>
		private void ZjmTextChangeEventArgs(Object sender, EventArgs e)
		{
			// Ignores text events that arrive before the keypad panel and its keyboard exist.
			if(_frmMain.PanelAbcKey == null 
				|| _frmMain.PanelAbcKey.Controls.Count==0)
				return;

			if (_frmMain.PanelAbcKey.Visible)
			{
				var uc = _frmMain.PanelAbcKey.Controls[0] as UCAbcKeyBoard;
				if(uc == null)
					return;
				// The sender is taken as the text box, which gets focus and a full selection only
				// when nothing matches.
				var tx = sender as TextBox;

				if (dtZjm == null) return;

				try
				{
					// A new filter restarts paging at the first page.
					_frmMain._curItemPageIndex = 0;
					var dtResult =FilterRemItemData();
					if (dtResult.Rows.Count < 1)
					{
						_frmMain.ShowMessage("未检索到助记码对应商品");
						if(tx.Focused == false)
							tx.Focus();
						tx.SelectAll();
					}

					// The item count is set before LoadItem so paging uses the filtered total;
					// LoadItem still runs with an empty table when nothing matched.
					_frmMain._itemCount = dtResult.Rows.Count;
					_frmMain.LoadItem(uc.Filter, _frmMain._curItemPageIndex, _frmMain._xItemNum, _frmMain._yItemNum, false, dtResult);
				}
				catch (Exception ex)
				{
					// Errors are logged and not rethrown, so one failed filter does not stop
					// further typing.
					Logger.Instance.Error(ex);
				}
			}
		}

		private void InitItemPage()
		{
		}

		/// <summary>
		/// Opens the setup dialog modally and returns true once it closes.
		/// </summary>
		public bool FunForSysSetup()
		{
			GSale.Operator.Clone();
			var setup = new FrmSetup();
			setup.ShowDialog();
			return true;
		}

		/// <summary>
		/// Read-only static access to the plan-master list held in _lstPlanMaster.
		/// </summary>
		public static System.Collections.Generic.List<t_rm_plan_master> lstPlanMaster
		{
			get
			{
				return _lstPlanMaster;
			}
		} 

		/// <summary>
		/// 特价、会员价
		/// </summary>
		/// <param name="isPlu">是否PLU数量输入</param>
		/// <param name="isNew">是否新添加</param>
        public bool SaleQtyInPLU(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow saleflow, bool isPlu, bool isNew)
        {
            // With isPlu set, the rule cache is first refreshed for saleflow's item; without it,
            // matching lines are reset and repriced before the PS, PE, PU, PG, PK and PN rules run
            // with saleflow as the triggering line.
            if (_lstSpecPrice == null)
                _lstSpecPrice = new List<t_rm_spec_price>();
            if (isPlu)
            {
                // A ticket holding a single line marks the cache for re-reading, and the cache is
                // then cleared so rules from an earlier ticket are not reused.
                if (listSaleFlow.Count == 1)
                    _frmMain.IsReRead = true;
                if (_frmMain.IsReRead && _lstSpecPrice != null)
                    _lstSpecPrice.Clear();

                if (_frmMain.VipSaleState)
                {
                    var vpc = _frmMain.VipInfo.card_type;
                    var cid = _frmMain.VipInfo.card_id;
                }

                var isExistItem = false;
				// Rules are fetched only when no cached rule matches this item number, compared
				// case-insensitively.
				if (_lstSpecPrice != null && _lstSpecPrice.Count > 0)
					isExistItem = _lstSpecPrice.Exists(delegate(t_rm_spec_price a)
                                                           {
                                                               return a.item_no.ToUpper().Equals(saleflow.item_no.ToUpper());
                                                           });
                if (!isExistItem)
                {
                    var lstItem = new List<t_bd_item_info>();
                    // The rule query is keyed by this line's item number, class and brand.
                    var wareItem = new t_bd_item_info();
                    wareItem.item_no = saleflow.item_no;
                    wareItem.item_clsno = saleflow.item_clsno;
                    wareItem.item_brand = saleflow.item_brand;
                    lstItem.Add(wareItem);
                    var dt = _promoteBll.GetSpecPriceDataTable(lstItem, "", GSale.BranchNo, "", 0);

                    // The re-read mark is cleared once the fetch has run; a fetch that returns no
                    // rows ends the call with false.
                    _frmMain.IsReRead = false;
                    if (dt == null || dt.Rows.Count < 1)
                        return false;
                    var lst = _promoteBll.GetSpecPriceList(dt);
                    if (lst != null)
                    {
                        foreach (var specPrice in lst)
                        {
                            // A rule is added only if no cached rule has the same flow_no and
                            // sort_no pair.
                            if (!_lstSpecPrice.Exists(delegate(t_rm_spec_price a)
                                                          {
                                                              return a.flow_no.Equals(specPrice.flow_no) && a.sort_no.Equals(specPrice.sort_no);
                                                          }))
								_lstSpecPrice.Add(specPrice);
                        }
                    }

                }
            }

            // Returns false when no rules are cached, for example on a quantity change before any
            // fetch.
            if (_lstSpecPrice == null || _lstSpecPrice.Count <= 0)
                return false;

            //执行特价
            var isSpecFlag = true;
            if (isPlu == false)
            {
                // Any cached "DQ" rule selects Used; otherwise a special_type "0" rule for this
                // item (trimmed item numbers) selects Ok, and with neither the type stays Null.
                var type = ReBackDataType.Null;
                if (_lstSpecPrice.Exists(delegate(t_rm_spec_price a) { return a.special_type.Equals("DQ"); }))
                {
                    if (_lstSpecPrice.Exists(delegate(t_rm_spec_price a) { return a.special_type.Equals("DQ"); }))
                        type = ReBackDataType.Used;
                    else
                        type = ReBackDataType.Ok;
                }
                else if (_lstSpecPrice.Exists(delegate(t_rm_spec_price a) { return a.special_type.Equals("0") && a.item_no.Trim().Equals(saleflow.item_no.Trim()); }))
                    type = ReBackDataType.Ok;

                isSpecFlag = false;


                foreach (var sale in listSaleFlow)
                {
                    // Lines with sell way C or R are never reset or repriced.
                    if (sale.sell_way == "C" || sale.sell_way == "R")
                        continue;

                    // Under Used every remaining line is reset; otherwise only lines with
                    // saleflow's item number, compared case-insensitively, are reset.
                    if (type == ReBackDataType.Used ||
                        sale.item_no.ToUpper().Equals(saleflow.item_no.ToUpper()))
                    {
                        isSpecFlag = true;
                        PromotionHelper.ResetSaleflow(sale, true);

                        if (_frmMain.VipSaleState)
                        {
                            // The VIP price applies only when positive and below the current
                            // price; e.g. source price 10, VIP price 8 and quantity 3 give
                            // sale_money 24 and pref_amt 6.
                            if (sale.source_vip_price > 0 && sale.source_vip_price < sale.sale_price)
                            {
                                sale.spec_flag = "pv";
                                sale.sale_price = sale.source_vip_price;
                                sale.sale_money = sale.sale_price * sale.sale_qnty;
                                sale.pref_amt = (sale.source_price - sale.sale_price) * sale.sale_qnty;
                            }

                        }
                    }
                    else if (type == ReBackDataType.Ok &&
                             sale.item_no.ToUpper().Equals(saleflow.item_no.ToUpper()))
                    {
                        isSpecFlag = true;
                        PromotionHelper.ResetSaleflow(sale, true);
                        if (_frmMain.VipSaleState)
                        {
                            if (sale.source_vip_price > 0 && sale.source_vip_price < sale.sale_price)
                            {
                                sale.spec_flag = "pv";
                                sale.sale_price = sale.source_vip_price;
                                sale.sale_money = sale.sale_price * sale.sale_qnty;
                                sale.pref_amt = (sale.source_price - sale.sale_price) * sale.sale_qnty;
                            }

                        }
                    }
                }

            }

            // When no line was reset, the call returns true without running any promotion rule.
            if (isSpecFlag == false)
                return true;

            //执行促销计算
            var ruleTypes = new List<string> { "PS", "PE", "PU", "PG", "PK", "PN" };
            if (_frmMain.CurSaleWay == PosSaleWay.SelfServeRetail)
            {
                ruleTypes = new List<string> { "PS" };
            }
            foreach (var ruleno in ruleTypes)
            {
                // A rule belongs to a type when its sheet_no contains the type code.
                var lst = _lstSpecPrice.FindAll(a => a.sheet_no.Contains(ruleno));
                if (lst == null || lst.Count <= 0) continue;
                PromotionHelper.ExecResultOfPLU(listSaleFlow, lst, ruleno, saleflow,_frmMain.VipInfo, GParam.IsSumItem);
            }

            return true;
        }

        /// <summary>
        /// Merges the branch's whole-ticket rules into the cache, then runs them in a fixed order:
        /// PK over the whole ticket (only with IsSumItem), PG, a form refresh, then PH and PF;
        /// every path returns true.
        /// </summary>
        public bool FullAmtTOT(List<t_rm_saleflow> listSaleFlow, bool isNew)
		{
            if (_frmMain.VipSaleState)
            {
                var vpc = _frmMain.VipInfo.card_type;
            }

			if (_lstSpecPrice == null)
				_lstSpecPrice = new List<t_rm_spec_price>();
			// The whole-ticket rules of types 9, E, K, D and 3 are merged into the cache, which
			// they share with rules already loaded for single items.
			var ruleTypes = new string[] {"9","E","K", "D", "3" };
			var lstTot = _promoteBll.GetSpecPriceOfSpecialType(GSale.BranchNo, ruleTypes);
			if (lstTot != null)
			{
				foreach (var specPrice in lstTot)
				{
					if (!_lstSpecPrice.Exists(a => a.flow_no.Equals(specPrice.flow_no) && a.sort_no.Equals(specPrice.sort_no)))
						_lstSpecPrice.Add(specPrice);
				}
			}

			//执行整个小票的K规则
			if (GParam.IsSumItem)
			{
				PromotionHelper.ExecForPKTOT(listSaleFlow, _lstSpecPrice);
			}

                if (_lstSpecPrice == null)
                {
                    _lstSpecPrice = new List<t_rm_spec_price>();
                }   

				//执行递减
                new PromoteForPG().ExecResultPG(listSaleFlow, _lstSpecPrice, _frmMain.VipInfo);
				// The form is refreshed after PG and before PH and PF run on the same lines.
				_frmMain.GeneralRefresh();
				PromotionHelper.ExecResultOfPH(listSaleFlow, _lstSpecPrice, _frmMain.VipInfo);
				PromotionHelper.ExecResultOfPF(listSaleFlow, _lstSpecPrice, _frmMain.VipInfo);
			return true;
		}

        /// <summary>
        /// 数量节日列表，数量输入时执行（允许同规则叠加）
        /// </summary>
        public bool SaleQtyInPLU(List<t_rm_saleflow> listSaleFlow,  bool isNew)
        {
            // For quantity input: resets promoted lines, refreshes the cache for every item on the
            // ticket, then runs each rule type once per distinct item, allowing the same rule to
            // stack.
            var lstPlus = new List<t_rm_saleflow>();
            foreach (var saleflow in listSaleFlow)
            {
                // Sell way C and lines with temp_dram_flag "1" take no part in either pass.
                if (saleflow.sell_way == "C" || saleflow.temp_dram_flag == "1")
                    continue;
				if (lstPlus.Exists(delegate(t_rm_saleflow a) { return a.item_no.Equals(saleflow.item_no); }) == false)
                {
                    // A clone of the first line for each item number serves later as that item's
                    // triggering line.
                    var sale = saleflow.Clone() as t_rm_saleflow;
                    lstPlus.Add(sale);
                }
                if(new[]{"pv","pn","pu","ps","pk","pe"}.Contains(saleflow.spec_flag.ToLower()))
                {
                    PromotionHelper.ResetSaleflow(saleflow, true);//需要还原原来的活动价 EG：100-10=90，在输入100时90是属于活动数据需要还原原价100
                }
            }
            if (_lstSpecPrice == null)
                _lstSpecPrice = new List<t_rm_spec_price>();

            if(_frmMain.VipSaleState)
            {
                var vpc = _frmMain.VipInfo.card_type;
                var cid = _frmMain.VipInfo.card_id;
            }
            var lstItem = new List<t_bd_item_info>();
            foreach (var saleflow in listSaleFlow)
            {
                if (saleflow.sell_way == "C" || saleflow.temp_dram_flag == "1")
                    continue;
				// Each item number is queried once, compared case-sensitively here, unlike the
				// single-line overload.
				if (lstItem.Exists(delegate(t_bd_item_info a) { return a.item_no == saleflow.item_no; }) == false)
                {
                    var wareItem = new t_bd_item_info();
                    wareItem.item_no = saleflow.item_no;
                    // A class or brand already present in an earlier query entry is sent empty;
                    // e.g. items A and B both in class 01 give B an empty class, so 01 is queried
                    // once.
                    if (lstItem.Exists(delegate(t_bd_item_info a) { return a.item_clsno == saleflow.item_clsno; }))
                        wareItem.item_clsno = string.Empty;
                    else
                        wareItem.item_clsno = saleflow.item_clsno;
                    if (lstItem.Exists(delegate(t_bd_item_info a) { return a.item_brand == saleflow.item_brand; }))
                        wareItem.item_brand = string.Empty;
                    else
                        wareItem.item_brand = saleflow.item_brand;
                    lstItem.Add(wareItem);
                }
            }
            var dt = _promoteBll.GetSpecPriceDataTable(lstItem, "", GSale.BranchNo, "", 0);
                
            _frmMain.IsReRead = false;
            if (dt == null || dt.Rows.Count < 1)
                return false;
            var lst = _promoteBll.GetSpecPriceList(dt);
            if (lst != null)
            {
                foreach (var specPrice in lst)
                {
                    if (_lstSpecPrice.Exists(delegate(t_rm_spec_price a)
                                                                 {
                                                                     return a.flow_no.Equals(specPrice.flow_no) && a.sort_no.Equals(specPrice.sort_no);
                                                                 }) == false)
						_lstSpecPrice.Add(specPrice);
                }
            }
            if (_lstSpecPrice == null || _lstSpecPrice.Count < 1)
                return false;
            // Without isNew the cache is still refreshed, but no rule runs and the result is
            // false.
            if (isNew == false)
                return false;
            var ruleTypes = new List<string> { "PS", "PE", "PU", "PG", "PK", "PN" };
            if (_frmMain.CurSaleWay == PosSaleWay.SelfServeRetail)//默认只能使用PS规则
            {
                ruleTypes = new List<string> { "PS" };
            }

            // Every distinct item runs through every allowed rule type against the whole line
            // list.
            foreach (var saleflow in lstPlus)
            {
                foreach (var ruleno in ruleTypes)
                {
                    var lst1 = _lstSpecPrice.FindAll(a => a.sheet_no.Contains(ruleno));
                    if (lst1 == null || lst1.Count <= 0) continue;
                    PromotionHelper.ExecResultOfPLU(listSaleFlow, lst1, ruleno, saleflow, _frmMain.VipInfo, GParam.IsSumItem);
                }
            }

            return true;
        }



        #region 手工折扣促销

        
        /// <summary>
        /// 手工促销计算
        /// </summary>
        public bool HandPromotionCal(List<t_rm_saleflow> listSaleFlow, t_rm_saleflow curSaleFlow, bool isTotCal)
        {
            // Loads the branch's SG manual promotion sheets; with none, a message box is shown and
            // false returned, otherwise the helper's result is returned as given.
            var lst = _promoteBll.GetPromotionOfSG(GSale.BranchNo);
            if(lst == null || lst.Count < 1)
            {
                MsgBox.Show("不存在手工促销单！");
                return false;
            }
            return PromotionHelper.ExecResultOfHandPromotion(listSaleFlow, lst, curSaleFlow, isTotCal);
        }

        #endregion

	}
}
