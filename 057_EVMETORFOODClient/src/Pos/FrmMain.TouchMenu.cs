/*
 * Runs the touch-screen menu of the POS main form: category, subcategory and item buttons, a
 * compact layout for small screens, the bottom and extra function keys, and the sale grid's row
 * sizing and study-mode background. A big-category click stores its code in plClsBig.Tag and pages
 * the subcategory panel. A subcategory click stores its code in plClsSmall.Tag, sets _dtFlag and
 * pages the item panel. An item click puts the item text into _inputText and runs the "plu" key
 * function. Arrow buttons on each panel page backward or forward instead of selecting. _dtFlag is
 * shared state: later item paging reuses whatever flag the last subcategory click set.
 */
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Pos
{
    using RoundStyle = EVMETOR.Win.Controls.RoundStyle;
    using t_rm_function = EVMETOR.FOOD.Base.t_rm_function;
	public partial class FrmMain : Form
	{
		#region 菜单展示、触摸屏示意相关操作
		/// <summary>
		/// 获取菜单按钮
		/// </summary>
		/// <param name="myPl">菜单容器</param>
		/// <param name="isNextPage">是否是下一页：true-下一页；false-上一页</param>
		/// <returns></returns>
		private ButtonForPos GetPanelButton(PanelEx myPl, bool isNextPage)
		{
			// An empty panel has no button to page from, so either direction gives null.
			if (myPl.Controls.Count <= 0)
			{
				return null;
			}

			// For the previous page, the first control is the marker. If it is visible, that
			// button is returned. If it is hidden, the result is null.
			if (!isNextPage)
			{
				if ((myPl.Controls[0] as ButtonForPos).Visible)
				{
					return (myPl.Controls[0] as ButtonForPos);
				}
				return null;
			}

			// For the next page, the result is the first ButtonForPos that is hidden. A panel
			// whose buttons are all visible gives null.
			foreach (Control c in myPl.Controls)
			{
				if (c is ButtonForPos)
				{
					if (!(c as ButtonForPos).Visible)
					{
						return c as ButtonForPos;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Handles a big-category button. Arrow buttons page the category panel itself. Other
		/// buttons select a category and refill the subcategory panel from its first page.
		/// </summary>
		private void btnTouchScreenForBigCls_Click(object sender, EventArgs e)
		{
			ButtonForPos btn = sender as ButtonForPos;
			// The extra-function popup is closed on every click, even when the sender turns out
			// not to be a usable button.
			this.plOtherFuncEx.Visible = false;
			if (btn == null)
			{
				return;
			}

			if (btn.Tag == null)
			{
				return;
			}
			this.CheckDbConnect();
			// Arrow buttons are identified by IsDirection. Only "<" and "∧" mean the previous
			// page, so any other arrow text pages forward.
			if (btn.IsDirection)
			{
				if ((btn.MyText == "<") || (btn.MyText == "∧"))
				{
					this.ClsBigPage(false, false);
					return;
				}
				else
				{
					this.ClsBigPage(true, false);
					return;
				}
			}

			// An empty or blank tag after trimming selects nothing and leaves plClsBig.Tag
			// unchanged.
			var catcode = SIString.TryStr(btn.Tag).Trim();
			if (catcode == string.Empty)
				return;

			// The category code is kept on the panel's Tag before ClsSmallPage runs.
			this.plClsBig.Tag = catcode;
			if (this.ClsSmallPage(true, true))
			{
				int cc = this.plClsSmall.Controls.Count;
			}
		}

		/// <summary>
		/// Handles a subcategory button. It mirrors the big-category handler one level down and
		/// also chooses the data flag used for item paging.
		/// </summary>
		private void btnTouchScreenForSmallCls_Click(object sender, EventArgs e)
		{
			ButtonForPos btn = sender as ButtonForPos;
			this.plOtherFuncEx.Visible = false;
			if (btn == null)
			{
				return;
			}

			if (btn.Tag == null)
			{
				return;
			}

			this.CheckDbConnect();

			// The tag is read before the arrow check, but only non-arrow buttons use it.
			var pluclasscode = SIString.TryStr(btn.Tag).Trim();
			if (btn.IsDirection)
			{
				if ((btn.MyText == "<") || (btn.MyText == "∧"))
				{
					this.ClsSmallPage(false, false);
					return;
				}
				else
				{
					this.ClsSmallPage(true, false);
					return;
				}
			}

			if (pluclasscode == string.Empty)
				return;

			this.plClsSmall.Tag = pluclasscode;

			// The tag is compared with "Hot" and "Fresh" to pick the flag: 0, 3, or 1 for anything
			// else. The flag stays in _dtFlag, so later arrow clicks on the item panel page with
			// the same flag.
			if (btn.Tag == "Hot")
				_dtFlag = 0;
			else if (btn.Tag == "Fresh")
				_dtFlag = 3;
			else
				_dtFlag = 1;

			if (this.ItemPage(true, true, _dtFlag))
			{
				int cc = this.plItem.Controls.Count;
			}
		}

		/// <summary>
		/// Handles an item button. Arrow buttons page either the prediction panel or the normal
		/// item panel. Other buttons sell the item through the same "plu" key function that typed
		/// input uses.
		/// </summary>
		private void btnTouchScreenForItem_Click(object sender, EventArgs e)
		{
			ButtonForPos btn = sender as ButtonForPos;
			this.plOtherFuncEx.Visible = false;
			if (btn == null)
			{
				return;
			}
			if (btn.Tag == null)
			{
				return;
			}

			var text = SIString.TryStr(btn.Tag).Trim();
			this.CheckDbConnect();
			if (btn.IsDirection)
			{
				if ((btn.MyText == "<") || (btn.MyText == "∧"))
				{
					// The parent control decides which list is paged. Arrows inside plItemPredict
					// page predictions; all other arrows page items with the current _dtFlag.
					if (btn.Parent == plItemPredict)
					{
						this.ItemPredictPage(false, false);
						return;
					}
					else
					{
						this.ItemPage(false, false, _dtFlag);
						return;
					}
				}
				else
				{
					if (btn.Parent == plItemPredict)
					{
						this.ItemPredictPage(true, false);
						return;
					}
					else
					{
						this.ItemPage(true, false, _dtFlag);
						return;
					}
				}
			}

			// This tag marks a placeholder button for best-sellers that have not been configured.
			// It shows a message instead of calling the key function.
			if (text == "&yusheshangpin")
			{
				this.ShowMessage("畅销商品还未设置，可在收银设置中设置！");
				return;
			}
			// CallKeyFunc reads the item from _inputText, so _inputText must be set before the
			// call.
			this._inputText = text;
			var tFunc = new t_rm_function();
			tFunc.func_id = "plu";
			this.CallKeyFunc(tFunc);
			this.SetCursorText();
		}

		/// <summary>
		/// 0-小  1-大
		/// </summary>
		/// <param name="type"></param>
		private void ChangeButtonFormat(int type)
		{
			// Values other than 0 and 1 leave the layout untouched. Most moves in this branch are
			// offsets from each control's current position, so running it twice shifts those
			// controls twice.
			if (type == 0) // 800分辨率
			{
				this._spaceItemLen = 2;
				this._myButtonSize = new Size(55, 55);
				this._myClsButtonSize = new Size(55, 55);
				this._mySmallClsButtonSize = new Size(55, 55);
				this._myButtonFont = new Font("宋体", 9f, FontStyle.Regular);
				tblClsAndItem.RowStyles[0].SizeType = SizeType.Absolute;
				tblClsAndItem.RowStyles[0].Height = 55;
				tblClsAndItem.ColumnStyles[2].Width = 0;
				tblMain.RowStyles[3].SizeType = SizeType.Absolute;
				tblMain.RowStyles[3].Height = 45;
				this._myPredictButtonSize = new Size(55, 55);
				this._keyBoardWidth = 300;
				this.tblNum.Width = 300 + 15;
				this.tableLayoutPanelEx1.Height = 200;
				this.btnNumBack.MyFont = new Font("Arial", 15, FontStyle.Bold);
				this.btnNumReset.MyFont = new Font("Arial", 15, FontStyle.Bold);
				this.btnNumEnter.MyFont = new Font("Arial", 15, FontStyle.Bold);
				this.tblNum.RowStyles[1].Height = 250;
				this._otherFuncFont = new Font("宋体", 10, FontStyle.Bold);
				this._gridHeadFont = new Font("黑体", 9, FontStyle.Regular, GraphicsUnit.Point, 134);
				this._gridFont = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point, 134);
				this._gridNameFont = new Font("宋体", 9, FontStyle.Regular, GraphicsUnit.Point, 134);
				this._rowSize = new Size(40, 33);
				this._itemSaleWidth = 290;
				this.tlCenter.ColumnStyles[0].SizeType = SizeType.Absolute;
				this.tlCenter.ColumnStyles[0].Width = this._itemSaleWidth;
				this._comFuncWidth = 55;
				this.tlCenter.ColumnStyles[1].SizeType = SizeType.Absolute;
				this.tlCenter.ColumnStyles[1].Width = this._comFuncWidth;
				this.plMiddleLeft.Width = Convert.ToInt32(this._itemSaleWidth);
				this.plMiddleLeft.Height = Convert.ToInt32(this._comFuncWidth);
				this.tblSale.RowStyles[3].SizeType = SizeType.Absolute;
				this.tblSale.RowStyles[3].Height = 30;
				this.btnSaleDown.Size = new Size(145, 30);
				this.btnSaleUp.Size = new Size(145, 30);
				this.btnSaleDown.MyFont = new Font("宋体", 10, FontStyle.Bold);
				this.btnSaleUp.MyFont = new Font("宋体", 10, FontStyle.Bold);
				// _wZjm is the form width left over after the sale table, common-function panel
				// and big-category panel. _hZjm is half of it; for example, 400 gives 200.
				this._wZjm = this.Width - this.tblSale.Width - this.plComFunc.Width - this.plClsBig.Width;
				this._hZjm = this._wZjm / 2;
				this.tblSale.RowStyles[0].SizeType = SizeType.Absolute;
				this.tblSale.RowStyles[0].Height = 25;
				this.tblSale.RowStyles[2].SizeType = SizeType.Absolute;
				this.tblSale.RowStyles[2].Height = 35;
				// Every control in tblBottom and tblComFunc is cast to ButtonForPos and given a
				// smaller bold font.
				foreach (Control c in tblBottom.Controls)
				{
					var btn = c as ButtonForPos;
					btn.MyFont = new Font("宋体", 10, FontStyle.Bold);
				}
				foreach (Control c in tblComFunc.Controls)
				{
					var btn = c as ButtonForPos;
					btn.MyFont = new Font("宋体", 10, FontStyle.Bold);
				}

				this.tblSale.RowStyles[5].SizeType = SizeType.Absolute;
				this.tblSale.RowStyles[5].Height = 50;
				foreach (Control c in panel1.Controls)
				{
					var lb = c as Label;
					lb.Location = new Point(lb.Location.X - 37, lb.Location.Y - 4);
				}
				foreach (Control c in panel2.Controls)
				{
					c.Location = new Point(c.Location.X - 37, c.Location.Y - 4);
				}
				label3.Location = new Point((int)(label3.Location.X), (int)(label3.Location.Y - 10));
				lbNet.Location = new Point((int)(lbNet.Location.X), (int)(lbNet.Location.Y - 14));
				label2.Location = new Point((int)(label2.Location.X), (int)(label2.Location.Y - 10));
				lbTare.Location = new Point((int)(lbTare.Location.X), (int)(lbTare.Location.Y - 14));
				label4.Location = new Point((int)(label4.Location.X), (int)(label4.Location.Y - 10));
				lbSaleAmt.Location = new Point((int)(lbSaleAmt.Location.X), (int)(lbSaleAmt.Location.Y - 14));

				plWd.Location = new Point(plWd.Location.X, plWd.Location.Y - 6);
				label5.Location = new Point(label5.Location.X, label5.Location.Y - 6);
				label5.Font = new Font("宋体", 9, FontStyle.Bold);

				plLw.Location = new Point(plLw.Location.X, plLw.Location.Y - 14);
				label7.Location = new Point(label7.Location.X, label7.Location.Y - 14);
				label7.Font = new Font("宋体", 9, FontStyle.Bold);

				plPz.Location = new Point(plPz.Location.X, plPz.Location.Y - 22);
				label6.Location = new Point(label6.Location.X, label6.Location.Y - 22);
				label6.Font = new Font("宋体", 9, FontStyle.Bold);

				tblMain.RowStyles[0].SizeType = SizeType.Absolute;
				tblMain.RowStyles[0].Height = 35;
				picProduct.Height = 35;
				picProduct.Location = new Point(0, picProduct.Location.Y);

				lbLockNo.Location = new Point(lbLockNo.Location.X, lbLockNo.Location.Y - 10);
				lblMsg.Location = new Point(lblMsg.Location.X, lblMsg.Location.Y - 4);

				this.lbType.Font = new Font("幼圆", 10.5f, FontStyle.Bold);
				this.lbType.Location = new Point(lbType.Location.X - 28, lbType.Location.Y - 5);

				tblMain.RowStyles[1].SizeType = SizeType.Absolute;
				tblMain.RowStyles[1].Height = 60;

				tblMiddleRight.ColumnStyles[7].SizeType = SizeType.Absolute;
				tblMiddleRight.ColumnStyles[7].Width = 30;
				// The labels in plMiddleLeft are moved up according to their index in the Controls
				// collection. Indexes 7, 8 and 14 move 6, indexes 5, 9, 10 and 11 move 15, and
				// every other index moves 20. The order of Controls therefore decides which label
				// gets which offset.
				for (int k = 0; k < plMiddleLeft.Controls.Count; k++)
				{
					var label = plMiddleLeft.Controls[k] as Label;
					if (k == 7 || k == 8 || k == 14)
					{
						label.Location = new Point(label.Location.X, label.Location.Y - 6);
					}
					else if (k == 9 || k == 5 || k == 11 || k == 10)
					{
						label.Location = new Point(label.Location.X, label.Location.Y - 15);
					}
					else
					{
						if (k == 6 || k == 4)
						{
							label.Location = new Point(label.Location.X, label.Location.Y - 20);
						}
						else
						{
							label.Location = new Point(label.Location.X, label.Location.Y - 20);
						}
					}
				}
				this.lbLastSheet.Font = new Font("宋体", 9.5f, FontStyle.Bold);
				this.lbLastSheet.Location = new Point(this.lbLastSheet.Location.X, this.lbLastSheet.Location.Y + 10);
				this.lbLastSheetText.Location = new Point(this.lbLastSheetText.Location.X, this.lbLastSheetText.Location.Y - 4);

				this.lbLastAmt.Location = new Point(this.lbLastAmt.Location.X, this.lbLastAmt.Location.Y - 1);
				this.lbLastAmtText.Location = new Point(this.lbLastAmtText.Location.X, this.lbLastAmtText.Location.Y - 1);
				this.lbLastPre.Location = new Point(this.lbLastPre.Location.X, this.lbLastPre.Location.Y - 1);
				this.lbLastPreText.Location = new Point(this.lbLastPreText.Location.X, this.lbLastPreText.Location.Y - 1);
				this.lbLastQty.Location = new Point(this.lbLastQty.Location.X, this.lbLastQty.Location.Y - 9);
				this.lbLastQtyText.Location = new Point(this.lbLastQtyText.Location.X, this.lbLastQtyText.Location.Y - 9);
				this.lbLastChg.Location = new Point(this.lbLastChg.Location.X, this.lbLastChg.Location.Y - 9);
				this.lbLastChgText.Location = new Point(this.lbLastChgText.Location.X, this.lbLastChgText.Location.Y - 9);

			}
			else if (type == 1)//1024分辨率
			{
				// The larger layout only sets sizes and widths. It does not shift any label.
				this._spaceItemLen = 2;
				this._myButtonSize = new Size(72, 70);
				this._myClsButtonSize = new Size(70, 66);
				this._mySmallClsButtonSize = new Size(65, 65);
				this._myButtonFont = new Font("宋体", 12f, FontStyle.Bold);
				tblClsAndItem.RowStyles[0].SizeType = SizeType.Absolute;
				tblClsAndItem.RowStyles[0].Height = 65;
				tblClsAndItem.ColumnStyles[2].Width = 20;
				this._itemSaleWidth = 360;
				this.tlCenter.ColumnStyles[0].SizeType = SizeType.Absolute;
				this.tlCenter.ColumnStyles[0].Width = this._itemSaleWidth;
				this._comFuncWidth = 70;
				this.tlCenter.ColumnStyles[1].SizeType = SizeType.Absolute;
				this.tlCenter.ColumnStyles[1].Width = this._comFuncWidth;
				this.btnSaleDown.Width = 180;
				this.btnSaleUp.Width = 180;
				this._wZjm = this.Width - this.tblSale.Width - this.plComFunc.Width - this.plClsBig.Width;
				this._hZjm = this._wZjm / 2;
				this.tblMiddleRight.ColumnStyles[7].SizeType = SizeType.Absolute;
				this.tblMiddleRight.ColumnStyles[7].Width = 36;
			}
		}

		/// <summary>
		/// Sets up the three bottom buttons btnQL, btnQp and btnAqp. When the scale API is used,
		/// they are shown as they are, and the balance type is not checked.
		/// </summary>
		private void InitBottomBtn()
		{
			if (GParam.IsUseScaleAPI)
			{
				this.btnQL.Visible = true;
				this.btnQp.Visible = true;
				this.btnAqp.Visible = true;
				return;
			}

			if (BalanceFatory.Balance == BalanceType.CSFXStudy)
			{
				this.btnQL.Visible = false;
				this.btnQp.Visible = false;
				this.btnAqp.Visible = false;
				// The buttons in columns 3 to 9 are moved left by three, to columns 0 to 6. This
				// frees columns 7 to 9 for the three repurposed buttons placed below.
				for (int i = 3; i < 10; i++)
				{
					var btn = this.tblBottom.GetControlFromPosition(i, 0) as ButtonForPos;
					tblBottom.SetColumn(btn, i - 3);
				}

				this.btnQL.MyText = "换货";
				this.btnQL.Tag = "hhj";
				// Each old handler is removed before ListFunc_Click is attached, so a click runs
				// only the list function named by the new Tag.
				this.btnQL.Click -= btnQL_Click;
				btnQL.Click += ListFunc_Click;
				tblBottom.SetColumn(btnQL, 7);
				this.btnQL.Visible = true;

				this.btnQp.MyText = "充值";
				this.btnQp.Tag = "rechg";
				this.btnQp.Click -= btnQp_Click;
				btnQp.Click += ListFunc_Click;
				tblBottom.SetColumn(btnQp, 8);
				this.btnQp.Visible = true;

				this.btnAqp.MyText = "打印切换";
				this.btnAqp.Tag = "打印切换";
				this.btnAqp.Click -= btnAqp_Click;
				btnAqp.Click += ListFunc_Click;
				tblBottom.SetColumn(btnAqp, 9);
				this.btnAqp.Visible = true;
			}
			else
			{
				this.btnQL.Visible = true;
				this.btnQp.Visible = true;
				this.btnAqp.Visible = true;
			}
		}

		/// <summary>
		/// Rebuilds the extra-function popup as a grid seven buttons wide, sized from btnSaleForRet
		/// and anchored just above tblBottom.
		/// </summary>
		private void ResetOtherFunc()
		{
			List<string> lstOtherFunc = this.GetOtherFuncList();
			#region 1024屏幕显示F9  功能键
			System.Drawing.Rectangle rect = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
			// On screens 1024 pixels wide or narrower, any name that is four characters after
			// removing spaces gets two spaces in the middle. For example, "ABCD" becomes "AB  CD".
			if (rect.Width <= 1024)
			{
				for (int k = 0; k < lstOtherFunc.Count; k++)
				{
					string tmpFunc = lstOtherFunc[k].Replace(" ", string.Empty);
					if (tmpFunc.Length == 4)
					{
						lstOtherFunc[k] = tmpFunc = tmpFunc.Substring(0, 2) + "  " + tmpFunc.Substring(2, 2);
					}
				}
			}
			#endregion
			int perRow = 7;
			// Rounds up to whole rows. For example, 10 functions give 10 / 7 = 1 row, and since 7
			// < 10 the count becomes 2.
			int rowCount = lstOtherFunc.Count / perRow;
			if ((rowCount * perRow) < lstOtherFunc.Count)
			{
				rowCount++;
			}

			int itemHeight = +(int)(this.btnSaleForRet.Height);
			int itemWidth = +(int)(this.btnSaleForRet.Width) - 1;

			this.plOtherFuncEx.BackColor = this.tblBottom.BackColor;
			this.plOtherFuncEx.Controls.Clear();

			for (int i = 0; i < rowCount; i++)
			{
				for (int j = 0; j < perRow; j++)
				{
					ButtonForPos bp = new ButtonForPos();
					bp.BackColor = Color.Transparent;
					bp.BaseColor = Color.FromArgb(230, 125, 61);
					bp.BeginColor = Color.FromArgb(230, 125, 61);
					bp.DisplayStyle = this.btnSaleForOther.DisplayStyle;
					bp.MyFont = this._otherFuncFont;
					bp.MyForeColor = this.btnSaleForOther.MyForeColor;
					bp.IsDrawBorder = false;
					bp.IsDirection = false;
					bp.IsGrass = false;
					bp.TabStop = false;
					bp.RoundStyle = RoundStyle.None;
					// Functions are taken from the end of the list, so the last one fills the
					// top-left cell. Leftover cells become blank visible buttons with no Tag or
					// Click handler.
					if (lstOtherFunc.Count > 0)
					{
						// MyText has all whitespace removed. Tag keeps the list string, including
						// any spaces inserted above.
						bp.MyText = Regex.Replace(lstOtherFunc[lstOtherFunc.Count - 1], @"\s", "");
						bp.MyUpText = string.Empty;
						bp.Tag = lstOtherFunc[lstOtherFunc.Count - 1];

						bp.Visible = true;
						bp.Click += this.ListFunc_Click;
						lstOtherFunc.RemoveAt(lstOtherFunc.Count - 1);
					}
					else
					{
						bp.Visible = true;
					}

					bp.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)));
					bp.Size = new Size(itemWidth, itemHeight);
					bp.Location = new Point(j * itemWidth, i * itemHeight);
					this.plOtherFuncEx.Controls.Add(bp);
				}
			}

			// For example, 10 functions with a button height of 40 give two rows, so the panel is
			// 80 high.
			this.plOtherFuncEx.Height = itemHeight * rowCount;
			this.plOtherFuncEx.Width = itemWidth * perRow;
			this.plOtherFuncEx.Location = new Point(this.tblSale.Width + this.tblComFunc.Width,
				Screen.PrimaryScreen.Bounds.Height - this.tblBottom.Height - this.plOtherFuncEx.Height);
		}

		/// <summary>
		/// Shows each function's assigned key on its button. The button's Tag is looked up with
		/// GetKeyFunc, and pos_key goes into MyUpText.
		/// </summary>
		private void ResetFuncKey()
		{
			t_rm_function tmpFunc;
			// The foreach casts every control in tblBottom to ButtonForPos, so these tables must
			// contain only such buttons. Buttons without a Tag are skipped.
			foreach (ButtonForPos bp in tblBottom.Controls)
			{
				if (bp == null || bp.Tag == null)
					continue;

				tmpFunc = GetKeyFunc(bp.Tag.ToString());
				if (tmpFunc != null)
					bp.MyUpText = tmpFunc.pos_key;
			}

			foreach (ButtonForPos bp in tblComFunc.Controls) //常用功能
			{
				if (bp == null || bp.Tag == null)
					continue;
				tmpFunc = GetKeyFunc(bp.Tag.ToString());
				if (tmpFunc != null)
					bp.MyUpText = tmpFunc.pos_key;
			}

			// Unlike the loops above, the Tag must be set here; the key text is only set when
			// GetKeyFunc finds it.
			tmpFunc = GetKeyFunc(this.btnSaleForTot.Tag.ToString());
			if (tmpFunc != null)
				this.btnSaleForTot.MyUpText = tmpFunc.pos_key;
		}

		/// <summary>
		/// Sets how many sale rows fit in GvSaleFlow and stretches the row height to fill any
		/// remainder. For example, a height of 350 with 33-pixel rows gives 10 rows, and because
		/// 330 &lt; 350 the row height becomes 35.
		/// </summary>
		private void ResetRowSize()
		{
			this._rowCount = this.GvSaleFlow.Height / this._rowSize.Height;
			if ((this._rowCount * this._rowSize.Height) < this.GvSaleFlow.Height)
			{
				this._rowSize.Height = this.GvSaleFlow.Height / this._rowCount;
			}
		}

		/// <summary>
		/// In study mode, the study background image is tiled down the grid from the top. It is
		/// drawn height / image height + 1 times; for example, a grid 350 high with a 100-pixel
		/// image gets 4 copies covering 0 to 400.
		/// </summary>
		protected void GvSaleFlow_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (GParam.IsStudyFlag)
			{
				// The image is taken inside a using block, so it is disposed after each paint.
				using (var bac = EVMETOR.FOOD.Client.Properties.Resources.sale_study_bac)
				{
					int j = bac.Height;
					int k = this.GvSaleFlow.Height / j + 1;
					for (int i = 0; i < k; i++)
					{
						e.Graphics.DrawImage(bac
						  , new Point(0,
							 i * j));
					}
				}
			}
		}
		#endregion
	}
}
