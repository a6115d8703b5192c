/*
 * Drives the dish menu of the ordering control. LoadDishClass reads and filters dishes and
 * categories on a background task. Then, on the UI thread, LoadDishSeries filters categories by
 * DishPosition, pages them into tlpDishClass and clicks the first one, whose handler passes the
 * category number to LoadDish. Dish tiles in tlpDish are filled either by CreateDishButton or, for
 * the fixed grid built by SelfDefineDishlayout, by CreateSelfDesignDishButton; both treat the
 * control sorted last by TabIndex as the page button. Page buttons change _DishPageIndex or
 * _ClassPageIndex, wrapping past the last page, and reload; a dish tile click orders the dish.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.AutoOrder.Forms;
using EVMETOR.AutoOrder.Properties;
using EVMETOR.Client.Common;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.AutoOrder.UCControl
{
    using EVMETOR.Client.Common.SetModels;
    using System.Threading.Tasks;

    /// <summary>
    /// 菜品选择(包括热销榜)
    /// </summary>
    public partial class UCOrderDish : UserControl
    {


        /// <summary>
        /// Builds a fixed grid: two rows of two UCDishItem tiles at 40% height each, and a bottom
        /// 20% row holding only the page button in the right column. TabIndex grows per row, not
        /// per cell, so both tiles in row 0 get 1, those in row 1 get 2, and the page button gets
        /// 3. CreateSelfDesignDishButton sorts by TabIndex and relies on the page button sorting
        /// last.
        /// </summary>
        private void SelfDefineDishlayout()
        {
            const int rowCount = 3;
            const int columnCount = 2;

            tlpDish.RowCount = rowCount;
            tlpDish.ColumnCount = columnCount;

            tlpDish.RowStyles.Clear();
            tlpDish.RowStyles.Add(new RowStyle(SizeType.Percent, 40f));
            tlpDish.RowStyles.Add(new RowStyle(SizeType.Percent, 40f));
            tlpDish.RowStyles.Add(new RowStyle(SizeType.Percent, 20f));

            tlpDish.ColumnStyles.Clear();
            tlpDish.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            tlpDish.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));

            // Clearing first lets a repeated call rebuild the tiles; the page button is kept in a
            // field and put back.
            tlpDish.Controls.Clear();
            var tabIndex = 0;
            for (var rowIndex = 0; rowIndex < tlpDish.RowCount; rowIndex++)
            {
                tabIndex++;
                if (rowIndex == tlpDish.RowCount - 1) //实现菜品图片上下分页
                {
                    // The page button is created only once; the remove-then-add pair keeps a
                    // single Click subscription on it.
                    if (_SelfDefinePageUpDownBtn == null)
                    {
                        _SelfDefinePageUpDownBtn = new Button();
                        _SelfDefinePageUpDownBtn.Text = "";
                        _SelfDefinePageUpDownBtn.Font = new Font("微软雅黑", 48f, FontStyle.Bold);
                        _SelfDefinePageUpDownBtn.ForeColor = Color.White;
                        _SelfDefinePageUpDownBtn.Name = "btnSelfDefineDishNext";
                        _SelfDefinePageUpDownBtn.FlatStyle = FlatStyle.Flat;
                        _SelfDefinePageUpDownBtn.FlatAppearance.BorderSize = 0;
                        _SelfDefinePageUpDownBtn.Dock = DockStyle.Fill;
                        _SelfDefinePageUpDownBtn.Image = Resources.evmetor_PageDownUp;
                        _SelfDefinePageUpDownBtn.Click -= _SelfDefineNextBtn_Click;
                        _SelfDefinePageUpDownBtn.Click += _SelfDefineNextBtn_Click;
                    }
                    _SelfDefinePageUpDownBtn.TabIndex = tabIndex;
                    // Tiles and page button start hidden; CreateSelfDesignDishButton shows the
                    // ones a page needs.
                    _SelfDefinePageUpDownBtn.Visible = false;
                    tlpDish.Controls.Add(_SelfDefinePageUpDownBtn,
                            tlpDish.ColumnCount - 1, rowIndex);
                    continue;
                }
                for (var columnIndex = 0; columnIndex < tlpDish.ColumnCount; columnIndex++)
                {
                    var btn = new UCDishItem();
                    btn.TabIndex = tabIndex;
                    btn.Visible = false;
                    btn.Dock = DockStyle.Fill;
                    tlpDish.Controls.Add(btn, columnIndex, rowIndex);
                }
            }
        
        }

        /// <summary>
        /// Fills the grid from SelfDefineDishlayout. After a stable sort by TabIndex, so equal
        /// indexes keep collection order, every control but the last is a dish slot. Slot i shows
        /// dishes[i], or is hidden when the page has fewer dishes. The last control is the page
        /// button, shown only when there is more than one page. Example: 3 dishes and pageCount 2
        /// show three tiles, hide the fourth and show the page button.
        /// </summary>
        private void CreateSelfDesignDishButton(IList<DishModel> dishes, int pageCount)
        {
            var buttons = tlpDish.Controls.OfType<Control>().OrderBy(x => x.TabIndex).ToList();

            for (var index = 0; index < buttons.Count - 1; index++)
            {
                if (index < dishes.Count)
                {
                    buttons[index].Visible = true;
                    UCDishItem btn = buttons[index] as UCDishItem;
                    if (btn != null)
                    {
                        // Unsubscribing before subscribing leaves exactly one btnDish_Click
                        // handler on each tile, however often pages are reloaded.
                        btn.FrmClickEvent -= btnDish_Click;
                        btn.FrmClickEvent += btnDish_Click;
                        btn.CurrentDish = dishes.ElementAt(index);
                        btn.Dock = DockStyle.Fill;
                    }
                }
                else
                {
                    buttons[index].Visible = false;
                }
            }
            if (pageCount > 1)
            {
                buttons[buttons.Count - 1].Visible = true;
                buttons[buttons.Count - 1].Dock = DockStyle.Fill;
            }
            else
            {
                buttons[buttons.Count - 1].Visible = false;
            }
        }

        private void _SelfDefineNextBtn_Click(object sender, EventArgs e)
        {
            if (!(sender is Button))
                return;
            // A keyboard click, which has no position, moves forward. The right half moves to the next page and wraps
            // from the last page to the first. The left half moves back and does nothing on the
            // first page.
            if (!(e is MouseEventArgs) || ((MouseEventArgs)e).Location.X > (_SelfDefinePageUpDownBtn.Width/2)) //下翻                   
            {
                // Example: with 3 pages, a forward click on index 2 goes to 0, and on index 0 it
                // goes to 1.
                if (_DishPageIndex == this._DishPageCount - 1)
                {
                    _DishPageIndex = 0;
                }
                else
                {
                    _DishPageIndex++;
                }
            }
            else
            {
                if (_DishPageIndex == 0)
                {
                    return;
                }
                _DishPageIndex--;
            }
            // The new _DishPageIndex takes effect when LoadDish redraws the tiles.
            LoadDish("");
        }

        /// <summary>
        /// Fills tlpDish for the configurable layout. Slots are sorted by TabIndex; slot i shows
        /// dishes[i], and slots past the dishes are hidden. The last slot is handled apart: with
        /// more than one page it becomes the shared _NextDishBtn in cell (LayoutColumnCnt-1,
        /// LayoutRowCnt-1); with one page it shows a dish if there is one, else it hides. Example:
        /// 6 slots, 5 dishes, pageCount 2 make slots 0-4 show dishes 0-4 and slot 5 the page
        /// button.
        /// </summary>
        private void CreateDishButton(IList<DishModel> dishes, int rowIndex,int pageCount)
        {
            try
            {
                Logger.AutoOrderLog("【UCOrderDish #501】CreateDishButton开始处理 ！");
                // Layout is suspended while controls are swapped and resumed in finally, so it
                // resumes even after an exception.
                tlpDish.SuspendLayout();
                var buttons = tlpDish.Controls.OfType<Control>().OrderBy(x => x.TabIndex).ToList();

                for (int index = 0; index < buttons.Count; index++)
                {
                    if ((index >= dishes.Count) && (index != buttons.Count - 1))
                    {
                        buttons[index].Visible = false;
                    }
                    else
                    {
                        
                        // Reached for the last slot, or for any slot that has a dish. The last
                        // slot hides only when there is a single page and no dish left for it.
                        if ((index == buttons.Count - 1) && ((pageCount == 1) && (index >= dishes.Count)))
                        {
                            buttons[index].Visible = false;
                        }
                        else
                        {
                            buttons[index].Visible = true;
                            UCDishItem btn = buttons[index] as UCDishItem;
                            if ((index == (buttons.Count - 1)) && (pageCount > 1))
                            {
                                // Created once and reused on later pages; size and location are
                                // copied from the tile it replaces before Dock fills the cell.
                                if (_NextDishBtn == null)
                                {
                                    _NextDishBtn = new Button();
                                    _NextDishBtn.Text = "◀ ▶";
                                    _NextDishBtn.Font = new Font("微软雅黑", 48f, FontStyle.Regular);
                                    _NextDishBtn.ForeColor = Color.FromArgb(225, 118, 15);
                                    _NextDishBtn.Name = "btnDishNext";
                                    _NextDishBtn.FlatStyle = FlatStyle.Flat;
                                    _NextDishBtn.FlatAppearance.BorderSize = 0;
                                    _NextDishBtn.BackColor = Color.Transparent;
                                    if (btn != null)
                                    {
                                        _NextDishBtn.Size = btn.Size;
                                        _NextDishBtn.Location = btn.Location;
                                    }

                                    _NextDishBtn.Dock = DockStyle.Fill;
                                    _NextDishBtn.Click -= _NextBtn_Click;
                                    _NextDishBtn.Click += _NextBtn_Click;

                                }
                                // The tile in the last slot is taken out of the table and the page
                                // button is put in its cell.
                                tlpDish.Controls.Remove(buttons[index]);
                                tlpDish.Controls.Add(_NextDishBtn, _autoSetting.LayoutColumnCnt - 1, _autoSetting.LayoutRowCnt - 1);
                            }
                            else
                            {
                                // A slot that is not a tile, such as the page button left in the
                                // last slot by an earlier multi-page load, is replaced by a fresh
                                // tile. Its TabIndex is set from the slot index, and it goes into
                                // the bottom-right cell of tlpDish.
                                if (btn == null)
                                {
                                    tlpDish.Controls.Remove(buttons[index]);
                                    btn = new UCDishItem();
                                    btn.TabIndex = index;
                                    btn.Visible = true;
                                    btn.Dock = DockStyle.Fill;
                                    tlpDish.Controls.Add(btn,
                                        tlpDish.ColumnCount - 1, tlpDish.RowCount - 1);
                                }
                                btn.FrmClickEvent -= btnDish_Click;
                                btn.FrmClickEvent += btnDish_Click;
                                btn.CurrentDish = dishes.ElementAt(index);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and not rethrown; slots already handled keep their new
                // state.
                Logger.AutoOrderLog("【UCOrderDish #502】CreateDishButton处理过程中发生异常 ！");
                Logger.ErrorLog("【UCOrderDish #502】CreateDishButton处理过程中发生异常 ！", ex);
            }
            finally
            {
                tlpDish.ResumeLayout();
                Logger.AutoOrderLog("【UCOrderDish #503】CreateDishButton处理完成 ！");
            }
        }

        /// <summary>
        /// Shared handler for page buttons, told apart by Name. The dish page button follows the
        /// same half-click rule as _SelfDefineNextBtn_Click. A keyboard click, or a click right of
        /// the middle, moves forward and wraps from the last page to 0. A left-half click moves
        /// back and stops at page 0.
        /// </summary>
        private void _NextBtn_Click(object sender, EventArgs e)
        {
            var btn = sender as Button;
            if (btn == null)
            {
                return;
            }
            if (btn.Name.ToString() == "btnDishNext")
            {
                if (!(e is MouseEventArgs) || ((MouseEventArgs)e).Location.X > (_NextDishBtn.Width / 2)) //下翻                   
                {
                    if (_DishPageIndex == this._DishPageCount - 1)
                    {
                        _DishPageIndex = 0;
                    }
                    else
                    {
                        _DishPageIndex++;
                    }
                }
                else
                {
                    if (_DishPageIndex == 0)
                    {
                        return;
                    }
                    _DishPageIndex--;
                }
                LoadDish("");
                return;
            }
            // The selected-dish page button only moves forward, wrapping from the last page to 0,
            // then LoadSelectDish redraws.
            if (btn.Name.ToString() == "btnNextSelectDish")
            {
                if (_SelectDishPageIndex == _SelectDishPageCount - 1)
                {
                    _SelectDishPageIndex = 0;
                }
                else
                {
                    _SelectDishPageIndex++;
                }
                LoadSelectDish();
            }
        }

        /// <summary>
        /// Orders the tile's dish by its trimmed ChDishno; a tile without a dish does nothing.
        /// </summary>
        private void btnDish_Click(object sender, EventArgs e)
        {
            UCDishItem btn = sender as UCDishItem;
            if (btn == null)
                return;
            if (btn.CurrentDish == null)
                return;
            this.OrderDishItem(btn.CurrentDish.ChDishno.Trim(), "", null);
            // Focus goes back to txtBarCode, so keyboard input after the click lands in that box.
            this.txtBarCode.Focus();
        }

        /// <summary>
        /// Loads dish data in two stages. The task body reads dishes and categories from
        /// AutoOrderConfig, then filters and prices them off the UI thread. The continuation either
        /// reports an error, or moves to the UI thread to build the category buttons, refresh the
        /// sale list and clear isLoad.
        /// </summary>
        public void LoadDishClass()
        {
            Task.Factory.StartNew(() =>
            {
                //初始数据
                _AllDishSeries = AutoOrderConfig.Current.AllDishSeries;
                AllDishes = AutoOrderConfig.Current.AllDishes;
                // With DishPosition 2, dishes are limited to the comma-separated dish numbers in
                // BusinessType.DishPoint; an unset or empty setting leaves all dishes. Example:
                // "A01,A02" keeps dishes whose trimmed ChDishno is A01 or A02.
                if (_autoSetting.DishPosition == 2)
                {
                    string dishProperty = ClientConfig.Current.GetSetting("BusinessType.DishPoint");
                    string[] settingDish = new string[] { };
                    if (string.IsNullOrEmpty(dishProperty) == false)
                    {
                        settingDish = dishProperty.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    if (settingDish.Length > 0)
                    {
                        AllDishes = AllDishes.Where(s => settingDish.Contains(s.ChDishno.Trim())).ToList();
                    }

                }
                // A dish with specs takes the first spec's NumPrice1 as its price, or 0 when that
                // is null; dishes without specs keep their own price.
                for (int i = 0; i < AllDishes.Count; ++i)
                {
                    if (AllDishes[i].DishSpecs.Count > 0)
                    {
                        AllDishes[i].NumPrice1 = AllDishes[i].DishSpecs[0].NumPrice1 == null
                            ? 0 : AllDishes[i].DishSpecs[0].NumPrice1.Value;
                    }
                }
                // Keeps only categories that at least one remaining dish belongs to, matching the
                // trimmed category number against the dish's ChSeriesno or its ChTypeno, so empty
                // categories get no button.
                _AllDishSeries = _AllDishSeries.Where(s => AllDishes.Count(d => d.ChSeriesno.Trim().Equals(s.ChSeriesno.Trim())
                    || d.ChTypeno.Trim().Equals(s.ChSeriesno.Trim())) > 0).ToList();
                if (_autoSetting.IsShowHot == true)
                {
                    // The hot-sellers entry uses number 9999 and goes first; every DishPosition
                    // branch in LoadDishSeries lets 9999 through.
                    _AllDishSeries.Insert(0, new DishSeriesModel { ChSeriesno = "9999", VchSeriesname = "热销榜" });
                }
                System.Threading.Thread.Sleep(300);
            }).ContinueWith(t =>
            {
                // The continuation runs whether or not the task failed; a failure is logged in
                // full, and only its message is shown.
                if (t.Exception != null)
                {
                    Logger.AutoOrderLog(t.Exception.ToString());
                    MessageBoxEX.Show("加载菜品数据异常：" + t.Exception.Message);
                }
                else
                {
                    // Building buttons touches WinForms controls owned by the UI thread, so this
                    // work runs inside MarshalInvoke.
                    this.MarshalInvoke(() =>
                    {
                        LoadDishSeries();
                        RefreshSaleList();
                        isLoad = false;
                    });
                }
            });
        }

        /// <summary>
        /// Filters _AllDishSeries by DishPosition, pages the result and fills tlpDishClass. The
        /// filtered list replaces the field, so categories dropped here stay dropped until
        /// LoadDishClass loads the list again.
        /// </summary>
        internal void LoadDishSeries()
        {
            // _autoSetting is read from the local settings on first use.
            if (_autoSetting == null)
            {
                _autoSetting = ClientConfig.Current.GetLocalSetting(new AutoSetting().LocalSettingName) as AutoSetting;
            }
            #region 菜品分类过滤
            // DishPosition 0 shows top-level categories, those without a ParentNo, limited to the
            // numbers in BusinessType.DishSeriesPoint when that lists any. In the filter, && binds
            // tighter than ||, so 9999 passes either way.
            if (_autoSetting.DishPosition == 0)
            {
                // With no categories the method returns before paging, so tlpDishClass keeps
                // whatever buttons it already showed.
                if (_AllDishSeries.Count <= 0) return;

                string seriesProperty = ClientConfig.Current.GetSetting("BusinessType.DishSeriesPoint");
                string[] settingSeries = new string[] { };
                if (string.IsNullOrEmpty(seriesProperty) == false)
                {
                    settingSeries = seriesProperty.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                }
                if (settingSeries.Length > 0)
                {
                    _AllDishSeries = _AllDishSeries.Where(s => (s.ParentNo == null || string.IsNullOrEmpty(s.ParentNo)) && settingSeries.Contains(s.ChSeriesno.Trim())
                        || s.ChSeriesno.Trim().Equals("9999")).ToList();
                }
                else
                {
                    _AllDishSeries = _AllDishSeries.Where(s => (s.ParentNo == null || string.IsNullOrEmpty(s.ParentNo)) || s.ChSeriesno.Trim().Equals("9999")).ToList();
                }
            }
            else if (_autoSetting.DishPosition == 1)
            {
                // DishPosition 1 shows categories with a non-empty ParentNo, optionally limited by
                // BusinessType.DishTypePoint, plus "9999".
                string typeProperty = ClientConfig.Current.GetSetting("BusinessType.DishTypePoint");
                string[] settingType = new string[] { };
                if (string.IsNullOrEmpty(typeProperty) == false)
                {
                    settingType = typeProperty.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                }
                if (settingType.Length > 0)
                {
                    _AllDishSeries = _AllDishSeries.Where(s => (s.ParentNo != null && !string.IsNullOrEmpty(s.ParentNo)) && settingType.Contains(s.ChSeriesno.Trim())
                        || s.ChSeriesno.Equals("9999")).ToList();
                }
                else
                {
                    _AllDishSeries = _AllDishSeries.Where(s => (s.ParentNo != null && !string.IsNullOrEmpty(s.ParentNo)) || s.ChSeriesno.Equals("9999")).ToList();
                }

            }
            else
            {
                // Any other DishPosition, including 2, shows top-level categories plus 9999, with
                // the same early return on an empty list.
                if (_AllDishSeries.Count <= 0) return;

                _AllDishSeries = _AllDishSeries.Where(s => (s.ParentNo == null || string.IsNullOrEmpty(s.ParentNo)) || s.ChSeriesno.Equals("9999")).ToList();
            }

            #endregion
            IList<DishSeriesModel> series = _AllDishSeries;
            int count = _AllDishSeries.Count;


            // Up to 12 categories fit on one page. Past 12, a page holds 11, so the last slot can
            // be the page button. Example: 23 categories give 23/11 = 2 remainder 1, so 3 pages of
            // 11, 11 and 1. Exactly 12 give one page of 12.
            _ClassPageSize = 12;
            if (count > _ClassPageSize)
            {
                _ClassPageSize = _ClassPageSize - 1;
                _ClassPageCount = count % _ClassPageSize == 0 ?
                    count / _ClassPageSize : count / _ClassPageSize + 1;
            }
            else
            {
                _ClassPageCount = 1;
            }
            // The list may have shrunk since the index was set; an out-of-range index restarts at
            // the first page.
            if (_ClassPageIndex >= _ClassPageCount)
            {
                _ClassPageIndex = 0;
            }

            series = series.Skip(this._ClassPageIndex * _ClassPageSize).Take(_ClassPageSize).ToList();

            CreateDishSeriesButton(series, _ClassPageIndex, _ClassPageCount);

            // Simulates a click on the first control in tlpDishClass's collection, so a category
            // is selected and its dishes loaded. btnClass_Click ignores it if that control is not
            // a Button.
            if (series.Count > 0)
            {
                btnClass_Click(tlpDishClass.Controls[0], null);
            }
        }

        /// <summary>
        /// Fills tlpDishClass with the same slot rules as CreateDishButton, but restyles the
        /// existing buttons instead of swapping controls. With more than one page, the last slot
        /// becomes the page button, tagged btnBigNext. Other visible slots show the category name
        /// and are tagged btn_ plus its number, which btnClass_Click reads back.
        /// </summary>
        private void CreateDishSeriesButton(IList<DishSeriesModel> series, int rowIndex, int pageCount)
        {
            var buttons = tlpDishClass.Controls.OfType<Control>().OrderBy(x => x.TabIndex).ToList();

            for (int index = 0; index < buttons.Count; index++)
            {
                if ((index >= series.Count) && (index != buttons.Count - 1))
                {
                    buttons[index].Visible = false;
                }
                else
                {
                    if ((index == buttons.Count - 1) && ((pageCount == 1) && (index >= series.Count)))
                    {
                        buttons[index].Visible = false;
                    }
                    else
                    {
                        // For a slot that is not a Button, the code restyles the btnClass12 field
                        // instead, while still making the slot itself visible.
                        Button btn = buttons[index] as Button;
                        if (btn == null)
                        {
                            btn = btnClass12;
                        }
                        buttons[index].Visible = true;
                        if ((index == (buttons.Count - 1)) && (pageCount > 1))
                        {
                            btn.Text = "";
                            btn.Image = Resources.下翻;
                            btn.Tag = "btnBigNext" + "";
                            btn.Dock = DockStyle.Fill;
                            // Hover and leave handlers are taken off, so the page button does not
                            // get the category highlight colors.
                            btn.Click -= btnClass_Click;
                            btn.Click += btnClass_Click;
                            btn.MouseHover -= btnClass_MouseHover;
                            btn.MouseLeave -= btnClass_MouseLeave;

                        }
                        else
                        {
                            btn.Text = series.ElementAt(index).VchSeriesname + "\r\n";
                            // The Tag uses the untrimmed ChSeriesno, which becomes the LoadDish
                            // argument once "btn_" is stripped.
                            btn.Tag = "btn_" + series.ElementAt(index).ChSeriesno;
                            btn.Dock = DockStyle.Fill;
                            btn.Click -= btnClass_Click;
                            btn.Click += btnClass_Click;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles both category buttons and the category page button. Any Button is stored as
        /// _CurrentClass first, so after a page click _CurrentClass is the page button until a
        /// category is chosen.
        /// </summary>
        private void btnClass_Click(object sender, EventArgs e)
        {
            var btn = sender as Button;
            if (btn == null)
            {
                return;
            }

            this._CurrentClass = btn;


            // A category button turns orange and every other tagged category button turns black.
            // Tags are compared as objects, so only the clicked button's own Tag matches. The page
            // button keeps its colors.
            if ((btn.Tag != null) && (btn.Tag.ToString() != "btnBigNext"))
            {
                btn.ForeColor = Color.FromArgb(247, 147, 80);
                btn.Refresh();
                tlpDishClass.Controls.OfType<Button>().ToList().ForEach(x =>
                {
                    if (x.Tag != null)
                    {
                        if (btn.Tag != x.Tag && x.Tag.ToString() != "btnBigNext")
                        {
                            x.ForeColor = Color.Black;
                            x.Refresh();
                        }
                    }
                });

                LoadDish(btn.Tag.ToString().Replace("btn_", ""));
            }
            else
            {
                // A page button click, or a click on a button with no Tag, advances the category
                // page and wraps from the last to the first. LoadDishSeries then selects the first
                // category of the new page.
                if (_ClassPageIndex == _ClassPageCount - 1)
                {
                    _ClassPageIndex = 0;
                }
                else
                {
                    _ClassPageIndex++;
                }
                LoadDishSeries();
            }
        }

        /// <summary>
        /// Highlights the category under the pointer with the same orange used for the selected
        /// category.
        /// </summary>
        private void btnClass_MouseHover(object sender, EventArgs e)
        {
            var btn = sender as Button;
            if (btn == null)
                return;

            btn.ForeColor = Color.FromArgb(247, 147, 80);
            btn.Refresh();

        }

        /// <summary>
        /// Restores black on leave unless the button's Tag is the selected button's Tag object, so
        /// the selected category keeps its highlight. With nothing selected, every button goes back
        /// to black.
        /// </summary>
        private void btnClass_MouseLeave(object sender, EventArgs e)
        {
            var currentBtn = sender as Button;
            if (currentBtn == null)
                return;
            if (_CurrentClass == null)
            {
                currentBtn.ForeColor = Color.Black;
                currentBtn.Refresh();
            }
            else if (_CurrentClass.Tag != currentBtn.Tag)
            {
                currentBtn.ForeColor = Color.Black;
                currentBtn.Refresh();
            }
        }

        private void btnClass_Paint(object sender, PaintEventArgs e)
        {
            // Uses the client rectangle of the button, so the line stays at its bottom edge.
            DrawSpilt(((Control)sender).ClientRectangle, e.Graphics, 20);
        }
        /// <summary>
        /// 画分割线
        /// </summary>
        /// <param name="rectangle">控件矩形区域</param>
        /// <param name="g">设置绘图截面</param>
        /// <param name="_radius">长度</param>
        private void DrawSpilt(Rectangle rectangle, System.Drawing.Graphics g, int _radius)
        {
            // The rectangle is shrunk by 2 in width and 1 in height before the path is built; the
            // path and the yellow pen are both disposed when drawing ends. Example: a 100 by 40
            // client area at 0,0 gives a line from (5,37) to (78,37).
            using (GraphicsPath path = DrowSplitLineRect(rectangle.X, rectangle.Y, rectangle.Width - 2, rectangle.Height - 1, _radius))
            {
                using (Pen penB = new Pen(Color.Yellow))
                {
                    g.DrawPath(penB, path);
                }
            }
        }

        /// <summary>
        /// 下边框
        /// </summary>
        /// <param name="x">横坐标</param>
        /// <param name="y">纵坐标</param>
        /// <param name="width">控件宽度</param>
        /// <param name="height">控件高度</param>
        /// <param name="radius">长度</param>
        /// <returns>画笔路径</returns>
        public static GraphicsPath DrowSplitLineRect(int x, int y, int width, int height, int radius)
        {
            // Builds one horizontal segment two pixels above the bottom of the given box. It
            // starts 5 pixels in from the left and ends 20 pixels short of the right edge.
            GraphicsPath gp = new GraphicsPath();
            gp.AddLine(x + 5, y + height - 2, x + width - 20, y + height - 2);
            gp.CloseAllFigures();
            return gp;
        }
    }
}
