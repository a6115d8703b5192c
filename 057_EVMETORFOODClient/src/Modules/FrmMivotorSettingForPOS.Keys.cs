/*
 * Edits the POS options on a settings form and writes them back through the branch-level and
 * POS-level save calls. It also lets the user remap POS function keys on two tab pages and keeps a
 * grid of best-selling items. Each key page has a dictionary keyed by the lowercased key name and
 * a dirty flag. Its init method draws the buttons from the dictionary, the PreviewKeyDown handlers
 * change it, and its save method writes it only when the flag is set. The best-seller grid is
 * loaded and saved under either the POS id or the stock number, chosen by the system parameter
 * pos_top_set_by_posId. SaveParm checks the edit grant and then runs every save step in a
 * short-circuit chain.
 */
namespace EVMETOR.FOOD.Client.Modules
{
	using SISKeyCode = EVMETOR.UnionPay.VELTEVIKString;
	using EVMETOR.FOOD.BLL;
	using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
	using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
	using EVMETOR.FOOD.Client;
	using EVMETOR.FOOD.Client.FormBase;
	using EVMETOR.FOOD.Client.FormCommon;
	using EVMETOR.FOOD.Common;
	using EVMETOR.Renbenor.ExControls;
	using EVMETOR.FOOD.Model;
	using EVMETOR.Renbenor.Util;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Windows.Forms;

	public partial class FrmMivotorSettingForPOS : FrmSetting
	{
		#region 保存

		/// <summary>
		/// Each checkbox is stored as "1" or "0" and each numeric box as its decimal value's
		/// string. Settings go either to the branch level (SaveValueForBranch) or to the POS level
		/// (SaveValueForPos).
		/// </summary>
		public bool SaveOtherParm()
		{
			//系统参数
			SaveValueForBranch("sum_item", (chkSaleNumAdd.Checked ? "1" : "0"));
			SaveValueForBranch("pos_del_item_type", (chkDelItemByPlu.Checked ? "1" : "0"));
			SaveValueForBranch("open_drawer", (chkOpenDrawerAftPay.Checked ? "1" : "0"));
			SaveValueForBranch("money_descri", (chkCusPlayShowAmt.Checked ? "1" : "0"));
			SaveValueForBranch("pos_gd_exit", (chkBanExitWithHungBill.Checked ? "1" : "0"));
			SaveValueForBranch("gd_maxnumber", nudMaxHungBills.Value.ToString());
			// Study mode sits among the system options but is saved at the POS level, not the
			// branch level.
			SaveValueForPos("study", (chkEnableStudyMode.Checked ? "1" : "0"));
			SaveValueForBranch("screensave", nudScreenSaveTime.Value.ToString());
			SaveValueForBranch("print_fresh", (chkPrintFreshAftPay.Checked ? "1" : "0"));
			SaveValueForBranch("show_fresh", (chkShowFreshItem.Checked ? "1" : "0"));
			SaveValueForBranch("screenwait", nudScreenWaitTime.Value.ToString());
			SaveValueForBranch("show_item_all", (chkDisplayItemName.Checked ? "1" : "0"));

			//副屏设置
			SaveValueForBranch("show_item_price", nudScreenForItemPrice.Value.ToString());
			SaveValueForBranch("show_item_qty", nudScreenForItemQty.Value.ToString());
			SaveValueForBranch("show_item_amt", nudScreenForItemAmt.Value.ToString());

			//称重商品
			SaveValueForBranch("pos_no_add_weight", (chkPosNoAddWeight.Checked ? "1" : "0"));
			SaveValueForBranch("pos_scalqty_modify", (chkPosScalqtyModify.Checked ? "1" : "0"));
			SaveValueForBranch("check_ean13", (chkEAN13Check.Checked ? "1" : "0"));
			SaveValueForBranch("pos_qty_to_kg", (chkQtyToKg.Checked ? "1" : "0"));

			//商品走势
			SaveValueForBranch(dtpBeginDate.Tag, dtpBeginDate.DateValue);
			SaveValueForBranch(dtpEndDate.Tag, dtpEndDate.DateValue);
			SaveValueForBranch(nudTopNum.Tag, nudTopNum.Value);

			SaveValueForPos("random_num", (chkRdmNum.Checked ? "1" : "0"));
			SaveValueForPos("add_zero", (chkAddZero.Checked ? "1" : "0"));
			SaveValueForPos("default_zjm", (chkDefaultZjm.Checked ? "1" : "0"));
			SaveValueForPos(cxbItemPosCheck.Tag, (cxbItemPosCheck.Checked ? "1" : "0"));
			// Position and font size are saved whatever the state of cxbItemPosCheck; that
			// checkbox only enables or disables the inputs.
			SaveValueForPos("item-x", nudX.Value.ToString());
			SaveValueForPos("item-y", nudY.Value.ToString());
			SaveValueForPos("item-font-size", nudFontSize.Value.ToString());

			SaveValueForPos(chkRemainAmtEmpty.Tag, (chkRemainAmtEmpty.Checked ? "1" : "0"));

			//微点点商品编码数
			SaveValueForPos(nud_wdd_num.Tag, nud_wdd_num.Value);

			//微点点校验位设置
			SaveValueForPos(cbb_wdd_num.Tag, cbb_wdd_num.Text);
			//称重商品抹零设置
			SaveValueForPos(chkWeighRounding.Tag, (chkWeighRounding.Checked ? "1" : "0"));
			SaveValueForPos(cbbWeighRoundingType.Tag, cbbWeighRoundingType.Text);

			// Always returns true, so this step never stops the SaveParm chain.
			return true;
		}

