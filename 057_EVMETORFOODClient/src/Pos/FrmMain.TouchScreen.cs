/*
 * Builds and fills the point-of-sale touch screen: a column of main-category buttons, a row of
 * sub-category buttons, a paged grid of item buttons and a paged grid of hot-selling item buttons.
 * The InitTouchScreenFor* methods size each panel from its dimensions and create hidden buttons
 * once. The *Page methods then move a page index, fetch one page of rows from the business layer
 * and hand it to SetTouchScreen or SetTouchScreenForItem, which only refill the existing buttons.
 * Category paging cascades: loading main categories taps the first one, and loading sub-categories
 * taps a chosen button the same way. The item grids keep their first cell for a "<" button and
 * their last cell for a ">" button, so a page of N cells holds N-1 items on page 0 and N-2 after
 * that.
 */
using EVMETOR.FOOD.Base;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Device.Printer;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Pos
{
    using RoundStyle = EVMETOR.Win.Controls.RoundStyle;
    using DisplayStyle = EVMETOR.Win.Controls.DisplayStyle;
	public partial class FrmMain : Form
	{
		/// <summary>
		/// Font shared by every item button when per-item settings are on; it is rebuilt only when
		/// GParam.itemFontSize no longer matches its size, so refilling a page does not create a
		/// new font for each button.
		/// </summary>
		private Font _itemSetPageFont;

		/// <summary>
		/// Returns false only when the front end is set to show hot-selling items alone and none
		/// exist; the caller gets true otherwise.
		/// </summary>
		private bool InitTouchScreen()
		{
			// The hot-selling item table is loaded first because its row count decides whether the
			// Hot sub-category button is reserved and whether the predict grid starts as the
			// active view.
			this._dtItemPredict = this._itemKeyBll.GetItemKey();
			this._predictCount = this._dtItemPredict.Rows.Count;
			this._showPredict = (this._predictCount != 0);
			this.tblClsAndItem.Dock = DockStyle.Fill;
			this.tblClsAndItem.Visible = true;
			this.tblNum.Dock = DockStyle.Fill;
			this.tblNum.Visible = !this.tblClsAndItem.Visible;
			// The button grids must exist before the page calls below, because the fill methods
			// only relabel buttons already in the panels and return early when a panel has none.
			this.InitTouchScreenForClsBig();
			this.InitTouchScreenForClsSmall();
			this.InitTouchScreenForItem();
			this.ClsBigPage(true, true);
			this.InitTouchScreenForItemPredict();
			this.ItemPredictPage(true, true);
			// In hot-only mode the main-category column and its arrows are hidden, and every
			// sub-category button tagged with anything other than "Hot" is hidden. Buttons with a
			// null Tag are left as they are.
			if (GParam.IsOnlyShowPluKey)
			{
				if (this._predictCount <= 0)
				{
					MsgBox.Show("已设置前台只显示畅销商品，请选择畅销商品！");
					return false;
				}
				this.plClsBig.Visible = false;
				this.plClsBig.Parent.BackColor = Color.FromArgb(255, 255, 220);
				this.btnSaleForUp.Enabled = false;
				this.btnSaleForUp.Visible = false;
				this.btnSaleForDown.Enabled = false;
				this.btnSaleForDown.Visible = false;
				// The loop casts every child of plClsSmall to ButtonForPos, so that panel must
				// hold only such buttons.
				foreach (ButtonForPos control in this.plClsSmall.Controls)
				{
					if (control.Tag != null && control.Tag.ToString() != "Hot")
						control.Visible = false;
				}
			}
			if (GParam.IsSelectKeyboard)
				this.ChangeKeyBoard();
			else
				this.ChangeItemSelect();
			return true;
		}

		/// <summary>
		/// In touch mode the sale list and function columns have fixed widths and the third column
		/// takes the rest. Otherwise the first column stretches and the keyboard column gets the
		/// fixed _keyBoardWidth.
		/// </summary>
		private void ResetLoyout(bool isTouch)
		{
			if (isTouch)
			{
				this.tlCenter.ColumnStyles.Clear();
				this.tlCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, this._itemSaleWidth));
				this.tlCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, this._comFuncWidth));
				this.tlCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			}
			else
			{
				this.tlCenter.ColumnStyles.Clear();
				this.tlCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
				this.tlCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, this._comFuncWidth));
				this.tlCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, this._keyBoardWidth));
			}
		}

		/// <summary>
		/// Acts only when mnemonic codes may also match item numbers. On Enter with non-empty text,
		/// it copies the upper-cased, trimmed text into _inputText, moves focus to the form and
		/// forwards the same key event to the main key handler.
		/// </summary>
		private void ZjmKeyDownEventArgs(object sender, KeyEventArgs e)
		{
			if (!GParam.IsZjmPLU)
				return;
			TextBox textBox = sender as TextBox;
			this._txtZjmIput = textBox.Text.Trim().ToUpper();
			if (this._txtZjmIput.Length <= 0 || e.KeyCode != Keys.Return)
				return;
			this._inputText = this._txtZjmIput;
			this.Focus();
			this.FrmMain_KeyDown((object)null, e);
		}

		/// <summary>
		/// Switches item paging to the mnemonic-search source (flag 2) on every change, but
		/// searches only while the letter keyboard form is visible and the dtZjm table is loaded.
		/// </summary>
		private void ZjmTextChangeEventArgs(object sender, EventArgs e)
		{
			this._dtFlag = 2;
			if (!this.frmAbcKey.Visible)
				return;
			this.frmAbcKey.TopMost = true;
			TextBox textBox = sender as TextBox;
			this._txtZjmIput = textBox.Text.Trim().ToUpper();
			if (this.dtZjm == null)
				return;
			try
			{
				// With IsZjmPLU the text may match a mnemonic code or an item number; without it,
				// only a mnemonic code. When nothing matches, the text is selected so the next
				// keystroke replaces it.
				if ((GParam.IsZjmPLU ? (this._touchScreenBll.IsExistItemByRemOrItemNo(this.dtZjm, this._txtZjmIput) ? 1 : 0) : (this._touchScreenBll.IsExistItemByRem(this.dtZjm, this._txtZjmIput) ? 1 : 0)) == 0)
				{
					if (textBox.Focused)
						textBox.Focus();
					textBox.SelectAll();
				}
				// The grid is reloaded from page 0 even when nothing matched.
				this.ItemPage(true, true, this._dtFlag);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		private void InitItemPage()
		{
			this.ShowMessage("取消助记码操作！");
		}

		/// <summary>
		/// Fits as many main-category buttons as the panel height allows, then stretches each one
		/// to fill the leftover space. For example, height 400 with button height 50 and spacing 10
		/// gives 6 buttons of height 56. Buttons start hidden until a page fills them.
		/// </summary>
		private bool InitTouchScreenForClsBig()
		{
			// A zero count means the panel is shorter than one button plus spacing. Then no
			// buttons are built, the panel keeps its old children and false is returned.
			this._bigClsNum = this.plClsBig.Height / (this._myClsButtonSize.Height + this._spaceLen);
			if (this._bigClsNum > 0)
				this._myClsButtonSize.Height = this.plClsBig.Height / this._bigClsNum - this._spaceLen;
			if (this._bigClsNum > 0)
			{
				this.plClsBig.Controls.Clear();
				for (int index = 0; index < this._bigClsNum; ++index)
				{
					ButtonForPos buttonForPos = new ButtonForPos();
					buttonForPos.BackColor = Color.Transparent;
					buttonForPos.MyFont = this._myButtonFont;
					// Each button sits below the previous one, with one spacing gap above it,
					// including the first.
					buttonForPos.Location = new Point(0, this._myClsButtonSize.Height * index + this._spaceLen * (index + 1));
					buttonForPos.Size = new Size(this.btnSaleForUp.Width, this._myClsButtonSize.Height);
					buttonForPos.Text = "大类" + index.ToString();
					buttonForPos.Click += new EventHandler(this.btnTouchScreenForBigCls_Click);
					buttonForPos.Visible = false;
					buttonForPos.BeginColor = this._clsColor;
					buttonForPos.BaseColor = this._clsColor;
					buttonForPos.MyForeColor = Color.Black;
					buttonForPos.RoundStyle = RoundStyle.None;
					this.plClsBig.Controls.Add((Control)buttonForPos);
				}
			}
			else
				return false;
			return true;
		}

		private bool InitTouchScreenForClsSmall()
		{
			// Same fit-then-stretch sizing as the main categories, but horizontal. For example,
			// width 500 with button width 80 and spacing 10 gives 500/90 = 5 buttons, each 500/5 -
			// 10 = 90 wide. Height and vertical position are taken from btnSaleForLeft.
			this._smallClsNum = this.plClsSmall.Width / (this._mySmallClsButtonSize.Width + this._spaceLen);
			if (this._smallClsNum > 0)
				this._mySmallClsButtonSize.Width = this.plClsSmall.Width / this._smallClsNum - this._spaceLen;
			if (this._smallClsNum > 0)
			{
				this.plClsSmall.Controls.Clear();
				for (int index = 0; index < this._smallClsNum; ++index)
				{
					ButtonForPos buttonForPos = new ButtonForPos();
					buttonForPos.Location = new Point(this._mySmallClsButtonSize.Width * index + this._spaceLen * (index + 1), this.btnSaleForLeft.Location.Y);
					buttonForPos.Width = this._mySmallClsButtonSize.Width;
					buttonForPos.Height = this.btnSaleForLeft.Height;
					buttonForPos.MyFont = this._myButtonFont;
					buttonForPos.Text = "小类" + index.ToString();
					buttonForPos.Click += new EventHandler(this.btnTouchScreenForSmallCls_Click);
					buttonForPos.Visible = false;
					buttonForPos.BeginColor = this._clsColor;
					buttonForPos.BaseColor = this._clsColor;
					buttonForPos.MyForeColor = Color.Black;
					buttonForPos.RoundStyle = RoundStyle.None;
					this.plClsSmall.Controls.Add((Control)buttonForPos);
				}
			}
			else
				return false;
			return true;
		}

		private bool InitTouchScreenForItem()
		{
			// Columns and rows are first fitted to the panel minus a 10-pixel border. When
			// per-item settings are enabled, the configured counts GParam.itemX and GParam.itemY
			// replace them.
			this._xItemNum = (this.plItem.Width - 10) / (this._myButtonSize.Width + this._spaceItemLen);
			this._yItemNum = (this.plItem.Height - 10) / (this._myButtonSize.Height + this._spaceItemLen);
			if (GParam.pos_itemset_check)
			{
				this._xItemNum = GParam.itemX;
				this._yItemNum = GParam.itemY;
			}
			// Buttons are then stretched to the chosen counts, and the leftover pixels are split
			// evenly as margins to centre the grid. For example, width 610 with button 100 and
			// spacing 10 gives (600)/110 = 5 columns of 600/5 - 10 = 110, and a left margin of
			// (610 - 120*5)/2 = 5.
			this._myButtonSize.Width = (this.plItem.Width - 10) / this._xItemNum - this._spaceItemLen;
			this._myButtonSize.Height = (this.plItem.Height - 10) / this._yItemNum - this._spaceItemLen;
			int leftMargin = (this.plItem.Width - (this._myButtonSize.Width + this._spaceItemLen) * this._xItemNum) / 2;
			int topMargin = (this.plItem.Height - (this._myButtonSize.Height + this._spaceItemLen) * this._yItemNum) / 2;
			if (this._xItemNum > 0 || this._yItemNum > 0)
			{
				this.plItem.Controls.Clear();
				for (int row = 0; row < this._yItemNum; ++row)
				{
					for (int column = 0; column < this._xItemNum; ++column)
					{
						ButtonForPos buttonForPos = new ButtonForPos();
						buttonForPos.Location = new Point(this._spaceItemLen / 2 + leftMargin + this._myButtonSize.Width * column + this._spaceItemLen * column, this._spaceItemLen / 2 + topMargin + this._myButtonSize.Height * row + this._spaceItemLen * row);
						buttonForPos.Width = this._myButtonSize.Width;
						buttonForPos.Height = this._myButtonSize.Height;
						buttonForPos.MyFont = this._myButtonFont;
						buttonForPos.MyForeColor = this._itemFontColor;
						buttonForPos.Text = "商品" + row.ToString() + "_" + column.ToString();
						buttonForPos.Click += new EventHandler(this.btnTouchScreenForItem_Click);
						buttonForPos.BeginColor = this._itemEndColor;
						buttonForPos.BaseColor = this._itemEndColor;
						buttonForPos.DisplayStyle = DisplayStyle.ImageText;
						buttonForPos.IsGrass = true;
						buttonForPos.IsDrawBorder = true;
						buttonForPos.Visible = false;
						// The bottom-right cell is made a visible ">" button from the start.
						// SetTouchScreenForItem later decides on each page whether it stays a
						// next-page button.
						if (row == this._yItemNum - 1 && column == this._xItemNum - 1)
						{
							buttonForPos.IsDirection = true;
							buttonForPos.Visible = true;
							buttonForPos.MyText = ">";
							buttonForPos.MyForeColor = Color.DarkOrange;
							buttonForPos.Tag = (object)"Item&NextPage";
						}
						this.plItem.Controls.Add((Control)buttonForPos);
					}
				}
			}
			else
				return false;
			return true;
		}

		private bool InitTouchScreenForItemPredict()
		{
			// Columns are fitted to the keyboard column width rather than the panel width, and the
			// button size is kept as is, not stretched. Buttons are offset 4 pixels from the
			// top-left corner.
			this._xItemPredictNum = (int)this._keyBoardWidth / (this._myPredictButtonSize.Width + this._spacePredictItemLen);
			this._yItemPredictNum = this.plItemPredict.Height / (this._myPredictButtonSize.Height + this._spacePredictItemLen);
			if (this._xItemPredictNum > 0 || this._yItemPredictNum > 0)
			{
				this.plItemPredict.Controls.Clear();
				for (int row = 0; row < this._yItemPredictNum; ++row)
				{
					for (int column = 0; column < this._xItemPredictNum; ++column)
					{
						ButtonForPos buttonForPos = new ButtonForPos();
						buttonForPos.Location = new Point(this._spacePredictItemLen / 2 + 4 + this._myPredictButtonSize.Width * column + this._spacePredictItemLen * column, this._spacePredictItemLen / 2 + this._myPredictButtonSize.Height * row + 4 + this._spacePredictItemLen * row);
						buttonForPos.Width = this._myPredictButtonSize.Width;
						buttonForPos.Height = this._myPredictButtonSize.Height;
						buttonForPos.MyFont = this._myButtonFont;
						buttonForPos.MyForeColor = this._itemFontColor;
						buttonForPos.Text = "商品" + row.ToString() + "_" + column.ToString();
						buttonForPos.Click += new EventHandler(this.btnTouchScreenForItem_Click);
						buttonForPos.BaseColor = this._itemEndColor;
						buttonForPos.BeginColor = this._itemEndColor;
						buttonForPos.DisplayStyle = DisplayStyle.UpText;
						buttonForPos.Visible = false;
						// The last cell is tagged as the next-page button here but left hidden
						// until a page fills the grid.
						if (row == this._yItemPredictNum - 1 && column == this._xItemPredictNum - 1)
						{
							buttonForPos.IsDirection = true;
							buttonForPos.MyText = ">";
							buttonForPos.Tag = (object)"Item&NextPage";
						}
						this.plItemPredict.Controls.Add((Control)buttonForPos);
					}
				}
			}
			else
				return false;
			return true;
		}

		private bool ItemPredictPage(bool isNextPage, bool isFirst)
		{
			if (!isFirst)
			{
				if (isNextPage)
				{
					// Stops advancing once the items shown through the current page already reach
					// the total count.
					if (this._xItemPredictNum * this._yItemPredictNum - 1 + this._curItemPredictPageIndex * (this._xItemPredictNum * this._yItemPredictNum - 2) >= this._itemPredictCount)
						return false;
					++this._curItemPredictPageIndex;
				}
				else
				{
					if (this._curItemPredictPageIndex == 0)
						return false;
					--this._curItemPredictPageIndex;
				}
			}
			else
			{
				// A first call resets the running total and the page index, so _itemPredictCount
				// is refilled by the query below.
				this._itemPredictCount = 0;
				this._curItemPredictPageIndex = 0;
			}
			DataTable items = (DataTable)null;
			this.Cursor = Cursors.WaitCursor;
			try
			{
				// Page 0 shows N-1 items (last cell reserved for ">"), and later pages show N-2
				// (first cell "<", last cell ">"). With a 4x3 grid (N = 12), the start values are
				// 0, 11, 21 for pages 0, 1, 2, and the sizes are 11, 10, 10.
				int pageSize = this._curItemPredictPageIndex != 0 ? this._xItemPredictNum * this._yItemPredictNum - 2 : this._xItemPredictNum * this._yItemPredictNum - 1;
				int startRow = this._curItemPredictPageIndex == 0 ? this._curItemPredictPageIndex * pageSize : this._curItemPredictPageIndex * pageSize + 1;
				items = this._itemKeyBll.GetItemPage(GSale.StoreNo, startRow, pageSize, ref this._itemPredictCount, GParam.ItemSort, GParam.ItemNoComponent);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
			// When the first page is empty, the buttons are replaced by a grey placeholder label
			// reading "hot-selling items", with a tooltip pointing to the cashier settings.
			if (isFirst && items.Rows.Count == 0)
			{
				this.plItemPredict.Controls.Clear();
				Label label = new Label();
				label.Text = "畅销商品";
				label.Dock = DockStyle.Fill;
				label.Font = new Font("宋体", 20f, FontStyle.Bold);
				label.ForeColor = Color.FromArgb(222, 222, 222);
				label.TextAlign = ContentAlignment.MiddleCenter;
				new ToolTip()
				{
					ToolTipIcon = ToolTipIcon.Info
				}.SetToolTip((Control)label, "在收银设置中可设置畅销商品！");
				this.plItemPredict.Controls.Add((Control)label);
				return false;
			}
			// The full cell count N is passed so the fill method can rebuild the same page
			// arithmetic when deciding on the ">" button.
			this.SetTouchScreenForItem(this.plItemPredict, items, "item_no", "item_name", this._curItemPredictPageIndex, this._xItemPredictNum * this._yItemPredictNum, this._itemPredictCount);
			return false;
		}

		private bool ItemPage(bool isNextPage, bool isFirst, int dtFlag)
		{
			// The item grid is paged only after a sub-category has been chosen, that is, once
			// plClsSmall.Tag is set.
			if (this.plClsSmall.Tag == null)
				return false;
			if (!isFirst)
			{
				if (isNextPage)
				{
					int firstPageSize = this._xItemNum * this._yItemNum - 1;
					// Counts the items shown through the current page. With N = 12, page 0 shows
					// 11 and page 1 shows 21. The index advances only while that count does not
					// exceed _itemCount.
					int shownCount = this._curItemPageIndex == 0 ? firstPageSize : firstPageSize + (this._curItemPageIndex - 1) * (this._xItemNum * this._yItemNum - 2);
					if (shownCount > this._itemCount)
						return false;
					++this._curItemPageIndex;
				}
				else
				{
					if (this._curItemPageIndex == 0)
						return false;
					--this._curItemPageIndex;
				}
			}
			else
			{
				this._itemCount = 0;
				this._curItemPageIndex = 0;
			}
			DataTable myTable = (DataTable)null;
			this.Cursor = Cursors.WaitCursor;
			try
			{
				int pageSize = this._curItemPageIndex != 0 ? this._xItemNum * this._yItemNum - 2 : this._xItemNum * this._yItemNum - 1;
				int startRow = this._curItemPageIndex == 0 ? this._curItemPageIndex * pageSize : this._curItemPageIndex * pageSize + 1;
				// Selects the row source. 0 is the hot-selling item list. 1 is items of the
				// sub-category in plClsSmall.Tag. 2 is a mnemonic search over dtZjm with the typed
				// text. 3 is the touch-screen item list without a category filter. Any other value
				// leaves myTable null, and the fill method then hides every button.
				switch (dtFlag)
				{
					case 0:
						myTable = this._itemKeyBll.GetItemPage(GSale.StoreNo, startRow, pageSize, ref this._itemCount, GParam.ItemSort, GParam.ItemNoComponent);
						break;
					case 1:
						myTable = this._touchScreenBll.GetItemPage(GSale.StoreNo, SIString.TryStr(this.plClsSmall.Tag).Trim(), startRow, pageSize, ref this._itemCount, GParam.ItemSort, GParam.ItemNoComponent);
						break;
					case 2:
						myTable = !GParam.IsZjmPLU ? this._touchScreenBll.GetItemAllByRem(this.dtZjm, this._txtZjmIput, startRow, pageSize, ref this._itemCount) : this._touchScreenBll.GetItemAllByRemOrItemNO(this.dtZjm, this._txtZjmIput, startRow, pageSize, ref this._itemCount);
						break;
					case 3:
						myTable = this._touchScreenBll.GetItemPage(GSale.StoreNo, startRow, pageSize, ref this._itemCount, GParam.ItemSort, GParam.ItemNoComponent);
						break;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
			this.SetTouchScreenForItem(this.plItem, myTable, "item_no", "item_name", this._curItemPageIndex, this._xItemNum * this._yItemNum, this._itemCount);
			// After any item page loads, the predict grid is no longer treated as the active view.
			// This changes which sub-category button ClsSmallPage taps next.
			this._showPredict = false;
			return false;
		}

		private bool ClsSmallPage(bool isNextPage, bool isFirst)
		{
			if (this.plClsBig.Tag == null)
				return false;
			// The page size leaves out the cells taken by the Hot button (when hot items exist)
			// and the Fresh button (when enabled). For example, 8 buttons with both shown give 6
			// categories per page.
			int size = this._smallClsNum - Convert.ToInt32(this._predictCount > 0) - Convert.ToInt32(GParam.IsShowFreshItem);
			if (!isFirst)
			{
				if (isNextPage)
				{
					// Moves forward only while the categories through the next page stay below the
					// total. With size 6 and 13 categories, pages 0 to 2 are reachable.
					if ((this._curClsPageIndex + 1) * size >= this._clsCount)
						return false;
					++this._curClsPageIndex;
				}
				else
				{
					if (this._curClsPageIndex == 0)
						return false;
					--this._curClsPageIndex;
				}
			}
			else
			{
				this._clsCount = 0;
				this._curClsPageIndex = 0;
			}
			DataTable clsDt = this._touchScreenBll.GetClsPage(SIString.TryStr(this.plClsBig.Tag).Trim(), this._curClsPageIndex, size, ref this._clsCount);
			if (clsDt.Rows.Count > 0)
				this.SetTouchScreen(this.plClsSmall, clsDt, "item_clsno", "item_clsname");
			else
				return false;
			if (this.plClsSmall.Controls.Count <= 0)
				return false;
			// A first button with an empty Tag means nothing useful was filled, so no button is
			// tapped.
			if (SIString.TryStr(((ButtonForPos)this.plClsSmall.Controls[0]).Tag).Trim() == string.Empty)
				return false;
			// Chooses which button to tap. With hot items it is Hot (index 0) while the predict
			// grid is active, otherwise the first real category after Hot and Fresh. Without hot
			// items it is index 0, or 1 when Fresh takes index 0.
			int autoClickIndex = this._predictCount != 0 ? (this._showPredict ? 0 : 1 + Convert.ToInt32(GParam.IsShowFreshItem)) : Convert.ToInt32(GParam.IsShowFreshItem);
			this.btnTouchScreenForSmallCls_Click((object)this.plClsSmall.Controls[autoClickIndex] as ButtonForPos, (EventArgs)null);
			return false;
		}

		private bool ClsBigPage(bool isNextPage, bool isFirst)
		{
			if (!isFirst)
			{
				if (isNextPage)
				{
					if ((this._curBigClsPageIndex + 1) * this._bigClsNum >= this._bigClsCount)
						return false;
					++this._curBigClsPageIndex;
				}
				else
				{
					if (this._curBigClsPageIndex == 0)
						return false;
					--this._curBigClsPageIndex;
				}
			}
			else
			{
				this._bigClsCount = 0;
				this._curBigClsPageIndex = 0;
			}
			// When this POS has its own sale categories, those are paged. Otherwise the general
			// main categories are paged. Either way the total comes back through _bigClsCount.
			DataTable bigClsPage = !this._touchScreenBll.ExistSaleCls(GSale.PosId) ? this._touchScreenBll.GetBigClsPage(this._curBigClsPageIndex, this._bigClsNum, out this._bigClsCount) : this._touchScreenBll.GetSaleClsPage(GSale.PosId, this._curBigClsPageIndex, this._bigClsNum, out this._bigClsCount);
			if (bigClsPage.Rows.Count > 0)
				this.SetTouchScreen(this.plClsBig, bigClsPage, "item_clsno", "item_clsname");
			else
				return false;
			if (this.plClsBig.Controls.Count <= 0)
				return false;
			if (SIString.TryStr(((ButtonForPos)this.plClsBig.Controls[0]).Tag).Trim() == string.Empty)
				return false;
			// The first main category is passed to its click handler as if the cashier had tapped
			// it.
			this.btnTouchScreenForBigCls_Click((object)this.plClsBig.Controls[0] as ButtonForPos, (EventArgs)null);
			return false;
		}

		private bool SetTouchScreenForItem(PanelEx myPanel, DataTable itemDt, string colForNo, string colForName, int pageIndex, int size, int itemCount)
		{
			// A null table hides every button, including the arrow buttons.
			if (itemDt == null)
			{
				foreach (Control control in myPanel.Controls)
				{
					((ButtonForPos)control).Visible = false;
				}
				return false;
			}
			if (myPanel.Controls.Count <= 0)
				return false;
			int rowIndex = 0;
			for (int cellIndex = 0; cellIndex < myPanel.Controls.Count; ++cellIndex)
			{
				ButtonForPos buttonForPos = (ButtonForPos)myPanel.Controls[cellIndex];
				if (cellIndex == 0)
				{
					// On later pages the first cell becomes the "<" button and takes no item row.
					if (pageIndex > 0)
					{
						buttonForPos.IsDirection = true;
						buttonForPos.MyText = "<";
						buttonForPos.MyForeColor = Color.DarkOrange;
						buttonForPos.Tag = (object)"Item&PriorPage";
						continue;
					}
				}
				else if (cellIndex == myPanel.Controls.Count - 1)
				{
					// Rebuilds how many items are shown through this page from the page
					// arithmetic. With size 12, page 1 holding 10 rows gives 11 + 0 + 10 = 21. If
					// the total is 25, ">" is shown.
					int shownCount = pageIndex != 0 ? size - 1 + (pageIndex - 1) * (size - 2) + itemDt.Rows.Count : itemDt.Rows.Count;
					if (shownCount < itemCount)
					{
						buttonForPos.Visible = true;
						buttonForPos.IsDirection = true;
						buttonForPos.MyText = ">";
						buttonForPos.MyForeColor = Color.DarkOrange;
						buttonForPos.Tag = (object)"Item&NextPage";
						continue;
					}
					// With nothing left to page to, the last cell is hidden and falls through, so
					// it can still hold an item if a row remains.
					buttonForPos.Visible = false;
				}
				if (rowIndex < itemDt.Rows.Count)
				{
					ButtonForPos control = (ButtonForPos)myPanel.Controls[cellIndex];
					buttonForPos.IsDirection = false;
					control.DisplayStyle = DisplayStyle.UpText;
					// With price display on, the small upper text is the sale price in two
					// decimals. A value that does not parse shows as 0.00, and any other failure
					// falls back to the item number.
					if (GParam.ItemDisplayPrice)
					{
						try
						{
							decimal result = 0M;
							decimal.TryParse(itemDt.Rows[rowIndex]["sale_price"].ToString(), out result);
							string priceText = result.ToString("#0.00");
							control.MyUpText = priceText;
						}
						catch (Exception)
						{
							control.MyUpText = SIString.TryStr(itemDt.Rows[rowIndex][colForNo]).Trim();
						}
					}
					else
						control.MyUpText = SIString.TryStr(itemDt.Rows[rowIndex][colForNo]).Trim();
					string unitNo = SIString.TryStr(itemDt.Rows[rowIndex]["unit_no"]).Trim();
					// The unit line is added above the name only when unit display is on and the
					// item has a unit.
					string unitLine = !GParam.ItemDisplayUnit || string.IsNullOrEmpty(unitNo) ? string.Empty : "单位:" + unitNo + "\n";
					control.MyText = unitLine + SIString.TryStr(itemDt.Rows[rowIndex][colForName]).Trim();
					control.MyForeColor = this._itemFontColor;
					// The Tag holds the trimmed item number, which marks the button as an item
					// rather than an arrow.
					control.Tag = (object)SIString.TryStr(itemDt.Rows[rowIndex][colForNo]).Trim();
					if (GParam.pos_itemset_check)
					{
						if (this._itemSetPageFont == null || this._itemSetPageFont.Size != (float)GParam.itemFontSize)
							this._itemSetPageFont = new Font("宋体", (float)GParam.itemFontSize, FontStyle.Regular);
						control.MyFont = this._itemSetPageFont;
						control.UpFont = this._itemSetPageFont;
						control.DownFont = this._itemSetPageFont;
					}
					control.Visible = true;
					++rowIndex;
				}
				else
				{
					// Cells beyond the rows are cleared and hidden so stale items from a previous
					// page cannot be tapped.
					ButtonForPos control = (ButtonForPos)myPanel.Controls[cellIndex];
					buttonForPos.IsDirection = false;
					control.DisplayStyle = DisplayStyle.UpText;
					control.MyText = string.Empty;
					control.Tag = (object)null;
					control.Visible = false;
				}
			}
			return true;
		}

		private bool SetTouchScreen(PanelEx myPanel, DataTable itemDt, string colForNo, string colForName)
		{
			// An empty table returns before any button is touched, so the panel keeps its previous
			// labels.
			if (itemDt == null || itemDt.Rows.Count == 0 || myPanel.Controls.Count <= 0)
				return false;
			// The panel is recognised by its control name. Only the sub-category panel gets the
			// Hot and Fresh buttons.
			bool isSmallClsPanel = myPanel.Name.Equals("plClsSmall");
			int cellIndex = 0;
			int rowIndex = 0;
			for (; cellIndex < myPanel.Controls.Count; ++cellIndex, ++rowIndex)
			{
				ButtonForPos controlButton = (ButtonForPos)myPanel.Controls[cellIndex];
				controlButton.IsDirection = false;
				controlButton.DisplayStyle = DisplayStyle.UpText;
				if (rowIndex < itemDt.Rows.Count)
				{
					controlButton.Visible = true;
					if (isSmallClsPanel)
					{
						// The Hot button takes cell 0 whenever hot items exist. Decrementing
						// rowIndex cancels the loop's increment, so no data row is consumed.
						if (cellIndex == 0 && this._predictCount > 0)
						{
							controlButton.MyUpText = "Hot";
							controlButton.MyText = "畅销商品";
							controlButton.Tag = (object)"Hot";
							--rowIndex;
							continue;
						}
						// Fresh goes in cell 1 when Hot is present and in cell 0 when it is not,
						// again without consuming a row.
						if (GParam.IsShowFreshItem && (cellIndex == 1 && this._predictCount > 0 || cellIndex == 0 && this._predictCount == 0))
						{
							controlButton.MyUpText = "Fresh";
							controlButton.MyText = "鲜榨商品";
							controlButton.Tag = (object)"Fresh";
							--rowIndex;
							continue;
						}
					}
					controlButton.MyUpText = SIString.TryStr(itemDt.Rows[rowIndex][colForNo]).Trim();
					controlButton.MyText = SIString.TryStr(itemDt.Rows[rowIndex][colForName]).Trim();
					// The Tag carries the category number that the paging methods later read back
					// from the panel.
					controlButton.Tag = (object)SIString.TryStr(itemDt.Rows[rowIndex][colForNo]).Trim();
				}
				else
				{
					controlButton.MyText = string.Empty;
					controlButton.Tag = (object)null;
					controlButton.Visible = false;
				}
			}
			return true;
		}
	}
}
