/*
 * Fills the touch-screen button panels from DataTables and handles clicks on them. The panels hold
 * big classes, small classes and items, with optional page arrows. A click either moves a page
 * index and reloads the same panel, or drills down to the next panel, or sends an item code to the
 * "plu" key function. Panel Tags hold the selected class code between clicks: plClsSmall.Tag for
 * the big class, plItem.Tag for the small class. The page-index fields are shared between the
 * click handlers and the Load calls. The rest adjusts layout, builds the pop-up grid of extra
 * function buttons and custom-paints the sale-flow grid rows and header, which must use the same
 * column fractions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
using System.Media;
using Newtonsoft.Json;
using DisplayStyle = EVMETOR.Win.Controls.DisplayStyle;
using RoundStyle = EVMETOR.Win.Controls.RoundStyle;
namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmMain : Form
    {
        #region 功能区

        #region 渲染

        /// <summary>
        /// Walks the panel's children in order, and the index j counts non-ButtonForPos controls
        /// too. The first control becomes "&lt;" only when pageIndex is above 0; otherwise it shows
        /// a data row. The last control becomes "&gt;" or is hidden. Every button in between takes
        /// the next row via i. Returns false for a null table or an empty panel, but an empty table
        /// is accepted, which hides all item buttons.
        /// </summary>
        internal bool SetTouchScreenForItem(PanelEx myPanel, DataTable itemDt, string colForNo, string colForName, int pageIndex, int pageSize, int itemCount)
        {
            if (itemDt == null)
            {
                return false;
            }
            if (myPanel.Controls.Count <= 0)
            {
                return false;
            }


            int i = 0;
            int dtCount = itemDt.Rows.Count;
            for (int j = 0; j < myPanel.Controls.Count; j++)
            {
                var btn = myPanel.Controls[j] as ButtonForPos;
                if (null == btn)
                {
                    continue;
                }

                // On page 0 this branch falls through, so the first button is filled from row 0
                // like any other item button.
                if (j == 0)
                {
                    if (pageIndex > 0)
                    {
                        btn.Visible = true;
                        btn.IsDirection = true;
                        btn.MyText = "<";
                        btn.Tag = "left";
                        continue;
                    }
                }
                else if (j == (myPanel.Controls.Count - 1))
                {
                    // Hides the right arrow when this page is short, or when a later page would be
                    // empty. Example: pageSize 18, itemCount 40, pageIndex 1 gives 2*18+1 = 37,
                    // which is below 40, so the arrow shows. At pageIndex 2, 55 >= 40 hides it.
                    // The pageIndex != 0 test keeps the arrow on the first page whenever that page
                    // is full.
                    if (dtCount < pageSize || ((pageIndex + 1) * pageSize + 1 >= itemCount && pageIndex != 0))
                    {
                        btn.Visible = false;
                        break;
                    }
                    btn.Visible = true;
                    btn.IsDirection = true;
                    btn.MyText = ">";
                    btn.Tag = "right";
                    break;
                }

                // Buttons beyond the table's rows are cleared and hidden, so leftovers from a
                // longer earlier page don't remain clickable.
                var isExists = i < dtCount;

                btn.IsDirection = false;
                btn.DisplayStyle = DisplayStyle.PriceText;
                btn.MyText = isExists ? SIString.TryStr(itemDt.Rows[i][colForName]).Trim() : "";
                btn.Tag = isExists ? SIString.TryStr(itemDt.Rows[i][colForNo]).Trim() : "";
                btn.Visible = isExists;
                if (isExists)
                {
                    // With prices on, the upper text becomes the price with two decimals plus "/"
                    // and the trimmed unit. For example, sale_price 3.5 and unit_no "kg" give
                    // "3.50/kg"; an empty unit gives just "3.50".
                    if (GParam.ItemDisplayPrice)
                    {
                        // The DataRow indexer throws when a sale_price or unit_no column is absent
                        // from this table, and the catch then falls back to showing the item code.
                        // A price that fails TryParse shows as "0.00" instead.
                        try
                        {
                            decimal btnValue = 0;
                            string btnUnitNo = "";
                            string unitValue = "";
                            decimal.TryParse(itemDt.Rows[i]["sale_price"].ToString(), out btnValue);
                            btnUnitNo = itemDt.Rows[i]["unit_no"].ToString();
                            if (!string.IsNullOrEmpty(btnUnitNo))
                            {
                                unitValue = btnValue.ToString("#0.00") + "/" + btnUnitNo.Trim();
                            }
                            else
                            {
                                unitValue = btnValue.ToString("#0.00");
                            }

                            btn.MyUpText = unitValue;
                        }
                        catch (Exception)
                        {
                            btn.MyUpText = SIString.TryStr(itemDt.Rows[i][colForNo]).Trim();
                        }
                    }
                    else
                    {
                        btn.MyUpText = SIString.TryStr(itemDt.Rows[i][colForNo]).Trim();
                    }
                }
                // The row index advances only for item buttons, so the "<" button on later pages
                // does not consume a row.
                i++;
            }
            return true;
        }

        /// <summary>
        /// Fills a class panel without paging: every child is cast to ButtonForPos and filled from
        /// consecutive rows, and the spare buttons are hidden. Unlike the item version, it returns
        /// false for an empty table as well as for a null one.
        /// </summary>
        private bool SetTouchScreen(PanelEx myPanel, DataTable itemDt, string colForNo, string colForName)
        {
            if (itemDt == null || itemDt.Rows.Count == 0)
            {
                return false;
            }
            if (myPanel.Controls.Count <= 0)
            {
                return false;
            }

            int i = 0;
            for (int j = 0; j < myPanel.Controls.Count; j++)
            {
                var btn = myPanel.Controls[j] as ButtonForPos;

                // On the small-class panel with the best-seller option on, the first button is
                // reserved for a fixed "Hot" entry, shifting every data row one button to the
                // right. The same "Hot" tag is what the item handler passes to LoadItem for that
                // list.
                if (j == 0 && GParam.IsDisplayCXItem && myPanel.Name.Equals("plClsSmall"))
                {
                    btn.DisplayStyle = DisplayStyle.PriceText;
                    btn.MyUpText = "Hot";
                    btn.MyText = "畅销商品";
                    btn.Tag = "Hot";
                    btn.Visible = true;
                    btn.IsDirection = false;
                }
                else
                {
                    var isExists = i < itemDt.Rows.Count;
                    btn.DisplayStyle = DisplayStyle.PriceText;
                    btn.MyUpText = isExists ? SIString.TryStr(itemDt.Rows[i][colForNo]).Trim() : "";
                    btn.MyText = isExists ? SIString.TryStr(itemDt.Rows[i][colForName]).Trim() : "";
                    btn.Tag = isExists ? SIString.TryStr(itemDt.Rows[i][colForNo]).Trim() : "";
                    btn.Visible = isExists;
                    btn.IsDirection = false;
                    i++;
                }
            }
            return true;
        }

        #endregion

        #region 事件重载

        /// <summary>
        /// A direction button pages the big-class panel; any other button selects that class.
        /// </summary>
        private void btnTouchScreenForBigCls_Click(object sender, EventArgs e)
        {
            var btn = sender as ButtonForPos;
            var tag = btn.Tag.ToString().Trim();
            plOtherFuncEx.Visible = false;
            CheckDbConnect();
            if (btn.IsDirection)
            {
                if (tag.Equals("down") || tag.Equals("right"))
                {
                    // Stops before moving to a page that would start at or past the class count.
                    // Example: _bigClsNum 8, _bigClsCount 16, index 1 gives 2*8 = 16 >= 16, so
                    // nothing changes.
                    if ((_curBigClsPageIndex + 1) * _bigClsNum >= _bigClsCount)
                    {
                        return;
                    }
                    _curBigClsPageIndex++;
                }
                else
                {
                    if (_curBigClsPageIndex <= 0)
                    {
                        return;
                    }
                    _curBigClsPageIndex--;
                }
                LoadBigCls(_curBigClsPageIndex, _bigClsNum);
            }
            else
            {
                // Selecting a big class stores its code in plClsSmall.Tag, which later small-class
                // paging reloads from, and restarts the small classes at page 0.
                _curClsPageIndex = 0;
                plClsSmall.Tag = tag;
                LoadSmallCls(tag, _curClsPageIndex, _smallClsNum);
            }
        }

        /// <summary>
        /// Reads plClsSmall.Tag before anything else, so that Tag must already be non-null, as set
        /// when a big class is chosen.
        /// </summary>
        private void btnTouchScreenForSmallCls_Click(object sender, EventArgs e)
        {
            var btn = sender as ButtonForPos;
            var tag = btn.Tag.ToString().Trim();
            var bigClsTag = plClsSmall.Tag.ToString().Trim();
            plOtherFuncEx.Visible = false;
            CheckDbConnect();
            if (btn.IsDirection)
            {
                if (tag.Equals("down") || tag.Equals("right"))
                {
                    // Same boundary rule as the big-class pager, using _smallClsNum and _clsCount.
                    if ((_curClsPageIndex + 1) * _smallClsNum >= _clsCount)
                    {
                        return;
                    }
                    _curClsPageIndex++;
                }
                else
                {
                    if (_curClsPageIndex <= 0)
                    {
                        return;
                    }
                    _curClsPageIndex--;
                }
                LoadSmallCls(bigClsTag, _curClsPageIndex, _smallClsNum);
            }
            else
            {
                // The chosen small-class code goes into plItem.Tag so item paging keeps loading
                // the same class; the items restart at page 0.
                _curItemPageIndex = 0;
                plItem.Tag = tag;
                LoadItem(tag, _curItemPageIndex, _xItemNum, _yItemNum, false, null);
            }
        }

        private void btnTouchScreenForItem_Click(object sender, EventArgs e)
        {
            var btn = sender as ButtonForPos;
            var tag = btn.Tag.ToString().Trim();
            var smallTag = plItem.Tag.ToString().Trim();

            plOtherFuncEx.Visible = false;
            // The button text selects which list the arrows page. When it equals "键盘", the normal
            // items of plItem.Tag are paged. Otherwise the "Hot" list is paged with its own page
            // index, grid size and count.
            bool isUseKeyBoard = btnFuncItemPredict.MyText == "键盘";
            if (btn.IsDirection)
            {
                CheckDbConnect();
                if (!isUseKeyBoard)
                {
                    if (tag.Equals("right") || tag.Equals("down"))
                    {
                        // Two grid cells are taken by the first and last buttons, which
                        // SetTouchScreenForItem can turn into arrows, leaving x*y-2 items per
                        // page. Example: a 5x4 grid shows 18 items; with 40 items, page 1 may
                        // advance because 37 < 40, and page 2 may not because 55 >= 40.
                        int pageSize = _xItemPredictNum * _yItemPredictNum - 2;
                        if ((_curItemPredictPageIndex + 1) * pageSize + 1 >= _itemPredictCount)
                        {
                            return;
                        }
                        _curItemPredictPageIndex++;
                    }
                    else
                    {
                        if (_curItemPredictPageIndex <= 0)
                        {
                            return;
                        }
                        _curItemPredictPageIndex--;
                    }
                    LoadItem("Hot", _curItemPredictPageIndex, _xItemPredictNum, _yItemPredictNum, true, null);
                }
                else
                {

                    if (tag.Equals("right") || tag.Equals("down"))
                    {
                        // Same page size and boundary formula as the "Hot" branch, applied to
                        // _itemCount and _curItemPageIndex.
                        int pageSize = _xItemNum * _yItemNum - 2;
                        if ((_curItemPageIndex + 1) * pageSize + 1 >= _itemCount)
                        {
                            return;
                        }
                        _curItemPageIndex++;
                    }
                    else
                    {
                        if (_curItemPageIndex <= 0)
                        {
                            return;
                        }
                        _curItemPageIndex--;
                    }
                    LoadItem(smallTag, _curItemPageIndex, _xItemNum, _yItemNum, false, null);
                }
            }
            else
            {

                // This tag marks a placeholder item, so a message is shown and nothing is sold.
                if (tag == "&yusheshangpin")
                {
                    ShowMessage("畅销商品还未设置，可在收银设置中设置！");
                    return;
                }
                // The item code is placed in _inputText, and the function registered under "plu"
                // is then run on it. When no such function exists, the cursor text is still
                // refreshed.
                _inputText = tag;
                t_rm_function func = GetKeyFunc("plu");
                if (func != null)
                {
                    CallKeyFunc(func);
                }

                SetCursorText();
            }
        }

        #endregion

        #region 布局调整方法

        /// <summary>
        /// Only the column widths of tlCenter change. In touch mode the first two columns get fixed
        /// widths and the third takes the remainder. Otherwise the first column takes the
        /// remainder, the second keeps its fixed width and the third gets the keyboard width.
        /// </summary>
        private void ResetLoyout(bool isTouch)
        {
            if (isTouch) //需要显示触摸屏
            {
                tlCenter.ColumnStyles.Clear();
                tlCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, _itemSaleWidth));
                tlCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, _comFuncWidth));
                tlCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            }
            else
            {
                tlCenter.ColumnStyles.Clear();
                tlCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
                tlCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, _comFuncWidth));
                tlCenter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, _keyBoardWidth));
            }
        }

        /// <summary>
        /// For the previous page, returns the first control only while it is visible. For the next
        /// page, returns the first hidden ButtonForPos. Returns null for an empty panel or when no
        /// control matches.
        /// </summary>
        private ButtonForPos GetPanelButton(PanelEx myPl, bool isNextPage)
        {
            if (myPl.Controls.Count <= 0)
            {
                return null;
            }
            if (!isNextPage)
            {
                if ((myPl.Controls[0] as ButtonForPos).Visible)
                {
                    return myPl.Controls[0] as ButtonForPos;
                }
            }
            else
            {
                foreach (var control in myPl.Controls)
                {
                    if (control is ButtonForPos && !(control as ButtonForPos).Visible)
                    {
                        return control as ButtonForPos;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the pop-up function panel as a grid of 7 columns, with the row count rounded
        /// up. For example, 16 functions give 3 rows and 21 buttons, 5 of them blank. Button size
        /// is copied from btnSaleForRet and button style from btnSaleForOther.
        /// </summary>
        private void ResetOtherFunc()
        {
            var funcList = GetOtherFuncList();
            Rectangle rect = Screen.PrimaryScreen.Bounds;
            // On screens 1024 pixels wide or less, a label of exactly four characters (spaces
            // removed) is split two-and-two with two spaces between, so "ABCD" becomes "AB  CD".
            if (rect.Width <= 1024)
            {
                for (int i = 0; i < funcList.Count; i++)
                {
                    string temp = funcList[i].Replace(" ", string.Empty);
                    if (temp.Length == 4)
                    {
                        funcList[i] = temp = temp.Substring(0, 2) + "  " + temp.Substring(2, 2);
                    }
                }
            }

            int xNum = 7;
            int yNum = funcList.Count / xNum;
            if (yNum * xNum < funcList.Count)
            {
                yNum++;
            }
            int itemHeight = btnSaleForRet.Height;
            int itemWidth = btnSaleForRet.Width;

            plOtherFuncEx.BackColor = tblBottom.BackColor;

            plOtherFuncEx.Controls.Clear();
            for (int j = 0; j < yNum; j++)
            {
                for (int i = 0; i < xNum; i++)
                {
                    ButtonForPos btn = new ButtonForPos();
                    btn.BackColor = Color.Transparent;
                    btn.BaseColor = btnSaleForOther.BaseColor;
                    btn.BeginColor = btnSaleForOther.BeginColor;
                    btn.DisplayStyle = btnSaleForOther.DisplayStyle;
                    btn.MyFont = btnSaleForOther.MyFont;
                    btn.MyForeColor = btnSaleForOther.MyForeColor;
                    btn.IsDrawBorder = false;
                    btn.IsDirection = false;
                    btn.IsGrass = false;
                    btn.TabStop = false;
                    btn.RoundStyle = RoundStyle.None;
                    // Functions are taken from the end of the list and removed, so the last
                    // function lands in the top-left cell. The list is consumed by the time the
                    // grid is full.
                    if (funcList.Count > 0)
                    {
                        btn.MyText = funcList[funcList.Count - 1];
                        btn.MyUpText = string.Empty;
                        btn.Tag = funcList[funcList.Count - 1];
                        btn.Visible = true;
                        btn.Click += ListFunc_Click;
                        funcList.RemoveAt(funcList.Count - 1);
                    }
                    else
                    {
                        // Blank cells still show but have no text, tag or click handler.
                        btn.Visible = true;
                    }
                    btn.Anchor = AnchorStyles.Left | AnchorStyles.Top;
                    btn.Size = new Size(itemWidth, itemHeight);
                    btn.Location = new Point(i * itemWidth, j * itemHeight);

                    plOtherFuncEx.Controls.Add(btn);
                }
            }
            // The panel is sized exactly to the grid, so every button fits without scrolling.
            plOtherFuncEx.Height = itemHeight * yNum;
            plOtherFuncEx.Width = itemWidth * xNum;

            // The panel sits directly above tblBottom, aligned with btnForItem. Its bottom edge is
            // measured from the working-area height when the taskbar is kept, and from the full
            // screen height otherwise.
            plOtherFuncEx.Location = new Point(btnForItem.Location.X, (GParam.IsKeepTaskbar
                ? Screen.PrimaryScreen.WorkingArea.Height
                : Screen.PrimaryScreen.Bounds.Height) - tblBottom.Height - plOtherFuncEx.Height);
        }

        /// <summary>
        /// Each bottom-bar button whose Tag names a key function shows that function's pos_key as
        /// its upper text. Buttons without a matching function keep their old text, and
        /// btnSaleForTot is updated the same way afterwards.
        /// </summary>
        private void ResetFuncKey()
        {
            foreach (var btn in tblBottom.Controls)
            {
                var realBtn = btn as ButtonForPos;
                if (realBtn != null && realBtn.Tag != null)
                {
                    var theFunc = GetKeyFunc(realBtn.Tag.ToString());
                    if (theFunc != null)
                    {
                        realBtn.MyUpText = theFunc.pos_key;
                    }
                }
            }
            var totFunc = GetKeyFunc(btnSaleForTot.Tag.ToString());
            if (totFunc != null)
            {
                btnSaleForTot.MyUpText = totFunc.pos_key;
            }
        }

        /// <summary>
        /// Counts the whole rows of height tHeight that fit the grid. If that many rows at the
        /// current height leave a gap, the height grows to fill it. Example: grid height 500,
        /// tHeight 60 and row height 60 give 8 rows; 480 &lt; 500, so the height becomes 500/8 =
        /// 62.
        /// </summary>
        private void ResetRowSize()
        {
            _rowCount = GvSaleFlow.Height / tHeight;
            if (_rowCount * _rowSize.Height < GvSaleFlow.Height)
            {
                _rowSize.Height = GvSaleFlow.Height / _rowCount;
            }
        }

        #endregion

        #endregion

        #region GvSaleFlow自绘方法集合

        /// <summary>
        /// GvSaleFlow重绘，学习模式下平铺背景图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GvSaleFlow_Paint(object sender, PaintEventArgs e)
        {
            // In study mode the background image is tiled down the grid. The +1 covers the partial
            // last tile; for example, a height of 500 with a 120-pixel image draws 4+1 = 5 tiles.
            if (GParam.IsStudyFlag)
            {
                using (var bac = Properties.Resources.sale_study_bac)
                {
                    int count = (GvSaleFlow.Height / bac.Height) + 1;
                    for (int i = 0; i < count; i++)
                        e.Graphics.DrawImage(bac, new Point(0, i * bac.Height));
                }
            }
        }

        /// <summary>
        /// 重绘GvSaleFlow网格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GvSaleFlow_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Skips header painting and any row index the binding list no longer holds.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.RowIndex >= _bindingSaleFlow.Count)
            {
                return;
            }

            t_rm_saleflow theEntity = _bindingSaleFlow[e.RowIndex] as t_rm_saleflow;
            SolidBrush backBrush = new SolidBrush(_gridBackColor);
            SolidBrush fontBrush = new SolidBrush(Color.FromArgb(100, 100, 100));
            StringFormat strFormatCenter = new StringFormat();
            strFormatCenter.Alignment = StringAlignment.Center;
            strFormatCenter.LineAlignment = StringAlignment.Center;
            StringFormat strFormatNear = new StringFormat();
            strFormatNear.Alignment = StringAlignment.Near;
            strFormatNear.LineAlignment = StringAlignment.Center;
            StringFormat strFormatFar = new StringFormat();
            strFormatFar.Alignment = StringAlignment.Far;
            strFormatFar.LineAlignment = StringAlignment.Center;

            // The row at the binding source's current position gets the selection color; the first
            // brush is disposed before it is replaced.
            if (BindingSaleFlow.Current != null && BindingSaleFlow.Position == e.RowIndex)
            {
                backBrush.Dispose();
                backBrush = new SolidBrush(_gridSelectRowColor);
            }
            e.Graphics.FillRectangle(backBrush, e.RowBounds);

            #region 序号

            // The first column is a fixed 42 pixels for the row number; the others are fractions
            // of the rest. With tblNum visible, six columns include the original price, and
            // 0.35+0.15+0.15+0.15+0.2 = 1.0. Otherwise five columns give 0.38+0.17+0.22+0.23 =
            // 1.0. plSaleTitle_Paint uses the same fractions so headers line up.
            if (tblNum.Visible)
            {
                List<PaintModel> emodelList = new List<PaintModel>();
                emodelList.Add(new PaintModel()
                {
                    Text = (e.RowIndex + 1).ToString(),
                    Value = 42F,
                    Font = _gridFont,
                    FontBrush = fontBrush,
                    IsTop = false,
                    IsPecent = false,
                    SF = strFormatCenter
                });

                emodelList.Add(new PaintModel()
                {
                    Text = SIString.TryStr(theEntity.item_no).Trim(),
                    Value = 0.35F,
                    Font = _gridFont,
                    FontBrush = fontBrush,
                    IsTop = true,
                    IsPecent = true,
                    SF = strFormatNear
                });
                emodelList.Add(new PaintModel()
                {
                    Text = theEntity.sale_qnty.ToString(GParam.FormatQty),
                    Value = 0.15F,
                    Font = _gridFont,
                    FontBrush = fontBrush,
                    IsTop = true,
                    IsPecent = true,
                    SF = strFormatFar
                });
                emodelList.Add(new PaintModel()
                {
                    Text = theEntity.source_price.ToString(GParam.FormatPrice),
                    Value = 0.15F,
                    Font = _gridFont,
                    FontBrush = fontBrush,
                    IsTop = true,
                    IsPecent = true,
                    SF = strFormatFar
                });
                emodelList.Add(new PaintModel()
                {
                    Text = theEntity.sale_price.ToString(GParam.FormatPrice),
                    Value = 0.15F,
                    Font = _gridFont,
                    FontBrush = fontBrush,
                    IsTop = true,
                    IsPecent = true,
                    SF = strFormatFar
                });
                emodelList.Add(new PaintModel()
                {
                    Text = theEntity.sale_money.ToString(GParam.FormatMoney),
                    Value = 0.2F,
                    Font = _gridFont,
                    FontBrush = fontBrush,
                    IsTop = true,
                    IsPecent = true,
                    SF = strFormatFar
                });
                PaintFunc.RePaint(e.Graphics, e.RowBounds, emodelList);
            }
            else
            {
                List<PaintModel> emodelList = new List<PaintModel>();
                emodelList.Add(new PaintModel()
                {
                    Text = (e.RowIndex + 1).ToString(),
                    Value = 42F,
                    Font = _gridFont,
                    FontBrush = fontBrush,
                    IsTop = false,
                    IsPecent = false,
                    SF = strFormatCenter
                });

                emodelList.Add(new PaintModel()
                {
                    Text = SIString.TryStr(theEntity.item_no).Trim(),
                    Value = 0.38F,
                    Font = _gridFont,
                    FontBrush = fontBrush,
                    IsTop = true,
                    IsPecent = true,
                    SF = strFormatNear
                });
                emodelList.Add(new PaintModel()
                {
                    Text = theEntity.sale_qnty.ToString(GParam.FormatQty),
                    Value = 0.17F,
                    Font = _gridFont,
                    FontBrush = fontBrush,
                    IsTop = true,
                    IsPecent = true,
                    SF = strFormatFar
                });

                emodelList.Add(new PaintModel()
                {
                    Text = theEntity.sale_price.ToString(GParam.FormatPrice),
                    Value = 0.22F,
                    Font = _gridFont,
                    FontBrush = fontBrush,
                    IsTop = true,
                    IsPecent = true,
                    SF = strFormatFar
                });
                emodelList.Add(new PaintModel()
                {
                    Text = theEntity.sale_money.ToString(GParam.FormatMoney),
                    Value = 0.23F,
                    Font = _gridFont,
                    FontBrush = fontBrush,
                    IsTop = true,
                    IsPecent = true,
                    SF = strFormatFar
                });
                PaintFunc.RePaint(e.Graphics, e.RowBounds, emodelList);
            }


            // The item name is drawn separately in the lower half of the row, starting at x 42
            // after the number column, and is cut off with an ellipsis when too long.
            Rectangle r = e.RowBounds;
            float itemNameWidth = Convert.ToSingle(r.Width - 42);
            RectangleF nameRect = new RectangleF(42, e.RowBounds.Y + e.RowBounds.Height / 2, itemNameWidth, e.RowBounds.Height / 2);
            StringFormat f = new StringFormat();
            f.Trimming = StringTrimming.EllipsisCharacter;
            f.Alignment = StringAlignment.Near;
            f.LineAlignment = StringAlignment.Center;
            var itemNameStr = string.Format("{0}", SIString.TryStr(theEntity.last_item_name).Trim());
            // With ProcodeType "2", both Procode values follow the name, and any memo is appended
            // in square brackets.
            if (GParam.ProcodeType.Equals("2"))
            {
                itemNameStr = string.Format("{0} {1} {2}", SIString.TryStr(theEntity.last_item_name).Trim(), SIString.TryStr(theEntity.Procode1).Trim(), SIString.TryStr(theEntity.Procode2).Trim());
            }
            itemNameStr += string.IsNullOrEmpty(theEntity.memo) ? string.Empty : " [" + theEntity.memo + "]";
            // For sell_way "C", a red marker is drawn at x 42 and the name moves to x 85 to make
            // room for it.
            if (theEntity.sell_way == "C")
            {
                e.Graphics.DrawString("[赠]", _gridNameFont, Brushes.Red, nameRect, f);
                RectangleF NameRect2 = new RectangleF(85, e.RowBounds.Y + e.RowBounds.Height / 2, itemNameWidth, e.RowBounds.Height / 2);
                e.Graphics.DrawString(itemNameStr, _gridNameFont, fontBrush, NameRect2, f);
            }
            else
            {
                e.Graphics.DrawString(itemNameStr, _gridNameFont, fontBrush, nameRect, f);
            }

            // The separator is drawn on the row's last pixel line so adjacent rows do not overlap
            // it.
            Pen linePen = new Pen(_lineColor);
            e.Graphics.DrawLine(linePen,
                e.RowBounds.X,
                e.RowBounds.Y + e.RowBounds.Height - 1,
                e.RowBounds.X + e.RowBounds.Width,
                e.RowBounds.Y + e.RowBounds.Height - 1);
            // Every brush, pen and StringFormat created in this handler is released here, since
            // the handler runs for each painted row.
            linePen.Dispose();
            f.Dispose();
            strFormatCenter.Dispose();
            strFormatNear.Dispose();
            strFormatFar.Dispose();
            fontBrush.Dispose();
            backBrush.Dispose();

            #endregion
        }



        /// <summary>
        /// 设置行高
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GvSaleFlow_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Resets every row to the computed height, not only the rows just added, so all rows
            // stay uniform after ResetRowSize changes it.
            for (int i = 0; i < GvSaleFlow.RowCount; i++)
            {
                GvSaleFlow.Rows[i].Height = _rowSize.Height;
            }

        }

        /// <summary>
        /// Only acts once the rows reach the number that fits the grid. The last row then takes
        /// whatever height remains. Example: grid 500, 8 rows of 62 gives the last row 500 - 62*7 =
        /// 66, so the rows fill the grid exactly.
        /// </summary>
        private void SetLastRowHeight(int lastIndex)
        {
            if (lastIndex + 1 < _rowCount)
            {
                return;
            }

            int theRowHeight = GvSaleFlow.Height - _rowSize.Height * (_rowCount - 1);
            
            GvSaleFlow.Rows[lastIndex].Height = theRowHeight;
        }

        /// <summary>
        /// 销售网格头部重绘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void plSaleTitle_Paint(object sender, PaintEventArgs e)
        {
            // Paints the header background and the bottom line, then the column titles, and
            // finally moves the total labels under their columns.
            SolidBrush fontBrush = new SolidBrush(Color.FromArgb(20, 20, 20));
            SolidBrush backBrush = new SolidBrush(_gridHeadColor);
            StringFormat strFormatCenter = new StringFormat();
            strFormatCenter.Alignment = StringAlignment.Center;
            strFormatCenter.LineAlignment = StringAlignment.Center;
            Rectangle theRectangle = new Rectangle(0, 0, plSaleTitle.Width, plSaleTitle.Height);
            e.Graphics.FillRectangle(backBrush, theRectangle);
            Pen linePen = new Pen(_lineColor);
            e.Graphics.DrawLine(linePen, 0, theRectangle.Height - 1, theRectangle.Width, theRectangle.Height - 1);

            #region 序号样式

            // The column widths here must match GvSaleFlow_RowPostPaint for the same tblNum state,
            // or titles drift from the data.
            if (tblNum.Visible)
            {
                List<PaintModel> thePaintList = new List<PaintModel>();
                thePaintList.Add(new PaintModel()
                {
                    Text = "序号",
                    Value = 42F,
                    Font = _gridNameFont,
                    FontBrush = fontBrush,
                    IsTop = false,
                    IsPecent = false,
                    SF = strFormatCenter
                }
                    );
                thePaintList.Add(new PaintModel()
                {
                    Text = "品名",
                    Value = 0.35F,
                    Font = _gridNameFont,
                    FontBrush = fontBrush,
                    IsTop = false,
                    IsPecent = true,
                    SF = strFormatCenter
                });
                thePaintList.Add(new PaintModel()
                {
                    Text = "数量",
                    Value = 0.15F,
                    Font = _gridNameFont,
                    FontBrush = fontBrush,
                    IsTop = false,
                    IsPecent = true,
                    SF = strFormatCenter
                });
                thePaintList.Add(new PaintModel()
                {
                    Text = "原价",
                    Value = 0.15F,
                    Font = _gridNameFont,
                    FontBrush = fontBrush,
                    IsTop = false,
                    IsPecent = true,
                    SF = strFormatCenter
                });
                thePaintList.Add(new PaintModel()
                {
                    Text = "价格",
                    Value = 0.15F,
                    Font = _gridNameFont,
                    FontBrush = fontBrush,
                    IsTop = false,
                    IsPecent = true,
                    SF = strFormatCenter
                });
                thePaintList.Add(new PaintModel()
                {
                    Text = "小计",
                    Value = 0.2F,
                    Font = _gridNameFont,
                    FontBrush = fontBrush,
                    IsTop = false,
                    IsPecent = true,
                    SF = strFormatCenter
                });

                PaintFunc.RePaint(e.Graphics, theRectangle, thePaintList);
                // The bottom line is drawn again after RePaint, in case the titles painted over
                // the first one.
                e.Graphics.DrawLine(linePen, 0, theRectangle.Height - 1, theRectangle.Width, theRectangle.Height - 1);

                // 0.5 is the running total of the name and quantity fractions (0.35+0.15), so the
                // quantity total ends near the right edge of the quantity column. Example: width
                // 850 gives 50 + 800*0.5 = 450, minus the label width plus 2. The amount total is
                // right-aligned to the header's edge.
                lbSaleTotalQty.Location = new Point((int)(50 + (theRectangle.Width - 50.0) * 0.5) - lbSaleTotalQty.Width + 2,
                    lbSaleTotalQty.Location.Y);
                lbSaleTotalAmt.Location = new Point(theRectangle.Width - lbSaleTotalAmt.Width + 2,
                    lbSaleTotalQty.Location.Y);
            }
            else
            {
                List<PaintModel> thePaintList = new List<PaintModel>();
                thePaintList.Add(new PaintModel()
                {
                    Text = "序号",
                    Value = 42F,
                    Font = _gridNameFont,
                    FontBrush = fontBrush,
                    IsTop = false,
                    IsPecent = false,
                    SF = strFormatCenter
                }
                    );
                thePaintList.Add(new PaintModel()
                {
                    Text = "品名",
                    Value = 0.38F,
                    Font = _gridNameFont,
                    FontBrush = fontBrush,
                    IsTop = false,
                    IsPecent = true,
                    SF = strFormatCenter
                });
                thePaintList.Add(new PaintModel()
                {
                    Text = "数量",
                    Value = 0.17F,
                    Font = _gridNameFont,
                    FontBrush = fontBrush,
                    IsTop = false,
                    IsPecent = true,
                    SF = strFormatCenter
                });

                thePaintList.Add(new PaintModel()
                {
                    Text = "价格",
                    Value = 0.22F,
                    Font = _gridNameFont,
                    FontBrush = fontBrush,
                    IsTop = false,
                    IsPecent = true,
                    SF = strFormatCenter
                });
                thePaintList.Add(new PaintModel()
                {
                    Text = "小计",
                    Value = 0.23F,
                    Font = _gridNameFont,
                    FontBrush = fontBrush,
                    IsTop = false,
                    IsPecent = true,
                    SF = strFormatCenter
                });

                PaintFunc.RePaint(e.Graphics, theRectangle, thePaintList);
                e.Graphics.DrawLine(linePen, 0, theRectangle.Height - 1, theRectangle.Width, theRectangle.Height - 1);

                // Here 0.55 is 0.38+0.17, the running total for the five-column layout.
                lbSaleTotalQty.Location = new Point((int)(50 + (theRectangle.Width - 50.0) * 0.55) - lbSaleTotalQty.Width + 2,
                    lbSaleTotalQty.Location.Y);
                lbSaleTotalAmt.Location = new Point(theRectangle.Width - lbSaleTotalAmt.Width + 2,
                    lbSaleTotalQty.Location.Y);
            }

            // Releases the GDI objects created for this paint.
            linePen.Dispose();
            strFormatCenter.Dispose();
            fontBrush.Dispose();
            backBrush.Dispose();

            #endregion
        }
        #endregion
    }
}