		#endregion

		#region
		private void chk_pos_norec_acctime_CheckedChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Checking return control forces the open-select option off and locks it. Unchecking only
		/// unlocks it and leaves it unchecked.
		/// </summary>
		private void chk_ret_control_CheckedChanged(object sender, EventArgs e)
		{
			if (chk_ret_control.Checked)
			{
				chk_pos_ri_open_select.Checked = false;
				chk_pos_ri_open_select.Enabled = false;
			}
			else
			{
				chk_pos_ri_open_select.Enabled = true;
			}
		}

		/// <summary>
		/// 根据设置初始化功能键映射
		/// </summary>
		private bool InitFunKey()
		{
			// Key buttons are the controls with the same runtime type as btnCan and a non-null
			// Tag. Each one is reset to the unset label and gets the key handler attached.
			foreach (Control c in tpFuncKey.Controls)		//清空
			{
				if (c.GetType() == btnCan.GetType() && c.Tag != null)
				{
					c.Text = "未设置";
					c.PreviewKeyDown += new PreviewKeyDownEventHandler(keyBtn_PreviewKeyDown);
				}
			}

			// For each mapping, the button whose first Tag token matches func_id (ignoring case)
			// shows the key name. Entries with flag other than "1" are not shown, so their buttons
			// stay unset.
			foreach (KeyValuePair<string, t_rm_function> kv in _keyUsed)
			{
				foreach (Control con in tpFuncKey.Controls)		//填充控件
				{
					if (con.GetType() == btnCan.GetType() && con.Tag != null)
					{
						string[] tmp = con.Tag.ToString().Trim().Split(' ');
						if (tmp[0].ToLower() == kv.Value.func_id.ToLower() && kv.Value.flag == "1")
						{
							con.Text = kv.Key.ToLower();		//已经定义的功能键
							break;
						}
					}
				}
			}

			//设置默认键“助记码”
			if (buttonEx4.Text == "未设置" && !_keyUsed.ContainsKey("j"))
			{
				buttonEx4.Text = "j";
				t_rm_function tmp = new t_rm_function();
				tmp.pos_key = "j";
				tmp.func_id = "zjm";
				tmp.func_name = "助记码";
				tmp.flag = "1";
				_keyUsed.Add("j", tmp);
			}
			return true;
		}

