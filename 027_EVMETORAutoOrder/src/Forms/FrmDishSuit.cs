/*
 * Shows a borderless dialog where the user picks one set meal for the dish being ordered and then
 * picks items inside that set meal's groups. The constructor fetches every set meal through a
 * service proxy and keeps only those whose DishNo equals the dish's ChDishno. OnLoad sizes the
 * layout from the main table's height and calls LoadDishSuit, which pages set-meal buttons into
 * flpSuit and clicks the first one. That click rebuilds the item grid through LoadSuitDetail and
 * LoadGroup. Confirm turns the selected item buttons into DishSuitSetModel entries, hands them to
 * the UCOrderDish and closes. Button names carry the keys ("btn"+DishNo and
 * "btn_{DishNo}_{ItemIndex}_{FlowId}"), and creation and lookup both depend on that format.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Win;
using EVMETOR.Win.Controls;
using EVMETOR.Client.Common;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.AutoOrder.UCControl;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.AutoOrder.Forms
{
    /// <summary>
    /// 选择套餐明细对话框
    /// </summary>
    public partial class FrmDishSuit : FrmBase
    {
        /// <summary>
        /// Set meals for the current dish only, filled once in the constructor; every DishNo lookup
        /// searches this list.
        /// </summary>
        IList<DishSuitModel> _allSuits;
        IDishSuitService _dishSuitService;
        UCOrderDish _ucDish;
        OrderDishModel _currentDish;

        /// <summary>
        /// Paging state for flpSuit: total pages, buttons per page, and the page shown, which wraps
        /// back to 0 after the last page.
        /// </summary>
        int _suitPageCount = 1;
        int _suitPageSize = 0;
        int _suitPageIndex = 0;

        /// <summary>
        /// Fixed at 94 in the constructor and used only to size the blank placeholder controls in
        /// LoadGroup.
        /// </summary>
        public int ButtonWidth { get; private set; }
        public FrmDishSuit(UCOrderDish uc, OrderDishModel orderdish)
        {
            this._currentDish = orderdish;
            this._ucDish = uc;
            this.ButtonWidth = 94;
            InitializeComponent();
            this._dishSuitService = ServiceProxy.Create<IDishSuitService>();

            // All set meals are fetched and then filtered on the client by exact string equality;
            // if none match, LoadDishSuit clears both panels and shows nothing.
            this._allSuits = _dishSuitService.GetAllDishSuits().ToList().FindAll(x => x.DishNo == this._currentDish.ChDishno);

            // AutoScroll stays on while both scrollbars are hidden, so the grid scrolls only
            // through ScrollDishSuitContainer and GoTop.
            this.tlpSuitItem.AutoScroll = true;
            this.tlpSuitItem.VerticalScroll.Visible = false;
            this.tlpSuitItem.HorizontalScroll.Visible = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Draws a grey separator line along the top edge of the bottom panel whenever it
            // repaints.
            pnlBottom.Paint += new PaintEventHandler((s, arg) =>
            {
                using (var pen = new Pen(Color.FromArgb(160, 160, 160)))
                {
                    arg.Graphics.DrawLine(pen, new Point(pnlBottom.Location.X, 0), new Point(pnlBottom.Location.X + pnlBottom.Width - 3, 0));
                }
            });

            // Width / 7 - 4 is the cell width used throughout the form; for the designed width of
            // 666 it is 666 / 7 = 95, minus 4 = 91.
            var margin = this.Width / 7 - 4;
            tlpSuitItem.SetAutoScrollMargin(margin, margin);
            tlpSuitItem.AutoScrollMargin = new Size(margin, margin);
            tlpSuitItem.AutoScrollMinSize = new Size(margin, margin);
            // The designer's percent rows are replaced with absolute heights: top 2/9, bottom 1/9,
            // middle takes the rest. With a height of 558 the integer division gives 558 / 9 = 62,
            // so the rows are 124, 62 and 558 - 124 - 62 = 372. Row 2 is set before row 1 because
            // the middle height reads RowStyles[2].
            this.tlpMain.RowStyles[0] = new RowStyle() { Height = (tlpMain.Height / 9 * 2), SizeType = SizeType.Absolute };
            this.tlpMain.RowStyles[2] = new RowStyle() { Height = (tlpMain.Height / 9), SizeType = SizeType.Absolute };
            this.tlpMain.RowStyles[1] = new RowStyle()
            {
                Height = tlpMain.Height - tlpMain.Height / 9 * 2 - this.tlpMain.RowStyles[2].Height,
                SizeType = SizeType.Absolute
            };
            // Runs after base.OnLoad and the row resizing, because the button sizes and page size
            // come from the form's and tables' current dimensions.
            LoadDishSuit();

            // Runs last, after LoadDishSuit has filled the item grid.
            tlpSuitItem.SetScrollBar(tlpSuitItem.Handle, 3, 0);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);

        }

        private void LoadDishSuit()
        {
            // Buttons per page are the cells that fit across flpSuit, times two rows. With
            // flpSuit.Width 666 and a cell width of 91 this is 666 / 91 = 7, so 14.
            this._suitPageSize = (this.flpSuit.Width / (this.Width / 7 - 4)) * 2;

            var isNeedPageOption = false;

            if (this._allSuits != null && this._allSuits.Count > 0)
            {
                // 需分页
                if (this._allSuits.Count > this._suitPageSize)
                {
                    // One slot is given up for the ">" button. With 14 slots and 30 set meals the
                    // page size becomes 13, and 30 % 13 = 4, so the count is 30 / 13 + 1 = 3
                    // pages.
                    this._suitPageSize -= 1;
                    isNeedPageOption = true;
                    this._suitPageCount = this._allSuits.Count % this._suitPageSize == 0 ? this._allSuits.Count / this._suitPageSize : this._allSuits.Count / this._suitPageSize + 1;
                }
                else
                {
                    this._suitPageCount = 1;
                }

                // After ">" on the last page the index runs past the count and resets here, so ">"
                // cycles back to the first page.
                if (this._suitPageIndex >= this._suitPageCount)
                {
                    this._suitPageIndex = 0;
                }

                // Takes the current page's slice. For example, page index 2 with a size of 13
                // skips 26 and takes the remaining 4.
                var currentSuits = this._allSuits.Skip(this._suitPageIndex * this._suitPageSize).Take(this._suitPageSize).ToList();

                var gformat = Singleton<GFormat>.Instance;

                this.flpSuit.Controls.Clear();
                var width = this.Width / 7 - 4;
                foreach (var s in currentSuits)
                {
                    // The name is "btn" + DishNo. btnSuit_Click and Confirm get the DishNo back by
                    // removing "btn" from it.
                    var btn = new ButtonForPos()
                    {
                        Name = "btn" + s.DishNo,
                        MyText = s.DishName + "\r\n",
                        MyUpText = s.Price.ToString(gformat.AmountFormat),
                        Size = new Size(width, this.tlpMain.Height / 9 - 4),
                        BackColor = Color.Transparent,
                        BaseColor = Color.FromArgb(255, 203, 73),
                        BeginColor = Color.FromArgb(255, 203, 73),
                        DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.GradientColor,
                        MyUpTextPos = true,
                        IsDrawBorder = false,
                        MyForeColor = Color.Black,
                        RoundStyle = EVMETOR.Win.Controls.RoundStyle.All,
                        Margin = new Padding(2)
                    };
                    btn.Click += new EventHandler(btnSuit_Click);
                    this.flpSuit.Controls.Add(btn);
                }

                // The ">" button is added last and uses btnSuit_Click, which tells it apart from
                // the set-meal buttons by its name.
                if (isNeedPageOption)
                {
                    var btn = new ButtonForPos()
                    {
                        Name = "btnNext",
                        MyText = ">",
                        Size = new Size(width, this.tlpMain.Height / 9 - 4),
                        BackColor = Color.Transparent,
                        BaseColor = Color.FromArgb(255, 203, 73),
                        BeginColor = Color.FromArgb(255, 203, 73),
                        DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.GradientColor,
                        IsDrawBorder = false,
                        MyFont = new Font("宋体", 20, FontStyle.Bold),
                        MyForeColor = Color.Black,
                        RoundStyle = RoundStyle.All,
                        Margin = new Padding(2)
                    };
                    btn.Click += new EventHandler(btnSuit_Click);
                    this.flpSuit.Controls.Add(btn);
                }

                // Every page load selects the first set meal on the page, so the item grid always
                // matches a selected set meal.
                var firstBtn = this.flpSuit.Controls[0] as ButtonForPos;
                if (firstBtn != null)
                {
                    this.btnSuit_Click(firstBtn, EventArgs.Empty);
                }
            }
            else
            {
                // With no set meals for this dish, both panels stay empty and Confirm finds no
                // selected set meal.
                this.flpSuit.Controls.Clear();
                this.tlpSuitItem.Controls.Clear();
            }
        }

        void btnSuit_Click(object sender, EventArgs e)
        {
            var btn = sender as ButtonForPos;

            if (btn == null)
            {
                return;
            }

            // ">" moves to the next page; LoadDishSuit then auto-clicks that page's first set
            // meal.
            if (btn.Name.Equals("btnNext"))
            {
                _suitPageIndex++;
                LoadDishSuit();
                return;
            }

            var number = btn.Name.Replace("btn", string.Empty);

            // Expects one set meal per DishNo, because SingleOrDefault throws when more than one
            // matches.
            var suit = this._allSuits.Where(s => s.DishNo.Equals(number)).SingleOrDefault();

            if (suit == null)
            {
                return;
            }

            // Only the clicked button stays Selected, and the ">" button is cleared too; Confirm
            // depends on exactly one selected button in flpSuit.
            this.flpSuit.Controls.OfType<ButtonForPos>().ToList().ForEach(button =>
            {
                button.Selected = button == btn;
                button.Invalidate(true);

            });

            // Scrolls back to the top before the grid is rebuilt for the new set meal.
            tlpSuitItem.GoTop();
            LoadSuitDetail(suit);
        }

        /// <summary>
        /// Groups the items by ItemIndex in ascending order. Within each group, default items come
        /// first, then items by FlowId. It then sizes the grid so each group's rows start with one
        /// label column.
        /// </summary>
        private void LoadSuitDetail(DishSuitModel suit)
        {

            //组
            var groupitem = suit.Items.GroupBy(i => i.ItemIndex)
                .Select(g => new { ItemIndex = g.Key, Items = g.OrderByDescending(i => i.IsDefault).ThenBy(i => i.FlowId).ToList() })
                .OrderBy(a => a.ItemIndex)
                .ToList();

            //每行按钮的个数
            var columns = tlpSuitItem.Width / (this.Width / 7 - 4);
            // With tlpSuitItem.Width 666 and a cell width of 91 there are 7 columns, each fixed at
            // Width / 7 = 95 px. Column 0 holds group labels, leaving 6 item slots per row.
            tlpSuitItem.ColumnCount = columns;
            tlpSuitItem.ColumnStyles.Clear();
            var width = this.Width / 7;
            for (int i = 0; i < tlpSuitItem.ColumnCount; i++)
            {
                tlpSuitItem.ColumnStyles.Add(new ColumnStyle() { SizeType = SizeType.Absolute, Width = width });
            }

            // Total rows is the sum over groups of ceil(items / (columns - 1)). With 6 slots per
            // row, a group of 8 needs 8 / 6 + 1 = 2 rows and a group of 3 needs 1 row, 3 in total.
            var ss = 0;
            foreach (var gggggitem in groupitem)
            {
                //得到每个组所能容纳的行数
                ss += (gggggitem.Items.Count % (columns - 1) == 0) ? gggggitem.Items.Count / (columns - 1) : gggggitem.Items.Count / (columns - 1) + 1;


            }
            tlpSuitItem.RowCount = ss;
            tlpSuitItem.RowStyles.Clear();
            for (int j = 0; j < ss; j++)
            {

                // Each row is fixed at one ninth of tlpMain's height, 62 px for 558.
                tlpSuitItem.RowStyles.Add(new RowStyle() { SizeType = SizeType.Absolute, Height = tlpMain.Height / 9 });

            }

            // Controls are added without cell positions, so their placement follows add order;
            // LoadGroup must fill whole rows to keep the groups aligned.
            tlpSuitItem.Controls.Clear();
            foreach (var item in groupitem)
            {

                LoadGroup(suit, item.Items, item.ItemIndex, columns);
            }

        }

        /// <summary>
        /// Adds one group row by row. Each row gets a first cell (the group label in row 0, a blank
        /// placeholder after that) and then columnCount - 1 cells holding either an item button or
        /// a blank filler.
        /// </summary>
        private void LoadGroup(DishSuitModel suit, List<DishSuitItemModel> items, int suitIndex, int columnCount)
        {
            var gformat = Singleton<GFormat>.Instance;
            var btncount = columnCount - 1;
            var rowCount = (items.Count % btncount == 0) ? items.Count / btncount : items.Count / btncount + 1;
            var width = this.Width / 7 - 4;
            for (int i = 0; i < rowCount; i++)
            {
                for (int j = 0; j < btncount; j++)
                {
                    // The label appears once per group and shows the ItemName of the first item
                    // after the default-first sort.
                    if (i == 0 && j == 0)
                    {
                        var btnSuitName = new ButtonForPos()
                        {
                            Name = "btnSuitGroup" + suitIndex.ToString(),
                            MyText = items[0].ItemName,
                            Size = new Size(width, this.tlpMain.Height / 9),
                            BackColor = Color.Transparent,
                            DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.GradientColor,
                            IsDrawBorder = false,
                            BaseColor = Color.FromArgb(251, 215, 129),
                            BeginColor = Color.FromArgb(251, 215, 129),
                            MyForeColor = Color.Black,
                            RoundStyle = RoundStyle.All,
                            Margin = new Padding(2)
                        };
                        this.tlpSuitItem.Controls.Add(btnSuitName);
                    }

                    // This equals i * btncount + j. With 6 slots, i = 1 and j = 0 give 6, and 6 %
                    // 6 == 0 adds the blank first-column cell before item 6.
                    var itemindex = i == 0 ? j : i * btncount + j;
                    //第一列是套餐组按钮
                    if (itemindex % (columnCount - 1) == 0 && itemindex > 0)
                    {


                        // Fills the label column on continuation rows so the group's items stay in
                        // the item columns.
                        var ctlHolder = new Control()
                        {
                            Size = new Size(ButtonWidth, ButtonWidth),
                        };
                        this.tlpSuitItem.Controls.Add(ctlHolder);
                    }

                    // Items beyond the group's count become fillers. For example, 8 items with 6
                    // slots put items 6 and 7 in row 2, followed by 4 fillers, so the next group
                    // starts at column 0.
                    if (itemindex < items.Count)
                    {
                        var item = items[itemindex];
                        // The name encodes DishNo, group index and FlowId; btnItem_Click parses it
                        // and Confirm rebuilds it. Default items start out selected.
                        var btn = new ButtonForPos()
                        {
                            Name = "btn_" + suit.DishNo + "_" + suitIndex.ToString() + "_" + item.FlowId.ToString(),
                            Selected = item.IsDefault.IsTrue(),
                            MyText = item.DishName + (string.IsNullOrEmpty(item.Spec) ? "" : "(" + item.Spec + ")") + "\r\n",
                            BaseColor = Color.FromArgb(251, 215, 129),
                            BeginColor = Color.FromArgb(251, 215, 129),
                            MyUpText = item.Price.ToString(gformat.AmountFormat),
                            Size = new Size(width, this.tlpMain.Height / 9),
                            BackColor = Color.Transparent,
                            DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.GradientColor,
                            MyUpTextPos = true,
                            IsDrawBorder = false,
                            MyForeColor = Color.Black,
                            RoundStyle = RoundStyle.All,
                            Margin = new Padding(2)
                        };
                        btn.Click += new EventHandler(btnItem_Click);
                        this.tlpSuitItem.Controls.Add(btn);
                    }
                    else
                    {
                        var ctlHolder = new Control()
                        {
                            Size = new Size(this.ButtonWidth, tlpMain.Height / 9),
                        };
                        this.tlpSuitItem.Controls.Add(ctlHolder);
                    }
                }

            }
        }

        /// <summary>
        /// Works out the group of the clicked item from its name, then selects that button and
        /// clears every other button in the same group. Clicking an already selected item leaves it
        /// selected.
        /// </summary>
        void btnItem_Click(object sender, EventArgs e)
        {
            var btn = sender as ButtonForPos;

            if (btn == null)
            {
                return;
            }

            // After "btn_" is stripped, part 0 is the set meal's DishNo and part 1 is the group's
            // ItemIndex; the FlowId part is not needed here.
            var groups = btn.Name.Replace("btn_", string.Empty).Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);

            var suitNo = groups[0];
            var itemIndex = Convert.ToInt32(groups[1]);

            var suit = _allSuits.Where(s => s.DishNo.Equals(suitNo)).SingleOrDefault();

            var btns = suit.Items.Where(i => i.ItemIndex == itemIndex).ToList();
            foreach (var item in btns)
            {
                // Rebuilds each sibling's name in the same format LoadGroup used, in order to find
                // its button in the grid.
                var btnName = "btn_" + suit.DishNo + "_" + itemIndex.ToString() + "_" + item.FlowId.ToString();
                var button = this.tlpSuitItem.Controls.OfType<Control>().Where(c => c.Name.Equals(btnName)).SingleOrDefault() as ButtonForPos;
                if (button != null)
                {
                    button.Selected = button == btn;
                    button.Invalidate(true);
                }
            }
        }

        /// <summary>
        /// Shared Click handler that dispatches on the button's Name.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            var btn = sender as ButtonForPos;

            if (btn == null)
            {
                return;
            }

            switch (btn.Name)
            {
                case "btnConfirm":
                    this.Confirm();
                    break;

                case "btnCancel":
                    this.Close();
                    break;

                // The two scroll cases move the item grid by one row height.
                case "btnNextPage":
                    // 向下滚动
                    this.ScrollDishSuitContainer(true);
                    break;

                case "btnPreviousPage":
                    // 向上滚动
                    this.ScrollDishSuitContainer(false);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Collects the chosen set meal and its selected items and hands them on. Without a
        /// selected set meal it returns and leaves the dialog open.
        /// </summary>
        private void Confirm()
        {
            var btnSuit = this.flpSuit.Controls.OfType<ButtonForPos>().Where(b => b.Selected).SingleOrDefault();

            if (btnSuit == null)
            {
                return;
            }

            var suit = this._allSuits.Where(s => s.DishNo.Equals(btnSuit.Name.Replace("btn", string.Empty))).SingleOrDefault();

            if (suit == null)
            {
                return;
            }

            // Names of all selected item buttons, across every group of the shown set meal.
            var buttons = this.tlpSuitItem.Controls.OfType<ButtonForPos>().Where(b => b.Selected).ToList().Select(b => b.Name);

            // Keeps only the set meal's items whose rebuilt name is among the selected buttons,
            // and maps each one to a DishSuitSetModel. The format string must produce the same
            // text as LoadGroup's name concatenation.
            var sets = suit.Items.Where(i =>
                {
                    var btnName = string.Format("btn_{0}_{1}_{2}", suit.DishNo, i.ItemIndex, i.FlowId);
                    return buttons.Contains(btnName);
                }).Select(i => new DishSuitSetModel()
            {
                Default = i.IsDefault,
                Dishno = i.DishNo,
                FlowID = i.FlowId,
                Num = i.Num,
                PriceAdd = i.PriceAdd,
                Spec = i.Spec,
                NumChange = i.NumChange,
                Suititem = i.ItemIndex,
                Suitno = suit.DishNo,
                SpecChange = i.SpecChange,
                DishnoChange = i.DishChange
            }).ToList();

            // Passes the set meal's DishNo, an empty string and the chosen items to the ordering
            // control before closing.
            this._ucDish.OrderDishItem(suit.DishNo, "", sets);

            this.Close();
        }

        /// <summary>
        /// Scrolls by one row height, tlpMain.Height / 9, which matches the row heights set in
        /// LoadSuitDetail.
        /// </summary>
        private void ScrollDishSuitContainer(bool next)
        {
            if (next)
            {
                tlpSuitItem.ScrollDown(this.tlpMain.Height / 9);
            }
            else
            {
                tlpSuitItem.ScrollUp(this.tlpMain.Height / 9);
            }
        }
    }
}
