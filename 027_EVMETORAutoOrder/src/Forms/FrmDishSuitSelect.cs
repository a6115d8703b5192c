/*
 * Loads the set-meal definition for one ordered dish, lets the user choose items from each of its
 * groups, checks the choices and passes them back to the order control. The constructor fetches
 * the matching suits, drops stopped items and sets sale-warning numbers. OnLoad then calls
 * LoadSuitDetail, which reorders the first suit's Items into display order and counts pages before
 * calling LoadGroup. LoadGroup fills a 4-row by 5-column grid: column 0 holds a group header and
 * columns 1 to 4 hold items. All selection state lives in the IsSelected flags of
 * _allSuits[0].Items, which uc_FrmClickEvent changes, Confirm reads and hands to OrderDishItem.
 * Paging depends on the item offset y and the per-page offsets in dirCount, so every page must
 * first be reached in order from page 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.AutoOrder.UCControl;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Win;
using EVMETOR.Win.Controls;
using EVMETOR.Middleware.Models;
using Newtonsoft.Json;
using EVMETOR.Core;

namespace EVMETOR.AutoOrder.Forms
{
    /// <summary>
    /// 菜品套餐选择
    /// </summary>
    public partial class FrmDishSuitSelect : FrmBase
    {
        /// <summary>
        /// Suits whose DishNo equals the ordered dish's number. Only the first entry's Items are
        /// shown, changed by clicks and checked on confirm.
        /// </summary>
        private IList<DishSuitModel> _allSuits;
        private IDishSuitService _dishSuitService;
        private UCOrderDish _ucDish;
        private OrderDishModel _currentDish;
        /// <summary>
        /// Items that LoadGroup has seen selected, matched by FlowId and DishNo. Entries are added
        /// and never removed.
        /// </summary>
        private List<EVMETOR.Middleware.Models.BaseData.DishSuitItemModel> sourceSuitList;
        private IDishWarnService _dishWarnService;
        /// <summary>
        /// 列宽
        /// </summary>
        int _SuitWith = 0;
        /// <summary>
        /// 每页记录数
        /// </summary>
        private int _DishPageSize = 16;
        /// <summary>
        /// 多少页
        /// </summary>
        private int _DishPageCount = 1;
        /// <summary>
        /// 当前页
        /// </summary>
        private int _DishPageIndex = 0;
        /// <summary>
        /// 当前行
        /// </summary>
        int CurrentRowIndex;
        /// <summary>
        /// 当前列
        /// </summary>
        int CurrentColumnIndex;
        /// <summary>
        /// 记录当前访问行数
        /// </summary>
        int y = 0;
        /// <summary>
        /// 记录当前访问行数
        /// </summary>
        Dictionary<int, int> dirCount = new Dictionary<int, int>();
        /// <summary>
        /// Data is loaded synchronously through service proxies. Stopped items are removed from
        /// every suit, but sale-warning numbers are set only on the first suit's items.
        /// </summary>
        public FrmDishSuitSelect(UCOrderDish uc, OrderDishModel orderdish)
        {
            _currentDish = orderdish;
            _ucDish = uc;

            ButtonWidth = 94;
            InitializeComponent();
            _dishSuitService = ServiceProxy.Create<IDishSuitService>();
            _allSuits = _dishSuitService.GetAllDishSuits().ToList().FindAll(x => x.DishNo == _currentDish.ChDishno);
            if (_allSuits != null && _allSuits.Count > 0)
            {
                foreach (DishSuitModel suit in _allSuits)
                {
                    // Items is replaced with the filtered list, so items with IsStoped "Y" never
                    // reach the grid or Confirm.
                    suit.Items = suit.Items.ToList().FindAll(x => x.IsStoped != "Y");
                }
            }
            _dishWarnService = ServiceProxy.Create<IDishWarnService>();
            // Warning records are matched to suit items by DishNoAndSpec.
            IList<DishWarnModel> warnList = _dishWarnService.GetDishWarnForDishes(null);
            if (warnList != null && warnList.Count > 0 && _allSuits != null && _allSuits.Count > 0)
            {
                DishSuitModel suit = _allSuits[0];
                if (suit != null && suit.Items != null && suit.Items.Count > 0)
                {
                    foreach (DishSuitItemModel suitItem in suit.Items)
                    {
                        DishWarnModel warn = warnList.FirstOrDefault(x => x.DishNoAndSpec == suitItem.DishNoAndSpec);
                        if (warn != null)
                        {
                            // Example: NumWarn 10 and NumSale 7 give SaleWarnNumber 3. NumSale 10
                            // gives -1. An item with no warning record gets 0.
                            if (warn.NumSale >= warn.NumWarn)
                            {
                                suitItem.SaleWarnNumber = -1;//-1标记已售完，不可选择套餐明细
                            }
                            else
                            {
                                suitItem.SaleWarnNumber = warn.NumWarn - warn.NumSale;
                            }
                        }
                        else
                        {
                            suitItem.SaleWarnNumber = 0;
                        }
                    }
                }
            }
            // Every item cell starts hidden and sends its clicks to uc_FrmClickEvent. LoadGroup
            // decides later which cells to show. The ButtonForPos header cells are not wired here.
            tlpSuitItem.Controls.OfType<UCDishItem>().ToList().ForEach(x =>
            {
                x.FrmClickEvent += new EventHandler<EventArgs>(uc_FrmClickEvent);
                x.Visible = false;
                x.IsDishSelect = true;
            });
            // Scroll bars are hidden, so paging is done only through the page buttons.
            tlpSuitItem.AutoScroll = true;
            tlpSuitItem.VerticalScroll.Visible = false;
            tlpSuitItem.HorizontalScroll.Visible = false;
            sourceSuitList = new List<DishSuitItemModel>();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            sourceSuitList = new List<DishSuitItemModel>();
            // Index 0 is read without a check, so at least one suit must match the dish.
            LoadSuitDetail(_allSuits[0]);
            tlpSuitItem.GoTop();
        }
        /// <summary>
        /// Keys go straight to the base form; there is no handling of its own.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool b = base.ProcessCmdKey(ref msg, keyData);
            return b;
        }
        /// <summary>
        /// 加载套餐详细
        /// </summary>
        /// <param name="suit"></param>
        private void LoadSuitDetail(DishSuitModel suit)
        {
            
            // Items are grouped by ItemIndex, with default items first and then by FlowId. Groups
            // are sorted by ItemIndex.
            var groups = (from d in suit.Items
                          group d by d.ItemIndex into g
                          select new { ItemIndex = g.Key, Items = g.OrderByDescending(i=>i.IsDefault).ThenBy(i=>i.FlowId).ToList() }).OrderBy(a => a.ItemIndex).ToList();

            // When any item carries group_info JSON, the order_num inside it sets the group order
            // instead. Each group's info is read from its first item. A group whose first item has
            // empty group_info gets no entry, so its items drop out of suit.Items when that list
            // is rebuilt below. Within a group, items are then ordered by FlowId alone.
            if(suit.Items.Count(o=>!string.IsNullOrEmpty(o.group_info))>0)
            {
                groups.Clear();
                var suitItems = new List<DishSuitItemModel>();
                foreach (var item in (from d in suit.Items
                         group d by d.ItemIndex into g
                         select g.Key).ToList())
                {
                    var groupInfo = suit.Items.FirstOrDefault(o => o.ItemIndex == item).group_info;
                    if(!string.IsNullOrEmpty(groupInfo))
                    {
                        var suitGroup = JsonConvert.DeserializeObject<DishSuitGroupModel>(groupInfo);
                        suitItems.Add(new DishSuitItemModel() { ItemIndex = item, order_num = suitGroup.order_num });
                    }
                }
               
                suitItems = suitItems.OrderBy(m => m.order_num).ToList();

                suitItems.ForEach(m =>
                    {
                        groups.Add(new { ItemIndex = m.ItemIndex, Items = suit.Items.Where(x => x.ItemIndex == m.ItemIndex).OrderBy(i => i.FlowId).ToList() });
                    });
            }

            // ccRow counts grid rows. Each group starts a new row and fills up to four item
            // columns. Example: groups of 5 and 3 items give 2 + 1 = 3 rows.
            int ccRow = 0;
            // suit.Items is rebuilt in display order so that LoadGroup can walk it with the single
            // index y, with each group's items kept together. Default items are marked selected
            // during the rebuild.
            suit.Items.Clear();
            groups.ForEach(g =>
            {
                ccRow = ccRow + int.Parse(Math.Ceiling(((decimal)g.Items.Count * 1M) / 4M).ToString());
                g.Items.ForEach(x =>
                {
                    if (x.IsDefault.IsTrue())
                    {
                        x.IsSelected = true;
                    }
                    suit.Items.Add(x);
                });
            });
            _DishPageSize = 16;
            _DishPageCount = 1;
            _DishPageIndex = 0;
            // Each page holds four rows. Example: 3 rows give 1 page and 9 rows give 3 pages. Zero
            // rows still give one page, and the pager panel appears only when there is more than
            // one page.
            _DishPageCount = int.Parse(Math.Ceiling(((decimal)ccRow * 1M) / 4).ToString());
            if (_DishPageCount == 0)
                _DishPageCount = 1;
            if (_DishPageCount > 1)
            {
                this.panelpage.Visible = true;
            }
            LoadGroup(true);
        }
        /// <summary>
        /// 加载组
        /// </summary>
        private void LoadGroup(bool isFirst = false)
        {

            // Before the grid is redrawn, each selected item is added to sourceSuitList unless an
            // entry with the same FlowId and DishNo is already there.
            if (_allSuits[0].Items != null)
            {
                _allSuits[0].Items.ToList().ForEach(x =>
                {
                    if (sourceSuitList.Count(m => m.FlowId == x.FlowId && m.DishNo == x.DishNo) == 0 && x.IsSelected)
                    {
                        sourceSuitList.Add(x);
                    }
                });
            }

            // dirCount maps a page index to the item offset y at which that page starts. A page
            // seen before gets its offset back. For a page not yet seen, y stays where the last
            // load stopped, which is the start of the following page.
            if (dirCount.ContainsKey(_DishPageIndex))
            {
                y = dirCount[_DishPageIndex];
            }
            lbPage.Text = string.Format("共计{0}页，当前第{1}页", _DishPageCount, _DishPageIndex + 1);
            var pageData = _allSuits[0].Items.ToList().Skip(y).Take(_DishPageSize).ToList();
            // A start offset past the last item leaves the grid exactly as it was.
            if (pageData == null || pageData.Count <= 0)
            {
                return;
            }
            bool isTopRow = true;
            // If the item just before y belongs to the same group, the page starts partway through
            // a group. The header at row 0 is then hidden, and row 0 carries on with that group's
            // items.
            if (y > 0)
            {
                if (_allSuits[0].Items[y - 1].ItemIndex == _allSuits[0].Items[y].ItemIndex)
                {
                    isTopRow = false;
                }
            }
            var groups = (from d in pageData
                          group d by d.ItemIndex into g
                          select new { ItemIndex = g.Key, Items = g.OrderByDescending(i => i.IsDefault).ThenBy(i => i.FlowId).ToList() }).OrderBy(a => a.ItemIndex).ToList();

            // All names have two digits, so sorting by Name maps i to btn(11+i). For i from 0 to
            // 19 the cell is at row i/5, column i%5. Column 0 (btn11, btn16, btn21, btn26) holds
            // ButtonForPos headers; the other cells are UCDishItem.
            List<Control> allBtns = tlpSuitItem.Controls.OfType<Control>().ToList().OrderBy(x => x.Name).ToList();
            CurrentRowIndex = 0;
            CurrentColumnIndex = 0;
            int tmpItem = pageData[0].ItemIndex;
            for (var i = 0; i < allBtns.Count; i++)
            {
                // The page's start offset is recorded at the first cell, before y moves on.
                if (i==0)
                {
                    if (dirCount.ContainsKey(_DishPageIndex))
                    {
                        dirCount[_DishPageIndex] = y;
                    }
                    else
                    {
                        dirCount.Add(_DishPageIndex, y);
                    }
                }
                CurrentRowIndex = int.Parse(Math.Floor(((float)i) / 5f).ToString());
                CurrentColumnIndex = (i % 5);
                Control btn = allBtns[i];
                if (CurrentRowIndex == 0 && CurrentColumnIndex == 0 && !isTopRow)
                { //需要隐藏第一行头部
                    btn.Visible = false;
                }
                else if (y >= _allSuits[0].Items.Count)
                {
                    btn.Visible = false;
                }
                else
                {
                    var suitItem = _allSuits[0].Items[y];
                    // Header cells do not use up an item; y advances only in item cells.
                    if (CurrentColumnIndex == 0)
                    {
                        // A header appears only where a new group begins. On later rows of the
                        // same group, column 0 stays blank.
                        if (CurrentRowIndex != 0 && suitItem.ItemIndex == tmpItem)
                        {//只显示每组第一个头部显示组头部信息
                            btn.Visible = false;
                        }
                        else
                        {
                            btn.Visible = true;
                            ButtonForPos btnGroupTitle = (ButtonForPos)btn;
                            tmpItem = suitItem.ItemIndex;
                            decimal changeNum = 1;
                            // changeNum comes from the group_info of the group's first item and
                            // defaults to 1. Example: a group of 5 items with change_num 2 gets
                            // the header "name(5选2)".
                            var currentItem = _allSuits[0].Items.ToList().FindAll(x => x.ItemIndex == suitItem.ItemIndex).FirstOrDefault();
                            if (!string.IsNullOrEmpty(currentItem.group_info))
                            {
                                changeNum = JsonConvert.DeserializeObject<DishSuitGroupModel>(currentItem.group_info).change_num;
                            }
                            int suitCount = _allSuits[0].Items.ToList().FindAll(x => x.ItemIndex == suitItem.ItemIndex).Count;
                            btnGroupTitle.MyText = suitItem.ItemName + string.Format("({0}选{1})", suitCount.ToString(), changeNum.ToString("0"));

                        }

                    }
                    else
                    {
                        // Once the next item belongs to another group, the rest of the row stays
                        // hidden. The next group therefore starts on a fresh row, which matches
                        // the row count made in LoadSuitDetail.
                        if (suitItem.ItemIndex != tmpItem)
                        {
                            btn.Visible = false;
                        }
                        else
                        {
                            if (isFirst)
                            {
                                suitItem.IsSelected = suitItem.IsDefault.IsTrue();
                            }
                            UCDishItem btnControl = ((UCDishItem)btn);
                            btnControl.Visible = true;
                            // The Tag has the form "btn_{DishNo}_{ItemIndex}_{FlowId}";
                            // uc_FrmClickEvent parses it to find the group and the item.
                            btnControl.Tag = "btn_" + _allSuits[0].DishNo + "_" + suitItem.ItemIndex.ToString()+"_"+ suitItem.FlowId.ToString();
                            btnControl.CurrentDish = new DishModel() { ChDishno = suitItem.DishNo, VchDishname = suitItem.DishName, VchSpec = suitItem.Spec, SaleWarnNumber = suitItem.SaleWarnNumber };
                            // The selected look is cleared first. It is restored only when
                            // sourceSuitList holds a selected entry with the same FlowId and
                            // DishNo and the item itself is selected.
                            btnControl.IsSelected = false;

                            if (sourceSuitList != null)
                            {
                                var selectedItem = sourceSuitList.FirstOrDefault(x => x.FlowId == suitItem.FlowId && x.DishNo == suitItem.DishNo);
                                
                                if (selectedItem != null && selectedItem.IsSelected)
                                {
                                    btnControl.IsSelected = suitItem.IsSelected;
                                }
                            }
                            y++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ItemClick
        /// </summary>
        /// <param name="sender"></param>
        private void uc_FrmClickEvent(object sender, EventArgs e)
        {
            // Click handling has three outcomes: a single-choice group moves its pick, a
            // multi-choice group at its limit only allows deselecting, and any other click toggles
            // the item. In each case the button and its model item are kept in step.
            UCDishItem btn = sender as UCDishItem; //获得被点击的Button对象
            
            if (btn == null)
                return;
            // Removing "btn_" and splitting on '_' gives DishNo, ItemIndex and FlowId, in that
            // order.
            string[] arrTag = btn.Tag.ToString().Replace("btn_", string.Empty).Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
            string suitNo = arrTag[0];
            int itemIndex = Convert.ToInt32(arrTag[1]);
            int flowId = Convert.ToInt32(arrTag[2]);
            List<DishSuitItemModel> itemList = _allSuits[0].Items.Where(i=>i.ItemIndex==itemIndex).ToList();
            DishSuitModel selectedSuit = _allSuits.Where(s => s.DishNo.Equals(suitNo)).SingleOrDefault();
            // The number of picks the group allows, taken from its first item's group_info; the
            // default is 1.
            int changeNum = 1;
            var currentItem = itemList.FirstOrDefault();
            if (!string.IsNullOrEmpty(currentItem.group_info))
            {
                changeNum = (int)JsonConvert.DeserializeObject<DishSuitGroupModel>(currentItem.group_info).change_num;
            }
            int isSelectedCount = 0;
            // The count comes from grid buttons whose Tag starts with the group prefix, not from
            // the model. The trailing '_' keeps group 1 from matching a Tag such as "btn_X_12_5".
            tlpSuitItem.Controls.OfType<UCDishItem>().ToList().FindAll(x => x.Tag != null && x.Tag.ToString().StartsWith("btn_" + suitNo + "_" + itemIndex.ToString() + "_")).ForEach(x => {
                if(x.IsSelected)
                    isSelectedCount++;
            });
            //最大多选数量已选
            if (isSelectedCount >= changeNum)
            {
                int itemCount = _allSuits[0].Items.ToList().FindAll(x => x.ItemIndex == itemIndex).Count;
                // In a single-choice group whose pick is taken, every selection in the group is
                // cleared and the toggle at the end then selects the clicked item. Clicking
                // another item moves the pick. Clicking the picked item clears it and then selects
                // it again.
                if (changeNum == 1 && isSelectedCount == changeNum) //说明该组只能单选
                {
                    tlpSuitItem.Controls.OfType<UCDishItem>().ToList().FindAll(x => x.Tag != null && x.Tag.ToString().StartsWith("btn_" + suitNo + "_" + itemIndex.ToString() + "_")).ForEach(x => {
                        if (x.IsSelected)
                        {
                            x.IsSelected = false;
                            x.Invalidate(true);
                        }
                    });
                    _allSuits[0].Items.ToList().FindAll(x => x.ItemIndex == itemIndex).ForEach(x =>
                    {
                        x.IsSelected = false;
                    });
                }
                else
                {
                    // In a multi-choice group at its limit, clicking a selected item deselects it
                    // and lowers the count. Otherwise nothing is selected and a message states the
                    // limit. This path returns before the toggle below.
                    bool isShowTip = false;
                    tlpSuitItem.Controls.OfType<UCDishItem>().ToList().FindAll(x => x.Tag != null && x.Tag.ToString().StartsWith("btn_" + suitNo + "_" + itemIndex.ToString() + "_")).ForEach(x =>
                    {
                        if (x.Name == btn.Name && x.IsSelected)
                        {
                            x.IsSelected = false;
                            x.Invalidate(true);
                            isShowTip = false;
                            isSelectedCount--;
                        }
                        else
                        {
                            isShowTip = true;
                        }
                    });

                    // Example: with itemCount 5 and changeNum 2, the message reads
                    // "套餐设置5选2，已选中2个…".
                    if (isShowTip && isSelectedCount >= changeNum)
                        MsgBox.Information(string.Format("套餐设置{0}选{1}，已选中{1}个，如需继续选择，请先取消其它明细。", itemCount, changeNum), "系统提示");
                    // The model flag for the clicked FlowId is cleared to match its button.
                    _allSuits[0].Items.ToList().FindAll(x => x.ItemIndex == itemIndex).ForEach(x =>
                    {
                        if (x.FlowId == flowId)
                        {
                            if (x.IsSelected)
                            {
                                x.IsSelected = false;
                            }
                        }
                    });
                    return;
                }
            }

            // Below the limit, the clicked button (matched by Name) and the model item with the
            // same FlowId are both toggled.
            tlpSuitItem.Controls.OfType<UCDishItem>().ToList().FindAll(x => x.Tag != null && x.Tag.ToString().StartsWith("btn_" + suitNo + "_" + itemIndex.ToString() + "_")).ForEach(x => {
                if (x.Name == btn.Name)
                {
                    x.IsSelected = !x.IsSelected;
                    x.Invalidate(true);
                }
            });
            _allSuits[0].Items.ToList().FindAll(x => x.ItemIndex == itemIndex).ForEach(x =>
            {
                if (x.FlowId == flowId)
                {
                    x.IsSelected = !x.IsSelected;
                }
            });
        }

        /// <summary>
        /// Dispatches by control Name. The paging PictureBoxes share this handler with the two text
        /// buttons.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            if (ctrl == null)
            {
                return;
            }
            switch (ctrl.Name)
            {
                case "btnConfirm":
                    this.Confirm();
                    break;
                case "btnCancel":
                    this.Close();
                    break;
                case "btnNextPage":
                    ScrollDishSuitContainer(true);
                    break;
                case "btnPreviousPage":
                    ScrollDishSuitContainer(false);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Checks the pick count of every group, turns the selected items into DishSuitSetModel
        /// entries, passes them to the order control and closes the form.
        /// </summary>
        private void Confirm()
        {
            DishSuitModel suit = _allSuits.Where(s => s.DishNo.Equals(_currentDish.ChDishno)).SingleOrDefault();

            if (suit == null)
                return;

            //验证选项是否通过
            //1.获取全部组及每组最大可选数量
            var groups = (from d in suit.Items
                          group d by d.ItemIndex into g
                          select new { groupId=g.Key, ItemIndex = g.Key,ChangeNum=1M, Items = g.OrderByDescending(i=>i.IsDefault).ThenBy(i=>i.FlowId).ToList() }).OrderBy(a => a.ItemIndex).ToList();

            // Uses the same group ordering as LoadSuitDetail, but also keeps change_num and the
            // group id. Without group_info, every group needs exactly one pick.
            if (suit.Items.Count(o => !string.IsNullOrEmpty(o.group_info)) > 0)
            {
                groups.Clear();
                var suitItems = new List<DishSuitItemModel>();
                foreach (var item in (from d in suit.Items
                          group d by d.ItemIndex into g
                          select g.Key).ToList())
                {
                    var groupInfo = suit.Items.FirstOrDefault(o => o.ItemIndex == item).group_info;
                    if (!string.IsNullOrEmpty(groupInfo))
                    {
                        var suitGroup = JsonConvert.DeserializeObject<DishSuitGroupModel>(groupInfo);
                        suitItems.Add(new DishSuitItemModel() { groupId = suitGroup.id, ItemIndex = item, change_num = suitGroup.change_num, order_num = suitGroup.order_num });
                    }
                }
               
                suitItems = suitItems.OrderBy(m => m.order_num).ToList();

                suitItems.ForEach(m =>
                {
                    groups.Add(new { groupId=m.groupId, ItemIndex = m.ItemIndex, ChangeNum=m.change_num, Items = suit.Items.Where(x => x.ItemIndex == m.ItemIndex).OrderByDescending(i => i.IsDefault).ThenBy(i => i.FlowId).ToList() });
                });
            }

            //2.循环组&组内项是否选择?
            int groupIndex = 1;
            // Each group needs exactly ChangeNum picks; too few or too many is rejected. Example:
            // a second group of 3 items allowing 2, with 1 picked, shows a message naming group 2,
            // "3选2" and count 1, and nothing is ordered.
            foreach (var item in groups)
            {
                int isSelectCount=0;
                _allSuits[0].Items.ToList().FindAll(x => x.ItemIndex == item.ItemIndex).ForEach(x =>
                {
                    if (x.IsSelected)
                    {
                        isSelectCount++;
                    }
                });
                if (isSelectCount != item.ChangeNum)
                {
                    MsgBox.Information(string.Format("第{0}项({1}选{2})当前选择数量为：{3}不满足要求", groupIndex.ToString(), item.Items.Count, item.ChangeNum.ToString("0"), isSelectCount), "系统提示");
                    return;
                }
                groupIndex++;
            }

            List<string> itemNamelist = tlpSuitItem.Controls.OfType<ButtonForPos>().Where(b => b.Selected == true).Select(b => b.Name).ToList();
            // The selected items are mapped in suit.Items order. SuitGroupId starts as the item's
            // ItemIndex.
            List<DishSuitItemModel> suitItemsList = suit.Items.ToList().FindAll(x =>x.IsSelected);
            List<DishSuitSetModel> resultList = suitItemsList.Select(i => new DishSuitSetModel()
                {
                    Default = i.IsDefault,
                    Dishno = i.DishNo,
                    FlowID = i.FlowId,
                    Num = i.Num,
                    PriceAdd = i.PriceAdd,
                    Spec = i.Spec,
                    NumChange = i.NumChange,
                    Suititem = i.ItemIndex,
                    SuitGroupId=i.ItemIndex,
                    groupInfo=i.group_info,
                    Suitno = suit.DishNo,
                    SpecChange = i.SpecChange,
                    DishnoChange = i.DishChange
                }).ToList();

            //重新设置组ItemIndex
            int indexTmp = 1;
            // This branch runs only when every selected item has group_info, and an empty list
            // also meets that test. SuitGroupId then takes the group id and Suititem is renumbered
            // 1 to n in list order before the list is sorted by SuitGroupId. Example: three picks
            // get Suititem 1, 2 and 3 before sorting.
            if (resultList.Count(x => !string.IsNullOrEmpty(x.groupInfo)) == suitItemsList.Count)
            {
                resultList.ForEach(x =>
                {
                    if (!string.IsNullOrEmpty(x.groupInfo))
                    {
                        var groupModel = JsonConvert.DeserializeObject<DishSuitGroupModel>(x.groupInfo);
                        if (groupModel != null)
                        {
                            x.SuitGroupId = groupModel.id;
                        }
                    }
                    x.Suititem = indexTmp;
                    indexTmp++;
                });
                resultList = resultList.OrderBy(x => x.SuitGroupId).ToList();
            }
            // The suit number and result list go to the order control with an empty second
            // argument, and the form closes.
            _ucDish.OrderDishItem(suit.DishNo, string.Empty, resultList);

            this.Close();
        }

        /// <summary>
        /// Moves one page forward or back, wrapping at both ends.
        /// </summary>
        private void ScrollDishSuitContainer(bool next)
        {
            if (next)
            {
                // Going next from the last page wraps to page 0, whose recorded offset is always
                // 0.
                if (_DishPageIndex == _DishPageCount - 1)
                {
                    _DishPageIndex = 0;
                }
                else
                {
                    _DishPageIndex++;
                }
                LoadGroup();
            }
            else
            {
                if (_DishPageIndex == 0)
                {
                    // Going back from page 0 wraps to the last page, whose start offset is unknown
                    // until the pages before it have been laid out. The loop loads each page in
                    // between to carry y forward, unless dirCount already holds the last page.
                    // Example: with 3 pages on the first wrap, page 1 is loaded, then page 2 loads
                    // from where page 1 ended.
                    while (_DishPageIndex < _DishPageCount - 2 && !dirCount.ContainsKey(_DishPageCount - 1))
                    {
                        _DishPageIndex++;
                        LoadGroup();
                    }
                    _DishPageIndex = _DishPageCount - 1;
                }
                else
                {
                    // A lower page has always been visited already, so LoadGroup restores its
                    // offset from dirCount.
                    _DishPageIndex--;
                }
                LoadGroup();
            }
        }

        #region
        /// <summary>
        /// Button大小
        /// </summary>
        public int ButtonWidth { get; private set; }
        #endregion
    }
}