		/// <summary>
		/// 根据设置初始化功能键映射
		/// </summary>
		private bool InitFunKey2()
		{
			foreach (Control c in tpFuncKey2.Controls)		//清空
			{
				if (c.GetType() == btnCan.GetType() && c.Tag != null)
				{
					c.Text = "未设置";
					c.PreviewKeyDown += new PreviewKeyDownEventHandler(keyBtn2_PreviewKeyDown);
				}
			}

			foreach (KeyValuePair<string, t_rm_function> kv in _keyUsed2)
			{
				foreach (Control con in tpFuncKey2.Controls)		//填充控件
				{
					if (con.GetType() == btnCan.GetType() && con.Tag != null)
					{
						string[] tmp = con.Tag.ToString().Trim().Split(' ');
						if (tmp[0].ToLower() == kv.Value.func_id.ToLower() && kv.Value.flag == "1")
						{
							con.Text = kv.Key.ToLower();	//已经定义的功能键
							break;
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// 将功能键的设置保存到库里
		/// </summary>
		private bool SaveFuncKey2()
		{
			// The database is written only when a key edit has set the flag. On an exception the
			// flag stays set and false is returned, which stops the SaveParm chain and lets the
			// next save try again.
			if (_keyNeedSavKey2)
			{
				try
				{
					RMFunctionBll bll = new RMFunctionBll();
					bll.SetFuncKey2(GVar.StockNo, _keyUsed2);
				}
				catch (Exception ex)
				{
					MsgBox.Show("没有正确保存功能键设置！\n" + ex.Message);
					return false;
				}
				_keyNeedSavKey2 = false;
			}
			return true;
		}

		/// <summary>
		/// 将功能键的设置保存到库里
		/// </summary>
		private bool SaveFuncKey()
		{
			// Same rule as SaveFuncKey2 for the first key page: a write happens only when the flag
			// is set, and a failure keeps the flag and returns false.
			if (_keyNeedSavKey)
			{
				try
				{
					RMFunctionBll bll = new RMFunctionBll();
					bll.SetFuncKey(GVar.StockNo, _keyUsed);
				}
				catch (Exception ex)
				{
					MsgBox.Show("没有正确保存功能键设置！\n" + ex.Message);
					return false;
				}
				_keyNeedSavKey = false;
			}
			return true;
		}

		private void keyBtn_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			try
			{
				Button btn = sender as Button;

				// The button Tag holds "funcId funcName" separated by a space. tmp[0] is the
				// function id used for matching, and tmp[1] is the name given to a newly created
				// mapping.
				string[] tmp = btn.Tag.ToString().Trim().Split(' ');
				Keys key = e.KeyData;

				// Modifier keys, Escape, NumLock, arrows, the decimal key, digits and F1 to F12
				// are rejected. The handler returns and the mapping is left unchanged.
				if (key == Keys.Shift || key == Keys.ControlKey || key == Keys.Control || key == Keys.Alt || key == Keys.Escape || key == Keys.NumLock)		//忽略系统键和不该用的键
					return;
				if (key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right || key == Keys.Decimal)							//上、下、左、右、.
					return;
				if ((key >= Keys.D0 && key <= Keys.D9) || (key >= Keys.NumPad0 && key <= Keys.NumPad9))											//0-9（小键盘和数字）
					return;
				if ((key >= Keys.F1 && key <= Keys.F12))																						//F1-F12
					return;

				string cKey = SISKeyCode.ParseKeyCode(false, key);
				// When ParseKeyCode gives an empty string, Return becomes "ENTER" and any other
				// key uses its Keys enum name. For example, Keys.A gives "A", which is lowercased
				// to "a" below.
				if (cKey == "")
				{
					if (key == Keys.Return)
						cKey = "ENTER";
					else
						cKey = key.ToString();
				}

				cKey = cKey.ToLower();

				// A key already held by another function id is refused with a tip, whatever that
				// entry's flag. A key held by this button's own function passes through and is
				// reassigned below.
				if (_keyUsed.ContainsKey(cKey) && _keyUsed[cKey].func_id != tmp[0])
				{
					string str = string.Format("提示信息：当前按键已经被“{0}”使用，请选择其它按键！", _keyUsed[cKey].func_name);
					lblTips.Text = str;
					return;
				}
				else if (btn.Text == "后台屏蔽")
				{
					lblTips.Text = "提示信息：后台[POS功能设置]应先定义该功能键或使该键可用！";
					return;
				}

				// Space unassigns the key. The entry stays in the dictionary with flag "0", so
				// InitFunKey will not display it, and both dirty flags are set.
				if (key == Keys.Space)		//不分配
				{
					t_rm_function f = _keyUsed[btn.Text.ToLower()];
					f.flag = "0";
					btn.Text = "未设置";
					btn.Focus();
					_keyNeedSavKey = true;
					_keyNeedSavKey2 = true;
					return;
				}
				else
				{
					t_rm_function f = null;

					string oldKey = btn.Text;
					// An unset button may still have a flag-"0" entry for its function, found by
					// scanning for the same func_id; the last match wins. That entry is then
					// reused instead of creating a second one.
					if (oldKey == "未设置")
					{
						foreach (KeyValuePair<string, t_rm_function> kv in _keyUsed)
						{
							if (kv.Value.func_id == tmp[0])
							{
								oldKey = kv.Key;
							}
						}
					}

					// A new entry is created from the Tag only when no existing mapping has this
					// function id.
					if (oldKey == "未设置")
					{
						f = new t_rm_function();
						f.pos_key = cKey;
						f.func_id = tmp[0].ToLower();
						f.func_name = tmp[1].ToLower();
						f.flag = "1";
					}
					else
					{
						f = _keyUsed[oldKey.ToLower()];
						f.pos_key = cKey;
						f.flag = "1";
					}

					// The entry moves from its old key to the new one. For example, with Tag "zjm
					// 助记码" showing "j", pressing K moves the entry from "j" to "k" and the button
					// shows "k". Removing an absent key does nothing.
					_keyUsed.Remove(oldKey.ToLower());
					if (_keyUsed.ContainsKey(cKey.ToLower()))
					{
						_keyUsed.Remove(cKey.ToLower());
					}
					_keyUsed.Add(cKey.ToLower(), f);
					btn.Text = cKey.ToLower();
					btn.Focus();

					_keyNeedSavKey = true;
					_keyNeedSavKey2 = true;
				}
			}
			catch (Exception ex)
			{
				MsgBox.Show("设置错误，错误信息:\r\n" + ex.Message);
			}
		}

		private void keyBtn2_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			try
			{
				Button btn = sender as Button;

				string[] tmp = btn.Tag.ToString().Trim().Split(' ');
				Keys key = e.KeyData;

				if (key == Keys.Shift || key == Keys.ControlKey || key == Keys.Control || key == Keys.Alt || key == Keys.Escape || key == Keys.NumLock)		//忽略系统键和不该用的键
					return;
				if (key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right || key == Keys.Decimal)							//上、下、左、右、.
					return;
				if ((key >= Keys.D0 && key <= Keys.D9) || (key >= Keys.NumPad0 && key <= Keys.NumPad9))											//0-9（小键盘和数字）
					return;
				if ((key >= Keys.F1 && key <= Keys.F12))																						//F1-F12
					return;

				string cKey = SISKeyCode.ParseKeyCode(false, key);
				if (cKey == "")
				{
					if (key == Keys.Return)
						cKey = "ENTER";
					else
						cKey = key.ToString();
				}

				cKey = cKey.ToLower();

				// Unlike the first page, a key held by an entry with flag other than "1" counts as
				// free. Its entry is then replaced by the removal before the Add below.
				if (_keyUsed2.ContainsKey(cKey) && _keyUsed2[cKey].func_id != tmp[0] && _keyUsed2[cKey].flag == "1")
				{
					string str = string.Format("提示信息：当前按键已经被“{0}”使用，请选择其它按键！", _keyUsed2[cKey].func_name);
					lblTips2.Text = str;
					return;
				}
				else if (btn.Text == "后台屏蔽")
				{
					lblTips2.Text = "提示信息：后台[POS功能设置]应先定义该功能键或使该键可用！";
					return;
				}

				// Space sets flag "0" on the entry under the button's current key and resets the
				// button, and both dirty flags are set.
				if (key == Keys.Space)		//不分配
				{
					t_rm_function f = _keyUsed2[btn.Text.ToLower()];
					f.flag = "0";
					btn.Text = "未设置";
					btn.Focus();
					_keyNeedSavKey = true;
					_keyNeedSavKey2 = true;
					return;
				}
				else
				{
					t_rm_function f = null;

					// The reassignment follows the same steps as the first page, applied to the
					// second dictionary: reuse an entry with the same function id, otherwise build
					// one from the Tag, then re-key it under the pressed key.
					string oldKey = btn.Text;
					if (oldKey == "未设置")
					{
						foreach (KeyValuePair<string, t_rm_function> kv in _keyUsed2)
						{
							if (kv.Value.func_id == tmp[0])
							{
								oldKey = kv.Key;
							}
						}
					}
					if (oldKey == "未设置")
					{
						f = new t_rm_function();
						f.pos_key = cKey;
						f.func_id = tmp[0].ToLower();
						f.func_name = tmp[1].ToLower();
						f.flag = "1";
					}
					else
					{
						f = _keyUsed2[oldKey.ToLower()];
						f.pos_key = cKey;
						f.flag = "1";
					}

					_keyUsed2.Remove(oldKey.ToLower());
					if (_keyUsed2.ContainsKey(cKey.ToLower()))
					{
						_keyUsed2.Remove(cKey.ToLower());
					}
					_keyUsed2.Add(cKey.ToLower(), f);
					btn.Text = cKey.ToLower();
					btn.Focus();

					_keyNeedSavKey2 = true;
					_keyNeedSavKey = true;
				}
			}
			catch (Exception ex)
			{
				MsgBox.Show("设置错误，错误信息:\r\n" + ex.Message);
			}
		}
		#endregion
		#region 畅销设置

		/// <summary>
		/// Defines three grid columns. The item name is read-only because it is filled from the
		/// item lookup in dgvItem_CellEndEdit, not typed.
		/// </summary>
		public List<object> GetSelectItemColums()
		{
			List<object> colsForSell = new List<object>();

			DataColumnParm column_item_no = new DataColumnParm();
			column_item_no.ColumnName = "item_no";
			column_item_no.HeadText = "货号";
			column_item_no.Width = 200;
			column_item_no.IsReadonly = false;
			DataColumnParm column_item_name = new DataColumnParm();
			column_item_name.ColumnName = "item_name";
			column_item_name.HeadText = "品名";
			column_item_name.Width = 220;
			column_item_name.IsReadonly = true;
			DataColumnParm column_memo = new DataColumnParm();
			column_memo.ColumnName = "memo";
			column_memo.HeadText = "备注";
			column_memo.Width = 95;
			column_memo.IsReadonly = false;

			colsForSell.Add(column_item_no);
			colsForSell.Add(column_item_name);
			colsForSell.Add(column_memo);
			return colsForSell;
		}

		public bool InitPluKey()
		{
			// Columns must be set up before DtSource is bound so that the grid has item_no,
			// item_name and memo cells for the save and edit code.
			dgvItem.ListColumn = GetSelectItemColums();
			dgvItem.SetDataGridViewColumns();
			SYSPlukeyBll itemBll = new SYSPlukeyBll();
			DataTable dt;
			// The parameter is read from the "000" scope with default "0". The same test in
			// SavePluKey must match this one so that the grid is loaded from and saved to the same
			// owner key.
			if (GCommonBll.GetSysParm("000", "pos_top_set_by_posId", "0") == "1")
			{
				dt = itemBll.GetItemKey(_pos_id);
			}
			else
			{
				dt = itemBll.GetItemKey(GVar.StockNo);
			}
			dgvItem.DtSource = dt;
			dgvItem.DataBind();
			return true;
		}

		public bool SavePluKey()
		{
			List<t_sys_plukey> lstInfo = new List<t_sys_plukey>();
			SYSPlukeyBll itemBll = new SYSPlukeyBll();

			if (GCommonBll.GetSysParm("000", "pos_top_set_by_posId", "0") == "1")
			{
				// Rows with an empty item number or name are skipped, including rows cleared by
				// the edit handler. Each kept row is stamped with the POS id as its branch_no.
				foreach (DataGridViewRow drv in dgvItem.Rows)
				{
					string itemNo = SIString.TryStr(drv.Cells["item_no"].Value).Trim();
					string itemName = SIString.TryStr(drv.Cells["item_name"].Value).Trim();
					string memo = SIString.TryStr(drv.Cells["memo"].Value).Trim();

					if (itemNo == String.Empty || itemName == String.Empty)
					{
						continue;
					}

					t_sys_plukey Info = new t_sys_plukey();
					Info.item_no = itemNo;
					Info.item_name = itemName;
					Info.memo = memo;
					Info.branch_no = _pos_id;
					lstInfo.Add(Info);
				}
				itemBll.SaveData(_pos_id, lstInfo);
			}
			else
			{
				// Same row filter as above, but the rows are stamped with and saved under the
				// stock number.
				foreach (DataGridViewRow drv in dgvItem.Rows)
				{
					string itemNo = SIString.TryStr(drv.Cells["item_no"].Value).Trim();
					string itemName = SIString.TryStr(drv.Cells["item_name"].Value).Trim();
					string memo = SIString.TryStr(drv.Cells["memo"].Value).Trim();

					if (itemNo == String.Empty || itemName == String.Empty)
					{
						continue;
					}

					t_sys_plukey Info = new t_sys_plukey();
					Info.item_no = itemNo;
					Info.item_name = itemName;
					Info.memo = memo;
					Info.branch_no = GVar.StockNo;
					lstInfo.Add(Info);
				}
				itemBll.SaveData(GVar.StockNo, lstInfo);
			}
			return true;
		}

		private void dgvItem_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// Header-row events have a negative index and are ignored.
			if (e.RowIndex < 0)
			{
				return;
			}

			DataGridViewColumn dgvc = dgvItem.Columns[e.ColumnIndex];
			DataRowView drv = ((DataTable)((DataGridView)sender).DataSource).DefaultView[e.RowIndex];

			switch (dgvc.Name)
			{
				case "item_no":
					string itemNo = SIString.TryStr(drv[dgvc.Name]);
					// Emptying the item number blanks the whole row, including plu_key, and
					// commits the row.
					if (itemNo == string.Empty)
					{
						drv["item_no"] = string.Empty;
						drv["item_name"] = string.Empty;
						drv["memo"] = string.Empty;
						drv["plu_key"] = string.Empty;
						drv.EndEdit();
						return;
					}
					BDItemInfoBll itembll = new BDItemInfoBll();
					// The typed number is looked up for the current stock number. A hit fills the
					// name only when no other row has the same number.
					DataTable dt = itembll.GetSingleInfoByBas(GVar.StockNo, itemNo, GPubClass.GetItemWhereModel());
					if (dt.Rows.Count > 0)
					{
						DataRow dr = dt.Rows[0];
						String retMsg = String.Empty;
						// FindSameItem returns true when the item number is not already in another
						// row.
						if (FindSameItem(itemNo, e.RowIndex, ref retMsg))
						{
							drv["item_no"] = itemNo;
							drv["item_name"] = dr["item_name"];
							drv["memo"] = string.Empty;
							drv.EndEdit();
							return;
						}
						// A duplicate row has the typed item number cleared and the message is
						// shown; with no item number, SavePluKey skips it.
						drv[dgvc.Name] = string.Empty;
						if (!string.IsNullOrEmpty(retMsg))
						{
							MsgBox.Show(retMsg); return;
						}
					}
					else
					{
						((DataGridView)dgvItem)[e.ColumnIndex, e.RowIndex].Value = string.Empty;
						// The cell was cleared just above, so a number with no matching item
						// leaves no item number in the row.
						MsgBox.Show("该商品不存在!");
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// 是否有该商品
		/// </summary>
		protected bool FindSameItem(string itemNo, int curRow, ref String retMsg)
		{
			// rowId is zero-based. For example, a duplicate at index 2 produces the message "第3行".
			int rowId = 0;

			if (FindItemNoFromList(this.dgvItem.DtSource.DefaultView, itemNo.Trim(), curRow, ref rowId))
			{
				retMsg = "第" + (rowId + 1).ToString() + "行存在相同项[" + itemNo.Trim() + "]，单据不允许重复项，请重新输入！";
				return false;
			}
			return true;
		}

		/// <summary>
		/// 从list中查找指定的itemNo是否存在
		/// </summary>
		private bool FindItemNoFromList(DataView TBindingData, string itemNo, int curRow, ref int rowId)
		{
			// An empty number never counts as a duplicate.
			if (string.IsNullOrEmpty(itemNo))
				return false;
			string item_no;
			for (int i = 0; i < TBindingData.Count; i++)
			{
				item_no = TBindingData[i]["item_no"].ToString().Trim();
				if (string.IsNullOrEmpty(item_no))
					item_no = string.Empty;
				// Comparison ignores case and skips the row being edited, so "ab01" clashes with
				// "AB01" in any other row.
				if (item_no.ToUpper() == itemNo.ToUpper() && curRow != i)
				{
					rowId = i;
					return true;
				}
			}
			return false;
		}

		private void btnKeyDelete_Click(object sender, EventArgs e)
		{
			// Removing the grid rows removes the bound data rows. AcceptChanges then commits those
			// removals in the table.
			if (dgvItem.SelectedRows.Count > 0)
			{
				foreach (DataGridViewRow dr in dgvItem.SelectedRows)
				{
					dgvItem.Rows.Remove(dr);
				}
				this.dgvItem.DtSource.AcceptChanges();
			}
		}

		private void btnKeySelect_Click(object sender, EventArgs e)
		{
			t_rm_balance_branch info = new t_rm_balance_branch();
			// The item picker is modal, and its callback adds the chosen items to the grid before
			// ShowDialog returns.
			FrmItemSelect frmItemSelect = new FrmItemSelect(SheetTransNo.None, info, FilterMode.Cls, string.Empty, false);
			frmItemSelect.SelectItemsCallback += new FrmItemSelect.SelectItemsCallbackHandler(frmItemSelect_SelectItemsCallback);
			frmItemSelect.ShowDialog();
		}

		#region 畅销商品选择返回
		private void frmItemSelect_SelectItemsCallback(object sender, SelectItemEventArgs e)
		{
			if (e.DataGridViewRows.Count <= 0)
			{
				return;
			}

			// A trailing row with an empty item number is dropped so that new items are not placed
			// after a blank row.
			if (dgvItem.Rows.Count > 0)
			{
				if (dgvItem.DtSource.Rows[dgvItem.Rows.Count - 1][("item_no")].ToString() == "")
				{
					dgvItem.DtSource.Rows.RemoveAt(dgvItem.Rows.Count - 1);
					dgvItem.DtSource.AcceptChanges();
				}
			}

			string itemNo = string.Empty;

			RMBalanceBranchBll bll = new RMBalanceBranchBll();

			// The selection is walked from last to first, and items already in the table are
			// skipped. Single quotes are doubled for the Select filter, so O'Neil is searched as
			// O''Neil.
			for (int i = e.DataGridViewRows.Count - 1; i >= 0; i--)
			{
				itemNo = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
				if (dgvItem.DtSource.Select(string.Format(" item_no = '{0}'", (itemNo ?? string.Empty).Replace("'", "''"))).Length <= 0)
				{
					DataRow dr = dgvItem.DtSource.NewRow();
					dr = dgvItem.DtSource.NewRow();
					dr["item_no"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
					dr["item_name"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_name"].Value);
					dr["memo"] = string.Empty;
					dr["plu_key"] = string.Empty;
					dgvItem.DtSource.Rows.Add(dr);
				}
			}
			// Added rows are committed, and the grid is rebound to show them.
			this.dgvItem.DtSource.AcceptChanges();
			dgvItem.DataBind();
		}
		#endregion
		#endregion
		#region 事件处理
		protected override bool SaveParm()
		{
			// Editing requires the second character of the grant string for function "4102" to be
			// "1". For example, "0100" allows editing.
			string operGrant = GCommonBll.GetOperatorFunctionGrant(GOper.FuncGrantData, "4102");
			bool isCanEdit = operGrant.Substring(1, 1) == "1";
			if (!isCanEdit)
			{
				MsgBox.Show("没有编辑权限！");
				return false;
			}

			// The steps run in this order and stop at the first false. Steps that ran earlier stay
			// saved: for example, if SaveFuncKey fails, the general, high, log and other settings
			// are already written, but the second key page, best sellers and sale classes are not.
			return SaveGeneralParm() && SaveHighParm() && SaveLogParm() && SaveOtherParm() && SaveFuncKey() && SaveFuncKey2() && SavePluKey() && SaveSaleCls();
		}

		protected override void btnDefault_Click(object sender, EventArgs e)
		{
			base.btnDefault_Click(sender, e);
		}

		private void btnTopGood_Click(object sender, EventArgs e)
		{
			if (dgvItem.Rows.Count > 0)
			{
				// Top sellers are appended to the grid, not swapped in. The user must confirm when
				// rows already exist.
				if (MsgBox.ShowOKCancel("注意：当前已有畅销商品，将附加新的畅销商品到原有商品后面。\r" +
					"如需删除现有的畅销商品，请使用\"删除\"功能进行删除。") == DialogResult.Cancel)
				{
					return;
				}
			}
			RMBalanceBranchBll bll = new RMBalanceBranchBll();
			// The query uses the branch number with the begin and end dates formatted as
			// yyyy-MM-dd and nudTopNum as the count. An empty or null result shows a message and
			// changes nothing.
			DataTable dt = bll.SelectTopSaleGoodsByBranchNo(GVar.BranchNo, dtpBeginDate.DateValue.ToString("yyyy-MM-dd"),
				dtpEndDate.DateValue.ToString("yyyy-MM-dd"), nudTopNum.Value);
			if (dt == null || dt.Rows.Count < 1)
			{
				MsgBox.Show("未取到畅销商品信息！"); return;
			}
			string itemNo = "";
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				itemNo = SIString.TryStr(dt.Rows[i]["item_no"]);
				// Only item numbers not already in the table are added, with quotes escaped as in
				// the picker callback.
				if (dgvItem.DtSource.Select(string.Format(" item_no = '{0}'", (itemNo ?? string.Empty).Replace("'", "''"))).Length <= 0)
				{
					DataRow dr = dgvItem.DtSource.NewRow();
					dr["item_no"] = SIString.TryStr(dt.Rows[i]["item_no"]);
					dr["item_name"] = SIString.TryStr(dt.Rows[i]["item_name"]);
					dr["memo"] = string.Empty;
					dr["plu_key"] = string.Empty;
					dgvItem.DtSource.Rows.Add(dr);
				}
			}
			this.dgvItem.DtSource.AcceptChanges();
			dgvItem.DataBind();
		}

		private void chk_pos_zjm_CheckedChanged(object sender, EventArgs e)
		{
			// The fuzzy mnemonic option can only be used with mnemonic search on. Turning that off
			// clears the fuzzy option and locks it.
			if (chk_pos_zjm.Checked)
			{
				chk_pos_zjm_like.Enabled = true;
			}
			else
			{
				chk_pos_zjm_like.Enabled = false;
				chk_pos_zjm_like.Checked = false;
			}
		}

		private void chkAddZero_CheckedChanged(object sender, EventArgs e)
		{
			// Checking add-zero clears the scale-quantity modify option, but checking that option
			// does not clear add-zero.
			if (chkAddZero.Checked)
			{
				chkPosScalqtyModify.Checked = false;
			}
		}

		private void chkAutoDownload_CheckedChanged(object sender, EventArgs e)
		{
			// Minimum is changed before Value in both branches. Setting Value to 0 while Minimum
			// is still 10 would throw, and raising Minimum to 10 first lifts the value anyway.
			if (chkAutoDownload.Checked)
			{
				nudAutoDownload.Enabled = true;
				nudAutoDownload.Minimum = 10;
				nudAutoDownload.Value = 10;
			}
			else
			{
				nudAutoDownload.Enabled = false;
				nudAutoDownload.Minimum = 0;
				nudAutoDownload.Value = 0;
			}
		}

		private void cxbItemPosCheck_CheckedChanged(object sender, EventArgs e)
		{
			if (cxbItemPosCheck.Checked)
			{
				nudX.Enabled = true;
				nudY.Enabled = true;
				nudFontSize.Enabled = true;
			}
			else
			{
				nudX.Enabled = false;
				nudY.Enabled = false;
				nudFontSize.Enabled = false;
			}
		}

		private void cbb_pos_dct_max_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 turns off and locks the real-pay discount option; any other index only
			// unlocks it.
			if (cbb_pos_dct_max.SelectedIndex == 0)
			{
				chk_pos_dct_realPay.Checked = false;
				chk_pos_dct_realPay.Enabled = false;
			}
			else
			{
				chk_pos_dct_realPay.Enabled = true;
			}
		}

		private void btnSCAdd_Click(object sender, EventArgs e)

		{
			// AddNew followed by EndEdit commits a blank row to the sale-class table at once,
			// instead of leaving it as a pending edit.
			DataRowView drv = dgvSaleCls.DtSource.DefaultView.AddNew();
			drv.EndEdit();
		}
		#endregion
	}
}
