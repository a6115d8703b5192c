/*
 * Lets the user pick cooking methods and add-ons for one order line on paged touch-button grids,
 * then writes the chosen list back to that line. LoadPractices copies the line's existing memos
 * into SelectedMemos, loads the dish's memo catalogue and type list from IDishMemoService, and
 * sizes three grids: the type menu, the option grid and the selected grid. It then builds the type
 * menu, whose first button is clicked automatically so that LoadPracticeItems and
 * CreatePracticeButtons fill the option grid. Button names carry the memo kind and number, and the
 * click, double-click, delete and quantity handlers parse these names to find the matching memo
 * again. Confirm runs a stock check on JSON copies of the current order and only then assigns
 * SelectedMemos to the line and sets DialogResult.Yes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Win;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Win.Controls;
using System.Drawing;
using EVMETOR.Core;

using Newtonsoft.Json;
using EVMETOR.Client.Common.Business;
using EVMETOR.Client.Common;

namespace EVMETOR.AutoOrder.Forms
{
    /// <summary>
    /// POS菜品做法窗体
    /// </summary>
    public class FrmDishPractice : FrmBase
    {
        /// <summary>
        /// 当前点菜主界面订单菜品列表
        /// </summary>     
        public List<EVMETOR.Middleware.Models.Pos.OrderDishModel> ListCurrentOrderDish { get; set; }//沽清扣减需要

        /// <summary>
        /// Used only in LoadPractices, to fetch the dish's memo catalogue and, through a ref
        /// argument, its memo type list.
        /// </summary>
        private IDishMemoService _dishMemoService;
        /// <summary>
        /// 所有做法
        /// </summary>
        private IList<CpMemoModel> _allMemos;
        /// <summary>
        /// 做法类别
        /// </summary>
        private IList<CpMemoTypeModel> _memoTypes;
        /// <summary>
        /// 做法类别页码
        /// </summary>
        private int _menuPageIndex;
        /// <summary>
        /// 做法类别每页个数
        /// </summary>
        private int _menuPageSize;
        /// <summary>
        /// 做法类别总页数
        /// </summary>
        private int _menuPageCount;
        /// <summary>
        /// 当前选择的点单菜品
        /// </summary>
        private OrderDishModel _orderDish;

        /// <summary>
        /// 判断加料沽清如果当前操作时添加菜品或则套菜，那么确认按钮将联动添加菜品界面的确认按钮
        /// </summary>
        public bool _isAddDish = false;

        /// <summary>
        /// 已选择的做法列表
        /// </summary>
        public IList<OrderDishMemoModel> SelectedMemos { get; private set; }
        /// <summary>
        /// Shared helper that supplies the sold-out warning list in the constructor and runs the
        /// stock check in Confirm.
        /// </summary>
        private EVMETOR.Client.Common.Business.CommonService _commonService = new EVMETOR.Client.Common.Business.CommonService();
        /// <summary>
        /// Warning records are loaded once in the constructor and never refreshed while the form is
        /// open. CreatePracticeButtons matches add-on numbers against them to mark sold-out
        /// buttons.
        /// </summary>
        private List<DishWarnModel> _ListDishMaterialWarn = new List<DishWarnModel>();
        /// <summary>
        /// These two fonts are shared by every dynamically built button: 16pt for option text and
        /// 20pt bold for the paging arrows. Dispose frees them, so no button may outlive the form.
        /// </summary>
        private Font _MyFont = new Font("微软雅黑", 16f);
        private Font _NextFont = new Font("微软雅黑", 20f, FontStyle.Bold);

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="orderDish"></param>
        public FrmDishPractice(OrderDishModel orderDish)
        {
            // Only the designer controls are created here. All grid sizing happens later in
            // LoadPractices, because it reads the real Width and Height of the panels.
            InitializeComponent();

            // Starts as an empty list, then is handed by ref to GetDishPrivateMemo in
            // LoadPractices.
            _memoTypes = new List<CpMemoTypeModel>();
            _dishMemoService = EVMETOR.Middleware.ServiceProxy.Create<IDishMemoService>();
            _orderDish = orderDish;
            // This snapshot decides which add-on buttons get SaleWarnNumber -1, and btnMemo_Click
            // refuses to add any button marked that way.
            _ListDishMaterialWarn = _commonService.GetDishMaterialWarn("");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // LoadPractices runs after base.OnLoad because its column and row sizes are computed
            // from the current sizes of tlpPracticeMenu, tlpPractices and tlpContainer.
            LoadPractices(_orderDish);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 加载做法
        /// </summary>
        /// <param name="orderDish"></param>
        public void LoadPractices(OrderDishModel orderDish)
        {
            // Can be called again for another order line. It rebuilds SelectedMemos and resets
            // menu paging to the first page, but it leaves the option page index as it was.
            _orderDish = orderDish;
            SelectedMemos = new List<OrderDishMemoModel>();
            // Only memos with a non-empty ChNo are carried over. Each one is cloned by a JSON
            // round trip, so edits made in this form do not reach the line's own memo objects
            // until Confirm replaces its list.
            foreach (OrderDishMemoModel memo in _orderDish.Memo)
            {
                if (!string.IsNullOrEmpty(memo.ChNo))
                {
                    OrderDishMemoModel newMemo = JsonConvert.DeserializeObject<OrderDishMemoModel>(JsonConvert.SerializeObject(memo));
                    if (newMemo != null)
                        SelectedMemos.Add(newMemo);
                }
            }


            // The catalogue is sorted by ChNo as strings, and that order is the button order in
            // the option grid. _memoTypes goes in by ref, so this call can also supply the type
            // list used for the menu.
            _allMemos = _dishMemoService.GetDishPrivateMemo(_orderDish.ChDishno.Trim(), ref _memoTypes).OrderBy(p => p.ChNo).ToList();
            #region 类别
            //类别导航
            _menuPageIndex = 0;
            // The menu always has five columns. One cell holds the fixed private-memo button, and
            // on multi-page menus another holds the next arrow.
            _menuPageSize = 5; //每页最多按钮数
            tlpPracticeMenu.ColumnCount = 5;

            //计算要显示页个数
            if (_memoTypes.Count + 1 > _menuPageSize)
            {
                // Counts the fixed button with the types. If the total does not fit in five cells,
                // one cell per page is kept for the arrow, so page size drops to 4. Example: 9
                // types gives 10 cells; 10 % 4 = 2, so 10 / 4 + 1 = 3 pages.
                _menuPageSize -= 1;
                _menuPageCount = (_memoTypes.Count + 1) % _menuPageSize > 0
                                     ? ((_memoTypes.Count + 1) / _menuPageSize) + 1
                                     : (_memoTypes.Count + 1) / _menuPageSize;
            }
            else
            {
                // Up to four types fit on one page beside the fixed button, with no arrow.
                _menuPageCount = 1;
            }


            //计算列数及列宽，行数及行高

            //重新计算类别列数
            tlpPracticeMenu.RowStyles.Clear();
            tlpPracticeMenu.ColumnStyles.Clear();
            // Each button is a fifth of the menu width; for example 0.2 × 1018 = 203.6, which
            // rounds to 204 px. The option grid and selected grid reuse this width, so all three
            // grids have matching columns.
            _buttonWidth = Convert.ToInt32(0.2f * tlpPracticeMenu.Width);
            int rowIndex = tlpContainer.GetRow(pnlPracticeMenu);
            // Container rows get absolute heights in sixths of the container height, using integer
            // division; for example 698 / 6 = 116 px. The menu takes one sixth, the options two
            // and the selected list two.
            tlpContainer.RowStyles[rowIndex] = new RowStyle { Height = tlpContainer.Height / 6, SizeType = SizeType.Absolute };
            for (int i = 0; i < tlpPracticeMenu.ColumnCount; i++)
            {
                ColumnStyle cs = new ColumnStyle { Width = _buttonWidth, SizeType = SizeType.Absolute };
                tlpPracticeMenu.ColumnStyles.Add(cs);
            }

            //调整工作区行数及行高
            tlpPractices.RowCount = 2;
            rowIndex = tlpContainer.GetRow(pnlPractices);
            // The option area is two rows of one sixth each, so its panel row is twice the menu
            // row.
            tlpContainer.RowStyles[rowIndex] = new RowStyle { Height = (tlpContainer.Height / 6) * tlpPractices.RowCount, SizeType = SizeType.Absolute };

            //重新计算做法列数
            tlpPractices.RowStyles.Clear();
            for (int i = 0; i < tlpPractices.RowCount; i++)
            {
                // Every option row matches the menu row height, so option buttons are the same
                // size as menu buttons.
                RowStyle rs = new RowStyle { SizeType = SizeType.Absolute, Height = tlpContainer.Height / 6 };
                tlpPractices.RowStyles.Add(rs);
            }
            //按工作区宽度及按钮宽度计算出列数
            tlpPractices.ColumnCount = Convert.ToInt32(Math.Round(1f * tlpPractices.Width / _buttonWidth));
            tlpPractices.ColumnStyles.Clear();
            for (int i = 0; i < tlpPractices.ColumnCount; i++)
            {
                ColumnStyle cs = new ColumnStyle { SizeType = SizeType.Absolute, Width = _buttonWidth };
                tlpPractices.ColumnStyles.Add(cs);
            }

            //调整已选做法行数及行高
            rowIndex = tlpContainer.GetRow(tlpSelectedPractice);
            tlpSelectedPractice.RowCount = 2;
            // The selected grid also gets two rows of one sixth each, with the same column count
            // as the option grid.
            tlpContainer.RowStyles[rowIndex] = new RowStyle { Height = (tlpContainer.Height / 6) * 2, SizeType = SizeType.Absolute };
            //根据已选择做法工作区列数与做法工作区相同
            tlpSelectedPractice.ColumnCount = tlpPractices.ColumnCount;
            tlpSelectedPractice.ColumnStyles.Clear();
            for (int i = 0; i < tlpSelectedPractice.ColumnCount; i++)
            {
                ColumnStyle cs = new ColumnStyle { SizeType = SizeType.Absolute, Width = _buttonWidth };
                tlpSelectedPractice.ColumnStyles.Add(cs);
            }
            #endregion
            // The menu is built after the option grid's rows and columns are set.
            // CreateTypeMenuButtons auto-clicks its first button, which immediately fills the
            // option grid.
            CreateTypeMenuButtons();
            // Nothing has been clicked yet. The empty number means a memo is highlighted only if
            // its trimmed ChNo is empty and its material flag is "N".
            CreateSelectedMemoButtons("", "N");
        }

        /// <summary>
        /// 创建主题类别固定按钮
        /// </summary>
        /// <returns></returns>
        private ButtonForPos CreateFixedTypeMenuButtons()
        {
            // The name "btnPrivate" becomes type "Private" in btnMenu_Click. LoadPracticeItems
            // lowercases it and lists the memos flagged IsPrivate.
            var button = new ButtonForPos
                             {
                                 Name = "btnPrivate",
                                 MyText = "私有做法加料",
                                 Dock = DockStyle.Fill,
                                 Margin = new Padding(3),
                                 MyForeColor = Color.Black,
                                 RoundStyle = RoundStyle.None,
                                 IsDrawBorder = false,
                                 BackColor = System.Drawing.Color.Transparent,
                                 BaseColor = System.Drawing.Color.FromArgb(255, 203, 73),
                                 BeginColor = System.Drawing.Color.FromArgb(255, 203, 73),
                                 DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.TextOnly,
                                 MyFont = _MyFont
                             };
            button.Click += btnMenu_Click;
            tlpPracticeMenu.Controls.Add(button);

            return button;
        }

        /// <summary>
        /// 创建做法类别按钮
        /// </summary>
        private void CreateTypeMenuButtons()
        {
            // The menu is rebuilt on every page change, from _menuPageIndex and _memoTypes.
            tlpPracticeMenu.Controls.Clear();

            //多页显示按钮
            if (_menuPageCount > 1)
            {
                // The next arrow only ever increments the page index. Resetting it here makes the
                // arrow wrap from the last page back to the first.
                if (_menuPageIndex >= _menuPageCount)
                {
                    _menuPageIndex = 0;
                }

                //首页显示固定按钮
                if (_menuPageIndex == 0)
                {
                    CreateFixedTypeMenuButtons();
                }

                // Page 0 shows the fixed button plus page size − 1 types; later pages shift back
                // by one to make up for that. Example with page size 4: page 0 takes types 0–2,
                // page 1 skips 3 and takes 3–6, page 2 skips 7 and takes 7–8.
                foreach (CpMemoTypeModel type in _memoTypes.Skip((_menuPageIndex * _menuPageSize) - (_menuPageIndex > 0 ? 1 : 0)).Take(_menuPageIndex == 0 ? _menuPageSize - 1 : _menuPageSize).ToList())
                {
                    // The name carries the kind and type number, for example "btnMemo" or
                    // "btnMaterial" followed by ChTypeno. LoadPracticeItems splits on these
                    // prefixes to choose between memo and add-on filtering.
                    var button = new ButtonForPos
                                     {
                                         Name = type.IsMemo ? "btnMemo" + type.ChTypeno : "btnMaterial" + type.ChTypeno,
                                         Dock = DockStyle.Fill,
                                         MyText = type.VchTypename,
                                         Margin = new Padding(3),
                                         RoundStyle = RoundStyle.None,
                                         IsDrawBorder = false,
                                         MyForeColor = Color.Black,
                                         BackColor = System.Drawing.Color.Transparent,
                                         BaseColor = System.Drawing.Color.FromArgb(255, 203, 73),
                                         BeginColor = System.Drawing.Color.FromArgb(255, 203, 73),
                                         DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.TextOnly,
                                         MyFont = _MyFont
                                     };
                    button.Click += btnMenu_Click;
                    tlpPracticeMenu.Controls.Add(button);
                }
                // btnMenu_Click checks for "btnNext" before it parses any name, so this arrow
                // never loads options itself. It only advances the page.
                var buttonNext = new ButtonForPos
                                     {
                                         Name = "btnNext",
                                         Dock = DockStyle.Fill,
                                         MyText = "▶",
                                         Margin = new Padding(3),
                                         MyForeColor = Color.FromArgb(225, 118, 15),
                                         IsDrawBorder = false,
                                         MyFont = _NextFont,
                                         RoundStyle = RoundStyle.None,
                                         BackColor = Color.Transparent,
                                         BaseColor = Color.FromArgb(255, 203, 73),
                                         BeginColor = Color.FromArgb(255, 203, 73),
                                         DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.TextOnly,
                                     };
                buttonNext.Click += btnMenu_Click;
                tlpPracticeMenu.Controls.Add(buttonNext);
            }
            else
            {
                //创建固定按钮
                CreateFixedTypeMenuButtons();

                // On a single page the size is still 5, so exactly four cells follow the fixed
                // button. Types fill them in order and blank Control placeholders fill any cells
                // left over.
                for (int i = 0; i < _menuPageSize - 1; i++)
                {
                    if (i < _memoTypes.Count)
                    {
                        CpMemoTypeModel menuType = _memoTypes[i];
                        var button = new ButtonForPos
                                         {
                                             Name = menuType.IsMemo ? "btnMemo" + menuType.ChTypeno : "btnMaterial" + menuType.ChTypeno,
                                             Dock = DockStyle.Fill,
                                             MyText = menuType.VchTypename,
                                             Margin = new Padding(3),
                                             RoundStyle = RoundStyle.None,
                                             MyForeColor = Color.Black,
                                             BackColor = System.Drawing.Color.Transparent,
                                             BaseColor = System.Drawing.Color.FromArgb(255, 203, 73),
                                             BeginColor = System.Drawing.Color.FromArgb(255, 203, 73),
                                             IsDrawBorder = false,
                                             DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.TextOnly,
                                             MyFont = _MyFont
                                         };
                        button.Click += btnMenu_Click;
                        tlpPracticeMenu.Controls.Add(button);
                    }
                    else
                    {
                        // A plain Control is not a ButtonForPos, so the click handlers and the
                        // OfType filters ignore these placeholder cells.
                        var control = new Control
                                          {
                                              Name = "ctl_" + i.ToString(),
                                              Dock = DockStyle.Fill,
                                              Margin = new Padding(3),
                                          };
                        tlpPracticeMenu.Controls.Add(control);
                    }
                }
            }

            // Clicks the first cell so the option grid is never left stale after a page change.
            // That cell is the private button on page 0 and the first type button on later pages.
            if (tlpPracticeMenu.Controls.Count > 0)
            {
                var btn = tlpPracticeMenu.Controls[0] as ButtonForPos;
                if (btn != null)
                {
                    btnMenu_Click(btn, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 点击菜单按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMenu_Click(object sender, EventArgs e)
        {
            var btn = sender as ButtonForPos;

            if (btn == null)
                return;

            // The arrow returns straight away after rebuilding the menu. The auto-click inside
            // CreateTypeMenuButtons then reloads the options.
            if (btn.Name.Equals("btnNext"))
            {
                _menuPageIndex++;
                CreateTypeMenuButtons();
                return;
            }

            // Strips only the "btn" prefix. For example "btnMaterial3" becomes "Material3" and
            // "btnPrivate" becomes "Private"; both are decoded by LoadPracticeItems.
            string typeNo = btn.Name.Replace("btn", string.Empty);

            tlpPracticeMenu.Controls.OfType<ButtonForPos>()
                     .ToList()
                     .ForEach(button =>
                     {
                         // Exactly the clicked button ends up selected. Invalidate(true) forces
                         // the change of highlight to repaint.
                         button.Selected = button == btn;
                         button.Invalidate(true);
                     });

            LoadPracticeItems(typeNo);
            // The option grid's ◀ ▶ handler reloads the same type from this value, so it must be
            // set on every type click.
            _lastTypeNo = typeNo;
        }
        /// <summary>
        /// Holds the last decoded type key, such as "Private" or "Memo07"; it stays empty until the
        /// first menu click.
        /// </summary>
        private string _lastTypeNo = string.Empty;


        /// <summary>
        /// 加载做法和加料
        /// 任务：
        /// 1.针对私有做法、做法和加料三种类型加载对应的做法加料数据
        /// 2.调用CreatePracticeButtons方法生成对应菜品做法按钮
        /// </summary>
        /// <param name="typeNo"></param>
        private void LoadPracticeItems(string typeNo)
        {
            // memoType is passed to CreatePracticeButtons, but that method recomputes the prefix
            // for each item from IsMemo.
            IList<CpMemoModel> memos = null;
            var memoType = "";
            // Lowercasing matters only for the two fixed keys. The default branch still compares
            // case-sensitively against "Memo".
            switch (typeNo.ToLower())
            {
                // 私有做法加料
                case "private":
                    memos = _allMemos.Where(m => m.IsPrivate).ToList();
                    memoType = "Memo";
                    break;
                // 做法
                case "all":
                    memos = _allMemos.Where(m => m.IsMemo).ToList();
                    memoType = "Memo";
                    break;
                // 分类
                default:
                    // Example: "Memo07" gives type "07", compared with each trimmed ChTypeno. The
                    // memo branch needs IsMemo and the add-on branch needs !IsMemo, so a memo type
                    // and an add-on type with the same number stay apart.
                    if (typeNo.StartsWith("Memo"))
                    {
                        memoType = "Memo";
                        typeNo = typeNo.Replace("Memo", string.Empty).Trim();
                        memos = _allMemos.Where(m => m.ChTypeno != null && m.ChTypeno.Trim().Equals(typeNo) && m.IsMemo).ToList();
                    }
                    else
                    {
                        memoType = "Material";
                        typeNo = typeNo.Replace("Material", string.Empty).Trim();
                        memos = _allMemos.Where(m => m.ChTypeno != null && m.ChTypeno.Trim().Equals(typeNo) && !m.IsMemo).ToList();
                    }
                    break;
            }

            CreatePracticeButtons(memoType, memos);
        }

        /// <summary>
        /// Set in LoadPractices and used as the fixed column width for all three grids.
        /// </summary>
        private int _buttonWidth;
        /// <summary>
        /// Current page of the option grid. Only the ◀ ▶ button changes it. It is kept across type
        /// switches, and CreatePracticeButtons resets it to 0 when it is past the new type's last
        /// page.
        /// </summary>
        private int _itemPageIndex;
        /// <summary>
        /// 做法加料总页数
        /// </summary>
        private int _itemPageCount;
        /// <summary>
        /// Recomputed on each call as rows × columns, then reduced by one on multi-page lists to
        /// leave a cell for the arrow.
        /// </summary>
        private int _itemPageSize;

        /// <summary>
        /// 创建做法按钮
        /// 任务：
        /// 1.创建菜品做法界面的按钮
        /// </summary>
        /// <param name="prefix">做法标准前缀</param>
        /// <param name="memos">做法加料复合</param>
        private void CreatePracticeButtons(string prefix, IList<CpMemoModel> memos)
        {
            // An empty or null list just empties the grid and leaves the paging fields unchanged.
            if (memos == null || memos.Count == 0)
            {
                tlpPractices.Controls.Clear();
                return;
            }


            tlpPractices.Controls.Clear();
            var cnt = 0;

            // Example with 2 rows × 5 columns = 10 cells. 8 memos fit on one page (8 / 10 = 0, so
            // 1 page). 10 memos do not, since one cell must hold the arrow: 10 % 9 = 1, so 10 / 9
            // + 1 = 2 pages. 23 memos give 3 pages.
            _itemPageSize = tlpPractices.RowCount * tlpPractices.ColumnCount;
            if ((memos.Count / _itemPageSize) < 1)
            {
                _itemPageCount = memos.Count % _itemPageSize == 0
                                    ? memos.Count / _itemPageSize
                                    : memos.Count / _itemPageSize + 1;
            }
            else
            {
                _itemPageCount = memos.Count % (_itemPageSize - 1) == 0
                                    ? memos.Count / (_itemPageSize - 1)
                                    : memos.Count / (_itemPageSize - 1) + 1;
            }

            if (_itemPageCount > 1)
            {
                // From here the page size excludes the arrow cell, so Skip and Take below step in
                // groups of cells − 1.
                _itemPageSize = _itemPageSize - 1;
                if (_itemPageIndex >= _itemPageCount)
                {
                    _itemPageIndex = 0;
                }

                // Example with page size 9: page 1 skips 9 and shows items 9–17, and the arrow
                // fills the tenth cell.
                foreach (CpMemoModel item in memos.Skip(_itemPageIndex * _itemPageSize).Take(_itemPageSize).ToList())
                {
                    // The kind comes from each item, so a mixed list still gets correct "Memo" or
                    // "Material" names.
                    prefix = item.IsMemo ? "Memo" : "Material";


                    // The name "btn" + kind + ChNo is what btnMemo_Click parses back. The upper
                    // text shows the price to two decimals, or nothing when the price is zero.
                    var button = new ButtonForPos
                                     {
                                         Name = "btn" + prefix + item.ChNo,
                                         MyText = item.VchPrintMemo + "\r\n",
                                         MyUpText = item.NumPrice == 0 ? "" : item.NumPrice.ToString("0.00"),
                                         Dock = DockStyle.Fill,
                                         Margin = new Padding(3),
                                         RoundStyle = RoundStyle.None,
                                         MyForeColor = Color.Black,
                                         BackColor = System.Drawing.Color.Transparent,
                                         BaseColor = System.Drawing.Color.FromArgb(251, 215, 129),
                                         BeginColor = System.Drawing.Color.FromArgb(251, 215, 129),
                                         IsDrawBorder = false,
                                         DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.TextOnly,
                                         MyUpTextPos = true,
                                         MyFont = _MyFont
                                     };

                    if (prefix == "Material" && _ListDishMaterialWarn != null && _ListDishMaterialWarn.Count > 0)
                    {
                        // A warning matches on trimmed number when NumWarn − NumSale ≤ 0. For
                        // example warn 5 with 5 sold gives 0, so the add-on is marked -1 (sold
                        // out). Memo buttons and empty warning lists leave SaleWarnNumber
                        // untouched.
                        DishWarnModel _DishWarnModel = _ListDishMaterialWarn.Find(x => x.ChNo.TryStr().Trim() == item.ChNo.Trim() && x.NumWarn - x.NumSale <= 0);
                        if (_DishWarnModel != null)
                        {
                            button.SaleWarnNumber = -1;
                        }
                        else
                        {
                            button.SaleWarnNumber = 0;
                        }
                    }
                    button.Click += new EventHandler(btnMemo_Click);
                    tlpPractices.Controls.Add(button);
                }

                // One button serves as both arrows. btnMemo_Click compares the click X with half
                // the width to choose previous or next.
                var buttonNext = new ButtonForPos
                                     {
                                         Name = "btnNextPage",
                                         MyText = "◀ ▶",
                                         Dock = DockStyle.Fill,
                                         Margin = new Padding(3),
                                         RoundStyle = RoundStyle.None,
                                         MyForeColor = Color.FromArgb(225, 118, 15),
                                         BackColor = Color.Transparent,
                                         IsDrawBorder = false,
                                         BaseColor = Color.FromArgb(251, 215, 129),
                                         BeginColor = Color.FromArgb(251, 215, 129),
                                         DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.TextOnly,
                                         MyFont = _NextFont
                                     };
                buttonNext.Click += new EventHandler(btnMemo_Click);
                tlpPractices.Controls.Add(buttonNext);
            }
            else
            {
                // Single-page path: every memo gets a button, built the same way as on the paged
                // path.
                foreach (CpMemoModel item in memos)
                {
                    if (cnt < memos.Count)
                    {
                        prefix = item.IsMemo ? "Memo" : "Material";
                        var button = new ButtonForPos
                                         {
                                             Name = "btn" + prefix + item.ChNo,
                                             MyText = item.VchPrintMemo + "\r\n",
                                             MyUpText = item.NumPrice == 0 ? "" : item.NumPrice.ToString("0.00"),
                                             Dock = DockStyle.Fill,
                                             Margin = new Padding(3),
                                             RoundStyle = RoundStyle.None,
                                             MyForeColor = Color.Black,
                                             BackColor = System.Drawing.Color.Transparent,
                                             BaseColor = System.Drawing.Color.FromArgb(251, 215, 129),
                                             BeginColor = System.Drawing.Color.FromArgb(251, 215, 129),
                                             IsDrawBorder = false,
                                             DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.TextOnly,
                                             MyUpTextPos = true,
                                             MyFont = _MyFont
                                         };
                        if (prefix == "Material" && _ListDishMaterialWarn != null && _ListDishMaterialWarn.Count > 0)
                        {
                            DishWarnModel _DishWarnModel = _ListDishMaterialWarn.Find(x => x.ChNo.TryStr().Trim() == item.ChNo.Trim() && x.NumWarn - x.NumSale <= 0);
                            if (_DishWarnModel != null)
                            {
                                button.SaleWarnNumber = -1;
                            }
                            else
                            {
                                button.SaleWarnNumber = 0;
                            }
                        }
                        button.Click += new EventHandler(btnMemo_Click);
                        tlpPractices.Controls.Add(button);
                    }
                    else
                    {
                        var control = new Control
                                          {
                                              Name = "ctl" + cnt,
                                              Margin = new Padding(3),
                                          };
                        tlpPractices.Controls.Add(control);
                    }
                    cnt++;
                }
            }

            // Marks the first option as selected on each rebuild. On a single page that is the
            // first memo of the list.
            if (tlpPractices.Controls.Count > 0)
            {
                var button = tlpPractices.Controls[0] as ButtonForPos;
                if (button != null)
                {
                    button.Selected = true;
                }
            }
        }

        /// <summary>
        /// 点击做法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMemo_Click(object sender, EventArgs e)
        {
            var btn = sender as ButtonForPos;
            if (btn == null)
                return;

            // The page button reads the click position, so it relies on e being MouseEventArgs,
            // which a mouse click supplies.
            if (btn.Name.Equals("btnNextPage"))
            {
                var ex = e as MouseEventArgs;
                // Example: with a 204 px button, X ≤ 102 means previous and anything further right
                // means next. Going back stops at page 0. Going forward past the end wraps through
                // the reset in CreatePracticeButtons.
                if (ex.X <= btn.Width / 2)
                {
                    if (_itemPageIndex <= 0)
                        return;

                    _itemPageIndex--;
                }
                else
                {
                    _itemPageIndex++;
                }

                // Re-filters the remembered type and rebuilds the grid at the new page index.
                LoadPracticeItems(_lastTypeNo);
                return;
            }

            // Example: "btnMaterial15" becomes "Material15", then prefix "Material" and number
            // "15". Replace removes every occurrence of the prefix in the string.
            var no = btn.Name.Replace("btn", string.Empty);
            string prefix = no.StartsWith("Memo") ? "Memo" : "Material";
            no = no.Replace(prefix, string.Empty);

            // SingleOrDefault expects at most one catalogue entry with this number and kind; no
            // match just ends the click.
            var memo = _allMemos.Where(m => m.ChNo.Equals(no) && m.IsMemo == prefix.Equals("Memo"))
                           .SingleOrDefault();
            if (memo == null)
            {
                return;
            }
            // "N" marks a cooking method and "Y" marks an add-on, which is the same encoding
            // stored in ChMaterialflag on the selected memos.
            var materialFlag = prefix.Equals("Memo") ? "N" : "Y";

            // The duplicate check matches number plus kind. The same ChNo may be selected once as
            // a memo and once as an add-on.
            OrderDishMemoModel sMemo = SelectedMemos.Where(m => m.ChNo.Equals(memo.ChNo) && m.ChMaterialflag.Equals(materialFlag)).SingleOrDefault();
            if (sMemo != null)
            {
                MessageBoxEX.Show("已选该做法/加料!");
                return;
            }

            // Sold-out add-ons are refused here, after the duplicate check and before anything is
            // highlighted or added.
            if (prefix == "Material" && btn.SaleWarnNumber == -1)
            {
                MsgBox.Information("当前加料已经沽清,不可使用!", ClientConfig.Current.ApplicationTitle);
                return;
            }
            // The highlight runs before the limit check, so a click refused for reaching the limit
            // still moves the highlight.
            tlpPractices.Controls.OfType<ButtonForPos>()
                     .ToList()
                     .ForEach(button =>
                     {
                         button.Selected = button == btn;
                         button.Invalidate(true);
                     });

            // No more than 10 selected memos in total, counting those carried over from the order
            // line.
            if (SelectedMemos.Count >= 10)
            {
                MessageBoxEX.Show("最多只能选择10种做法/加料!");
                return;
            }
            // Quantity rule. With no returns, a flag of "B" copies the dish quantity (3 dishes
            // gives 3) and any other flag gives 1. If the line has returns, NumNum becomes 0 and
            // the same rule fills NumBack instead. IntPmId is provisional, because Confirm
            // renumbers it.
            sMemo = new OrderDishMemoModel
                        {
                            ChHand = "N",
                            VchPrintMemo = memo.VchPrintMemo,
                            ChQtyflag = memo.ChQtyflag,
                            ChNo = memo.ChNo,
                            IntPmId = _orderDish.Memo.Count + 1,
                            IntId = _orderDish.IntId,
                            NumNum = _orderDish.NumBack > 0 ? 0.00m : memo.ChQtyflag.Equals("B", StringComparison.CurrentCultureIgnoreCase) ? _orderDish.NumNum : 1.00m,
                            NumBack = _orderDish.NumBack > 0 ? memo.ChQtyflag.Equals("B", StringComparison.CurrentCultureIgnoreCase) ? _orderDish.NumBack : 1.00m : 0.00m,
                            NumPriceAdd = memo.NumPrice,
                            ChUpflag = "N",
                            ChMaterialflag = prefix.Equals("Memo") ? "N" : "Y",
                            IsPrivateMemo = memo.IsPrivate,
                            IsMemo = memo.IsMemo,
                            MemoTypeNo = memo.ChTypeno,
                        };

            //对于单选类型，选择该做法时，需要先移除该类型已选的其它做法
            CpMemoTypeModel type = _memoTypes.Where(a => a.ChTypeno.Equals(memo.ChTypeno)).FirstOrDefault();
            // For a type whose ChMultiSelect is "N", the first selected memo of that type is
            // removed before the new one is added. When none exists, the Remove call finds
            // nothing.
            if (type != null && type.ChMultiSelect.Equals("N"))
            {
                OrderDishMemoModel tMemo = SelectedMemos.Where(a => a.IsMemo && a.MemoTypeNo.Equals(type.ChTypeno)).FirstOrDefault();
                SelectedMemos.Remove(tMemo);
            }

            SelectedMemos.Add(sMemo);

            // Rebuilds the selected grid and highlights the memo just added, by number and
            // material flag.
            CreateSelectedMemoButtons(no, materialFlag);
        }

        /// <summary>
        /// 创建已点过做法按钮
        /// </summary>
        private void CreateSelectedMemoButtons(string no, string materialFlag)
        {
            // The selected grid is rebuilt in full from SelectedMemos, in list order, each time
            // this method runs.
            tlpSelectedPractice.Controls.Clear();

            foreach (OrderDishMemoModel memo in SelectedMemos)
            {
                string prefix = memo.IsMemo ? "Memo" : "Material";
                bool selected = false;
                // The stored number is trimmed before comparing, while the passed number is
                // compared as given.
                if (memo.ChNo.Trim().Equals(no) && memo.ChMaterialflag.Equals(materialFlag))
                {
                    selected = true;
                }


                // When IsTrue() on ChQtyflag is false, the upper text shows only the added price.
                // Otherwise it shows |NumNum − NumBack| and, if priced, "*" and the price; for
                // example 2 with price 3 shows "2*3.00", and 2 with price 0 shows "2".
                var button2 = !memo.ChQtyflag.IsTrue() ? new ButtonForPos
                {
                    Name = "btn_" + prefix + memo.ChNo,
                    MyText = memo.VchPrintMemo + "\r\n",
                    MyUpText = memo.NumPriceAdd == 0 ? "" : memo.NumPriceAdd.ToString("0.00"),
                    MyUpTextPos = true,
                    Dock = DockStyle.Fill,

                    MyForeColor = Color.Black,
                    BaseColor = Color.FromArgb(214, 91, 23),
                    BeginColor = Color.FromArgb(214, 91, 23),
                    Margin = new Padding(3),
                    IsDrawBorder = false,
                    RoundStyle = RoundStyle.None,
                    BackColor = System.Drawing.Color.Transparent,
                    DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.TextOnly,
                    Selected = selected,
                    MyFont = _MyFont
                } : new ButtonForPos
                {
                    Name = "btn_" + prefix + memo.ChNo,
                    MyText = memo.VchPrintMemo + "\r\n",
                    MyUpText = Math.Abs(memo.NumNum - memo.NumBack).ToString("0") + (memo.NumPriceAdd == 0 ? "" : "*") + (memo.NumPriceAdd == 0 ? "" : memo.NumPriceAdd.ToString("0.00")),

                    MyUpTextPos = true,
                    Dock = DockStyle.Fill,
                    BaseColor = Color.FromArgb(214, 91, 23),
                    BeginColor = Color.FromArgb(214, 91, 23),
                    Margin = new Padding(3),
                    RoundStyle = RoundStyle.None,
                    MyForeColor = Color.Black,
                    BackColor = System.Drawing.Color.Transparent,

                    IsDrawBorder = false,
                    DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.TextOnly,
                    Selected = selected,
                    MyFont = _MyFont
                };
                // Single click only moves the highlight. Double click removes the memo. The bottom
                // bar's delete button routes to the same removal.
                button2.Click += new EventHandler(btnSelectedMemo_Click);
                button2.DoubleClick += new EventHandler(btnSelectedMemo_DoubleClick);
                tlpSelectedPractice.Controls.Add(button2);
            }
        }

        /// <summary>
        /// 双击删除已点过做法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectedMemo_DoubleClick(object sender, EventArgs e)
        {
            var btn = sender as ButtonForPos;
            if (btn == null)
                return;

            // The "btn_" prefix separates these names from option buttons. For example
            // "btn_Memo05" gives prefix "Memo" and number "05".
            var no = btn.Name.Replace("btn_", string.Empty);
            var prefix = no.StartsWith("Memo") ? "Memo" : "Material";
            no = no.Replace(prefix, string.Empty);
            var isMemo = prefix.Equals("Memo");

            // An empty number can come from a memo whose ChNo is empty. That memo is found
            // directly in SelectedMemos, because the catalogue lookup below would not apply.
            if (string.IsNullOrEmpty(no))
            {
                var tMemo = this.SelectedMemos.Where(m => m.ChNo.Equals("") && m.IsMemo == isMemo).SingleOrDefault();
                if (tMemo != null)
                {
                    this.SelectedMemos.Remove(tMemo);
                    tlpSelectedPractice.Controls.Remove(btn);
                }
            }
            else
            {
                // The catalogue must still hold this number and kind. If it does not, nothing is
                // removed.
                CpMemoModel memo = this._allMemos.Where(m => m.ChNo.Trim().Equals(no.Trim()) && m.IsMemo == isMemo).SingleOrDefault();
                if (memo == null)
                {
                    return;
                }
                else
                {
                    // Removes both the model and its button. The other buttons are not rebuilt, so
                    // they keep their order and names.
                    OrderDishMemoModel tMemo = SelectedMemos.Where(m => m.ChNo.Trim().Equals(memo.ChNo.Trim()) && m.IsMemo == isMemo).SingleOrDefault();
                    if (tMemo != null)
                    {
                        this.SelectedMemos.Remove(tMemo);
                        tlpSelectedPractice.Controls.Remove(btn);
                    }
                }
            }

            // After a removal the first remaining selected button is highlighted, so delete and
            // quantity edits always have a target.
            if (tlpSelectedPractice.Controls.Count > 0)
            {
                var button = tlpSelectedPractice.Controls[0] as ButtonForPos;
                if (button == null)
                    return;

                button.Selected = true;
            }
        }

        /// <summary>
        /// 点击已点过的做法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectedMemo_Click(object sender, EventArgs e)
        {
            // Highlights exactly the clicked selected button. ModifyQty and the delete button act
            // on this highlight.
            if (!(sender is ButtonForPos))
                return;

            foreach (ButtonForPos button in this.tlpSelectedPractice.Controls)
            {
                button.Selected = button == sender;
                button.Invalidate();
            }
        }

        /// <summary>
        /// 底部按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, EventArgs e)
        {
            var btn = sender as ButtonForPos;
            if (btn == null)
                return;

            // The bottom bar routes by control name. Confirm and Cancel both end here, but only
            // Confirm sets a DialogResult.
            switch (btn.Name)
            {
                case "btnConfirm":
                    Confirm();
                    break;
                case "btnCancel":
                    Close();
                    break;
                case "btnQty":
                    ModifyQty();
                    break;
                case "btnAll":
                    break;
            }
        }

        /// <summary>
        /// 选择做法并确认
        /// </summary>
        private void Confirm()
        {
            //仅加料行为进行沽清判断
            string msgReturn = "";
            // Describes the order line for the stock check. Qty is the net count; for example 3
            // ordered with 1 returned gives 2.
            DishMaterialWarnCheckModel _DishMaterialWarnCheckModel = new DishMaterialWarnCheckModel
            {
                DishNo = _orderDish.ChDishno.Trim(),
                VchSpec = _orderDish.VchSpec == null ? "" : _orderDish.VchSpec,
                DishName = _orderDish.ChDishName,
                IntId = _orderDish.IntId,
                Qty = _orderDish.NumNum - _orderDish.NumBack
            };

            // The JSON round trips make deep copies of the order list, the line and the selection.
            // The stock check then runs on the copies, so the live order stays unchanged if the
            // check fails.
            string _ListCurrentOrderDish = JsonConvert.SerializeObject(this.ListCurrentOrderDish);
            string _orderDishString = JsonConvert.SerializeObject(this._orderDish);
            string _materialsString = JsonConvert.SerializeObject(this.SelectedMemos);

            List<EVMETOR.Middleware.Models.Pos.OrderDishModel> _listCurrentOrderDish = JsonConvert.DeserializeObject<List<EVMETOR.Middleware.Models.Pos.OrderDishModel>>(_ListCurrentOrderDish);
            List<OrderDishMemoModel> _materials = new List<OrderDishMemoModel>();
            if (!string.IsNullOrEmpty(_materialsString))
            {
                _materials = JsonConvert.DeserializeObject<List<OrderDishMemoModel>>(_materialsString);
            }
            EVMETOR.Middleware.Models.Pos.OrderDishModel _checkOrderDish = JsonConvert.DeserializeObject<EVMETOR.Middleware.Models.Pos.OrderDishModel>(_orderDishString);

            // For a dish being added, the copy is appended to the order list with the new
            // selection. Otherwise the existing line in the copy is found by IntId and trimmed
            // dish number, and its memos are replaced.
            if (this._isAddDish)
            {
                _checkOrderDish.Memo = _materials;
                _listCurrentOrderDish.Add(_checkOrderDish);
            }
            else
            {
                _checkOrderDish = _listCurrentOrderDish.Find(x => x.IntId == this._orderDish.IntId && x.ChDishno.Trim() == this._orderDish.ChDishno.Trim());
                if (_checkOrderDish != null)
                    _checkOrderDish.Memo = _materials;
            }

            // Stops only when the check fails and also returns a message. The form stays open so
            // the selection can be changed.
            if (!_commonService.CheckMaterialWarn(_DishMaterialWarnCheckModel, _listCurrentOrderDish, true, ref msgReturn) && !string.IsNullOrEmpty(msgReturn))
            {
                MsgBox.Information(msgReturn, "");
                return;
            }

            // Assigns the selection list itself, not a copy, so the line and SelectedMemos now
            // share one list.
            _orderDish.Memo = SelectedMemos;

            //打印做法的时候顺序由数据库大小影响
            if (_orderDish.Memo.Count > 0)
            {
                // Renumbers IntPmId as 1..n in list order. This replaces the provisional values
                // set when each memo was added.
                int index = 0;
                foreach (OrderDishMemoModel _OrderDishMemoModel in _orderDish.Memo)
                {
                    index += 1;
                    _OrderDishMemoModel.IntPmId = index;
                }
            }
            // Setting DialogResult closes a modal form and reports success to the caller.
            DialogResult = DialogResult.Yes;

        }

        /// <summary>
        /// 确认所有菜品统一加该做法
        /// </summary>
        /// <param name="orderDish"></param>
        /// <param name="memo"></param>
        private void ConfirmAll(OrderDishModel orderDish, OrderDishMemoModel memo)
        {
            // Does nothing for a null line. Otherwise it appends the memo, creating a list if the
            // line has none.
            if (orderDish == null)
                return;

            if (orderDish.Memo == null || orderDish.Memo.Count < 1)
            {
                orderDish.Memo = new List<OrderDishMemoModel>();
                orderDish.Memo.Add(memo);
            }
            else
            {
                orderDish.Memo.Add(memo);
            }

            // Uses the same 1..n renumbering as Confirm, so IntPmId follows list order.
            if (orderDish.Memo.Count > 0)
            {
                int index = 0;
                foreach (OrderDishMemoModel _OrderDishMemoModel in orderDish.Memo)
                {
                    index += 1;
                    _OrderDishMemoModel.IntPmId = index;
                }
            }
        }

        /// <summary>
        /// 修改做法数量
        /// </summary>
        private void ModifyQty()
        {
            // Needs a highlighted selected button. Removals and rebuilds always highlight one
            // whenever any remain.
            var btn = tlpSelectedPractice.Controls.OfType<ButtonForPos>().Where(b => b.Selected).FirstOrDefault();
            if (btn == null)
            {
                // 请先选择要修改数量的做法
                MessageBoxEX.Show("请先选择要修改数量的做法!");
                return;
            }

            var no = btn.Name.Replace("btn_", string.Empty);
            var prefix = no.StartsWith("Memo") ? "Memo" : "Material";
            no = no.Replace(prefix, string.Empty);
            var isMemo = prefix.Equals("Memo");

            // Looks up by number and kind in SelectedMemos, so a quantity change edits the memo
            // object that Confirm will save.
            var memo = SelectedMemos.Where(m => m.ChNo.Equals(no) && m.IsMemo == isMemo).SingleOrDefault();
            if (memo == null)
            {
                return;
            }

            // Flag "B" memos copy the dish quantity when added, and "N" memos have no count, so
            // only other flags get the input dialog.
            if (memo.ChQtyflag.Equals("B", StringComparison.CurrentCultureIgnoreCase))
            {
                // 指定做法同步品项数量，不允许手动修改该做法数量
                MessageBoxEX.Show("指定做法同步品项数量，不允许手动修改该做法数量!");
            }
            else if (memo.ChQtyflag.Equals("N", StringComparison.CurrentCultureIgnoreCase))
            {
                // 该做法不管理数量
                MessageBoxEX.Show("该做法不管理数量!");
            }
            else
            {
                using (var txf = new FrmQtyInput())
                {
                    // The dialog opens on the current NumNum. Only a Yes result changes the memo
                    // and its button.
                    txf.SetCurrentQty(memo.NumNum);
                    txf.ShowDialog();
                    if (txf.DialogResult == DialogResult.Yes)
                    {
                        memo.NumNum = txf.InputQty;
                        // Rebuilds the upper text with the same format as the quantity buttons in
                        // CreateSelectedMemoButtons, so the display stays consistent without a
                        // full rebuild.
                        btn.MyUpText = Math.Abs(memo.NumNum - memo.NumBack).ToString("0") + (memo.NumPriceAdd == 0 ? "" : "*") + (memo.NumPriceAdd == 0 ? "" : memo.NumPriceAdd.ToString("0.00"));
                    }
                }
            }
        }

        private void btnDeleteMemo_Click(object sender, EventArgs e)
        {
            // Deletes the highlighted selected memo through the double-click path, so both ways of
            // deleting share one set of rules.
            ButtonForPos button = tlpSelectedPractice.Controls.OfType<ButtonForPos>().ToList().Find(x => x.Selected == true);
            if (button == null)
                MessageBoxEX.Show("请先选中需要删除的做法！");
            else
                btnSelectedMemo_DoubleClick(button, e);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // The shared fonts are released after the base dispose, when the dynamic buttons that
            // used them are gone with the form.
            if (disposing)
            {
                _MyFont.Dispose();
                _NextFont.Dispose();
            }
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Container for designer-created components; Dispose releases it when present.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlPracticeMenu;
        private System.Windows.Forms.Panel pnlPractices;
        private System.Windows.Forms.TableLayoutPanel tlpSelectedPractice;
        private System.Windows.Forms.TableLayoutPanel tlpPracticeMenu;
        private System.Windows.Forms.TableLayoutPanel tlpContainer;
        private System.Windows.Forms.TableLayoutPanel tlpPractices;
        private System.Windows.Forms.TableLayoutPanel tlpBottom;
        private EVMETOR.Win.Controls.ButtonForPos btnQty;
        private EVMETOR.Win.Controls.ButtonForPos btnConfirm;
        private EVMETOR.Win.Controls.ButtonForPos btnCancel;
        private EVMETOR.Win.Controls.ButtonForPos btnDeleteMemo;

        /// <summary>
        /// Builds the fixed four-row layout: type menu, option grid, selected grid and bottom bar.
        /// LoadPractices later replaces most of these row and column styles with absolute sizes.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlPracticeMenu = new System.Windows.Forms.Panel();
            this.tlpPracticeMenu = new System.Windows.Forms.TableLayoutPanel();
            this.pnlPractices = new System.Windows.Forms.Panel();
            this.tlpPractices = new System.Windows.Forms.TableLayoutPanel();
            this.tlpSelectedPractice = new System.Windows.Forms.TableLayoutPanel();
            this.tlpContainer = new System.Windows.Forms.TableLayoutPanel();
            this.tlpBottom = new System.Windows.Forms.TableLayoutPanel();
            this.btnQty = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnConfirm = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnCancel = new EVMETOR.Win.Controls.ButtonForPos();
            this.btnDeleteMemo = new EVMETOR.Win.Controls.ButtonForPos();
            this.pnlPracticeMenu.SuspendLayout();
            this.pnlPractices.SuspendLayout();
            this.tlpContainer.SuspendLayout();
            this.tlpBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfirm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteMemo)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPracticeMenu
            // 
            this.pnlPracticeMenu.Controls.Add(this.tlpPracticeMenu);
            this.pnlPracticeMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPracticeMenu.Location = new System.Drawing.Point(0, 0);
            this.pnlPracticeMenu.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPracticeMenu.Name = "pnlPracticeMenu";
            this.pnlPracticeMenu.Size = new System.Drawing.Size(1018, 124);
            this.pnlPracticeMenu.TabIndex = 0;
            // 
            // tlpPracticeMenu
            // 
            this.tlpPracticeMenu.ColumnCount = 2;
            this.tlpPracticeMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpPracticeMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpPracticeMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPracticeMenu.Location = new System.Drawing.Point(0, 0);
            this.tlpPracticeMenu.Margin = new System.Windows.Forms.Padding(0);
            this.tlpPracticeMenu.Name = "tlpPracticeMenu";
            this.tlpPracticeMenu.RowCount = 1;
            this.tlpPracticeMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpPracticeMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpPracticeMenu.Size = new System.Drawing.Size(1018, 124);
            this.tlpPracticeMenu.TabIndex = 0;
            // 
            // pnlPractices
            // 
            this.pnlPractices.Controls.Add(this.tlpPractices);
            this.pnlPractices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPractices.Location = new System.Drawing.Point(0, 124);
            this.pnlPractices.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPractices.Name = "pnlPractices";
            this.pnlPractices.Size = new System.Drawing.Size(1018, 331);
            this.pnlPractices.TabIndex = 1;
            // 
            // tlpPractices
            // 
            this.tlpPractices.ColumnCount = 2;
            this.tlpPractices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpPractices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpPractices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPractices.Location = new System.Drawing.Point(0, 0);
            this.tlpPractices.Margin = new System.Windows.Forms.Padding(0);
            this.tlpPractices.Name = "tlpPractices";
            this.tlpPractices.RowCount = 2;
            this.tlpPractices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpPractices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpPractices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpPractices.Size = new System.Drawing.Size(1018, 331);
            this.tlpPractices.TabIndex = 0;
            // 
            // tlpSelectedPractice
            // 
            this.tlpSelectedPractice.ColumnCount = 2;
            this.tlpSelectedPractice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSelectedPractice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSelectedPractice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSelectedPractice.Location = new System.Drawing.Point(0, 455);
            this.tlpSelectedPractice.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSelectedPractice.Name = "tlpSelectedPractice";
            this.tlpSelectedPractice.RowCount = 2;
            this.tlpSelectedPractice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSelectedPractice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSelectedPractice.Size = new System.Drawing.Size(1018, 138);
            this.tlpSelectedPractice.TabIndex = 0;
            // 
            // tlpContainer
            // 
            this.tlpContainer.ColumnCount = 1;
            this.tlpContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpContainer.Controls.Add(this.tlpSelectedPractice, 0, 2);
            this.tlpContainer.Controls.Add(this.tlpBottom, 0, 3);
            this.tlpContainer.Controls.Add(this.pnlPracticeMenu, 0, 0);
            this.tlpContainer.Controls.Add(this.pnlPractices, 0, 1);
            this.tlpContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpContainer.Location = new System.Drawing.Point(0, 0);
            this.tlpContainer.Margin = new System.Windows.Forms.Padding(0);
            this.tlpContainer.Name = "tlpContainer";
            this.tlpContainer.RowCount = 4;
            this.tlpContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 17.82178F));
            this.tlpContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.52475F));
            this.tlpContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 19.80198F));
            this.tlpContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.85149F));
            this.tlpContainer.Size = new System.Drawing.Size(1018, 698);
            this.tlpContainer.TabIndex = 4;
            // 
            // tlpBottom
            // 
            this.tlpBottom.BackColor = System.Drawing.Color.Transparent;
            this.tlpBottom.ColumnCount = 7;
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 93F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tlpBottom.Controls.Add(this.btnQty, 4, 0);
            this.tlpBottom.Controls.Add(this.btnConfirm, 5, 0);
            this.tlpBottom.Controls.Add(this.btnCancel, 6, 0);
            this.tlpBottom.Controls.Add(this.btnDeleteMemo, 3, 0);
            this.tlpBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBottom.Location = new System.Drawing.Point(0, 593);
            this.tlpBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tlpBottom.Name = "tlpBottom";
            this.tlpBottom.RowCount = 1;
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.Size = new System.Drawing.Size(1018, 105);
            this.tlpBottom.TabIndex = 3;
            // 
            // btnQty
            // 
            this.btnQty.BackColor = System.Drawing.Color.Transparent;
            this.btnQty.BaseColor = System.Drawing.Color.FromArgb(244, 194, 69);
            this.btnQty.BeginColor = System.Drawing.Color.FromArgb(244, 194, 69);
            this.btnQty.CoExist = false;
            this.btnQty.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.TextOnly;
            this.btnQty.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnQty.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnQty.FocusChanged = true;
            this.btnQty.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnQty.ImageRenbenor = null;
            this.btnQty.ImageOpen = null;
            this.btnQty.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnQty.ImageTextSpacing = 0;
            this.btnQty.IsBorderShow = false;
            this.btnQty.IsBorderSplit = false;
            this.btnQty.IsDirection = false;
            this.btnQty.IsDrawBorder = false;
            this.btnQty.IsGrass = false;
            this.btnQty.IsLocked = false;
            this.btnQty.IsPDTable = false;
            this.btnQty.IsShowNum = false;
            this.btnQty.IsShowPrint = false;
            this.btnQty.IsShowStr = false;
            this.btnQty.IsSumTable = false;
            this.btnQty.Location = new System.Drawing.Point(688, 16);
            this.btnQty.MyFont = new System.Drawing.Font("微软雅黑", 16F);
            this.btnQty.MyForeColor = System.Drawing.Color.Black;
            this.btnQty.MyText = "数量";
            this.btnQty.MyUpTextMenu = false;
            this.btnQty.MyUpTextPos = false;
            this.btnQty.Name = "btnQty";
            this.btnQty.NumValue = null;
            this.btnQty.PDTableText = null;
            this.btnQty.Selected = false;
            this.btnQty.Size = new System.Drawing.Size(105, 86);
            this.btnQty.SplitColor = System.Drawing.Color.Empty;
            this.btnQty.StrValue = null;
            this.btnQty.TabIndex = 2;
            this.btnQty.TableText = null;
            this.btnQty.TabStop = false;
            this.btnQty.Tag1 = null;
            this.btnQty.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnQty.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.BackColor = System.Drawing.Color.Transparent;
            this.btnConfirm.BaseColor = System.Drawing.Color.FromArgb(244, 194, 69);
            this.btnConfirm.BeginColor = System.Drawing.Color.FromArgb(244, 194, 69);
            this.btnConfirm.CoExist = false;
            this.btnConfirm.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.TextOnly;
            this.btnConfirm.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnConfirm.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnConfirm.FocusChanged = true;
            this.btnConfirm.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnConfirm.ImageRenbenor = null;
            this.btnConfirm.ImageOpen = null;
            this.btnConfirm.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnConfirm.ImageTextSpacing = 0;
            this.btnConfirm.IsBorderShow = false;
            this.btnConfirm.IsBorderSplit = false;
            this.btnConfirm.IsDirection = false;
            this.btnConfirm.IsDrawBorder = false;
            this.btnConfirm.IsGrass = false;
            this.btnConfirm.IsLocked = false;
            this.btnConfirm.IsPDTable = false;
            this.btnConfirm.IsShowNum = false;
            this.btnConfirm.IsShowPrint = false;
            this.btnConfirm.IsShowStr = false;
            this.btnConfirm.IsSumTable = false;
            this.btnConfirm.Location = new System.Drawing.Point(799, 16);
            this.btnConfirm.MyFont = new System.Drawing.Font("微软雅黑", 16F);
            this.btnConfirm.MyForeColor = System.Drawing.Color.Black;
            this.btnConfirm.MyText = "确定";
            this.btnConfirm.MyUpTextMenu = false;
            this.btnConfirm.MyUpTextPos = false;
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.NumValue = null;
            this.btnConfirm.PDTableText = null;
            this.btnConfirm.Selected = false;
            this.btnConfirm.Size = new System.Drawing.Size(105, 86);
            this.btnConfirm.SplitColor = System.Drawing.Color.Empty;
            this.btnConfirm.StrValue = null;
            this.btnConfirm.TabIndex = 3;
            this.btnConfirm.TableText = null;
            this.btnConfirm.TabStop = false;
            this.btnConfirm.Tag1 = null;
            this.btnConfirm.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnConfirm.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BaseColor = System.Drawing.Color.FromArgb(244, 194, 69);
            this.btnCancel.BeginColor = System.Drawing.Color.FromArgb(244, 194, 69);
            this.btnCancel.CoExist = false;
            this.btnCancel.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.TextOnly;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnCancel.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnCancel.FocusChanged = true;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnCancel.ImageRenbenor = null;
            this.btnCancel.ImageOpen = null;
            this.btnCancel.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.ImageTextSpacing = 0;
            this.btnCancel.IsBorderShow = false;
            this.btnCancel.IsBorderSplit = false;
            this.btnCancel.IsDirection = false;
            this.btnCancel.IsDrawBorder = false;
            this.btnCancel.IsGrass = false;
            this.btnCancel.IsLocked = false;
            this.btnCancel.IsPDTable = false;
            this.btnCancel.IsShowNum = false;
            this.btnCancel.IsShowPrint = false;
            this.btnCancel.IsShowStr = false;
            this.btnCancel.IsSumTable = false;
            this.btnCancel.Location = new System.Drawing.Point(910, 16);
            this.btnCancel.MyFont = new System.Drawing.Font("微软雅黑", 16F);
            this.btnCancel.MyForeColor = System.Drawing.Color.Black;
            this.btnCancel.MyText = "取消";
            this.btnCancel.MyUpTextMenu = false;
            this.btnCancel.MyUpTextPos = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NumValue = null;
            this.btnCancel.PDTableText = null;
            this.btnCancel.Selected = false;
            this.btnCancel.Size = new System.Drawing.Size(105, 86);
            this.btnCancel.SplitColor = System.Drawing.Color.Empty;
            this.btnCancel.StrValue = null;
            this.btnCancel.TabIndex = 4;
            this.btnCancel.TableText = null;
            this.btnCancel.TabStop = false;
            this.btnCancel.Tag1 = null;
            this.btnCancel.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnCancel.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnDeleteMemo
            // 
            this.btnDeleteMemo.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteMemo.BaseColor = System.Drawing.Color.FromArgb(244, 194, 69);
            this.btnDeleteMemo.BeginColor = System.Drawing.Color.FromArgb(244, 194, 69);
            this.btnDeleteMemo.CoExist = false;
            this.btnDeleteMemo.DisplayStyle = EVMETOR.Win.Controls.DisplayStyle.TextOnly;
            this.btnDeleteMemo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnDeleteMemo.DownFont = new System.Drawing.Font("宋体", 12F);
            this.btnDeleteMemo.FocusChanged = true;
            this.btnDeleteMemo.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnDeleteMemo.ImageRenbenor = null;
            this.btnDeleteMemo.ImageOpen = null;
            this.btnDeleteMemo.ImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDeleteMemo.ImageTextSpacing = 0;
            this.btnDeleteMemo.IsBorderShow = false;
            this.btnDeleteMemo.IsBorderSplit = false;
            this.btnDeleteMemo.IsDirection = false;
            this.btnDeleteMemo.IsDrawBorder = false;
            this.btnDeleteMemo.IsGrass = false;
            this.btnDeleteMemo.IsLocked = false;
            this.btnDeleteMemo.IsPDTable = false;
            this.btnDeleteMemo.IsShowNum = false;
            this.btnDeleteMemo.IsShowPrint = false;
            this.btnDeleteMemo.IsShowStr = false;
            this.btnDeleteMemo.IsSumTable = false;
            this.btnDeleteMemo.Location = new System.Drawing.Point(577, 16);
            this.btnDeleteMemo.MyFont = new System.Drawing.Font("微软雅黑", 16F);
            this.btnDeleteMemo.MyForeColor = System.Drawing.Color.Black;
            this.btnDeleteMemo.MyText = "删除做法";
            this.btnDeleteMemo.MyUpTextMenu = false;
            this.btnDeleteMemo.MyUpTextPos = false;
            this.btnDeleteMemo.Name = "btnDeleteMemo";
            this.btnDeleteMemo.NumValue = null;
            this.btnDeleteMemo.PDTableText = null;
            this.btnDeleteMemo.Selected = false;
            this.btnDeleteMemo.Size = new System.Drawing.Size(105, 86);
            this.btnDeleteMemo.SplitColor = System.Drawing.Color.Empty;
            this.btnDeleteMemo.StrValue = null;
            this.btnDeleteMemo.TabIndex = 5;
            this.btnDeleteMemo.TableText = null;
            this.btnDeleteMemo.TabStop = false;
            this.btnDeleteMemo.Tag1 = null;
            this.btnDeleteMemo.UpFont = new System.Drawing.Font("微软雅黑", 10F);
            this.btnDeleteMemo.Click += new System.EventHandler(this.btnDeleteMemo_Click);
            // 
            // FrmDishPractice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1018, 698);
            this.Controls.Add(this.tlpContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmDishPractice";
            this.pnlPracticeMenu.ResumeLayout(false);
            this.pnlPractices.ResumeLayout(false);
            this.tlpContainer.ResumeLayout(false);
            this.tlpBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfirm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteMemo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
