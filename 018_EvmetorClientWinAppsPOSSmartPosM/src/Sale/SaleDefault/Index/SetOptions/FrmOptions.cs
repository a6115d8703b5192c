/*
 * Lets the cashier choose spec, taste and condiment options for one order line, then writes the
 * checked entries back to SaleItemData.AttachPropertyItemList. The constructor sizes and places
 * the dialog from the main form's chooseView.areaRight. OnLoad flattens the item's property groups
 * into m_PropertyItemData and marks the choices already saved, and OnShown fills three list grids
 * page by page. Grid taps change Checked, Quantity or Price on entries shared with
 * m_PropertyItemData, which Save filters. Paging uses fake entries (ItemId -98 pads a page, -99
 * shows '<', -100 shows '>'); OpenWay 0 closes through DialogResult, while any other value hides
 * the form for reuse through loadrefresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.Common;
using System.Windows.Forms;
using Microsoft.WinControls;
using Microsoft.WinControls.Base;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.ListView;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.ViewChoose;
using Evmetor.Client.WinApps.POS.SmartPos.Properties;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using System.IO;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.SetOptions
{
    public partial class FrmOptions : FlatDialogBase
    {
        #region 支持属性

        /// <summary>
        /// 菜品属性列数
        /// </summary>
        protected int ColumnCount { get { return m_columnCount; } set { m_columnCount = value; } }

        /// <summary>
        /// The order line being edited. OnLoad, loadrefresh and initData all read it, so it must be
        /// assigned before the form loads. Save replaces its AttachPropertyItemList with the
        /// checked entries.
        /// </summary>
        public SaleItemData SaleItemData { get; set; }

        public string DefaultPropertyCode { get; set; }
        #endregion

        #region 内部变量
        /// <summary>
        /// 属性栏目数
        /// </summary>
        private int m_columnCount = 6;

        /// <summary>
        /// Supplies chooseView.areaRight bounds and Caller, which the constructor uses to size and
        /// place the dialog.
        /// </summary>
        private FrmMain mainForm;
        /// <summary>
        /// 口味设置位置
        /// 0=口味、加料
        /// 1=加料、口味
        /// </summary>
        private int m_optionTasteOrder;
        /// <summary>
        /// 口味
        /// </summary>
        private PaginationResult<List<AttachPropertyItemData>> m_pageTastData = new PaginationResult<List<AttachPropertyItemData>> { PageIndex = 0 };
        /// <summary>
        /// 加料
        /// </summary>
        private PaginationResult<List<AttachPropertyItemData>> m_pageMaterialData = new PaginationResult<List<AttachPropertyItemData>> { PageIndex = 0 };

        /// <summary>
        ///  规格
        /// </summary>
        private PaginationResult<List<AttachPropertyItemData>> m_pageSpecData = new PaginationResult<List<AttachPropertyItemData>> { PageIndex = 0 };

        /// <summary>
        /// 规格当前页码
        /// </summary>
        private int m_spec_cur_page;
        /// <summary>
        /// 全部属性明细
        /// </summary>
        private List<AttachPropertyItemData> m_PropertyItemData;
        /// <summary>
        /// 规格属性
        /// </summary>
        private List<AttachPropertyItemData> m_CopySpecItemData;
        /// <summary>
        /// 规格属性
        /// </summary>
        private List<AttachPropertyItemData> m_SpecItemData;

        /// <summary>
        /// 口味属性
        /// </summary>
        private List<AttachPropertyItemData> m_CopyTasteItemData;
        /// <summary>
        /// 口味属性
        /// </summary>
        private List<AttachPropertyItemData> m_TasteItemData;

        /// <summary>
        /// 加料属性
        /// </summary>
        private List<AttachPropertyItemData> m_CopyMaterialItemData;
        /// <summary>
        /// 加料属性
        /// </summary>
        private List<AttachPropertyItemData> m_MaterialItemData;
        /// <summary>
        /// 属性分组
        /// </summary>
        private List<AttachPropertyData> m_properties;

        /// <summary>
        /// Navigator group whose entries the taste grid shows at start; NavTasteData sets it to the
        /// first group after sorting.
        /// </summary>
        private AttachPropertyData m_currentTaste;
        private AttachPropertyData m_currentMaterial;
        /// <summary>
        /// PropertyId of the group last shown, so selecting the same group again is ignored and
        /// does not reset paging. NavTasteData overwrites the -99 start value with the first
        /// group's id.
        /// </summary>
        private long m_lastTasteId = -99;
        /// <summary>
        /// Same role as m_lastTasteId for the condiment navigator.
        /// </summary>
        private long m_lastMaterialId = -99;
        /// <summary>
        /// 0 means a modal dialog closed through DialogResult. Any other value means the form is
        /// only hidden on close or save, is refilled through loadrefresh, and reports saves through
        /// sparameter.
        /// </summary>
        public int OpenWay;
        #endregion
        public delegate void Sparameter();
        /// <summary>
        /// Raised by Save only when OpenWay is not 0, after AttachPropertyItemList has been
        /// replaced, so listeners can read the new choices before the form hides.
        /// </summary>
        public event Sparameter sparameter;

        #region 构造函数
        /// <summary>
        /// Sizes and places the dialog over chooseView.areaRight. Order matters: contentPanel width
        /// is derived from the form width set just before it, and the OpenWay 1 branch overrides
        /// position, width and ColumnCount last.
        /// </summary>
        public FrmOptions(FrmMain _mainForm, ChooseView _view, string _defaultPropertyCode = "all", int openWay = 0)
        {
            this.OpenWay = openWay;
            this.mainForm = _mainForm;
            this.DefaultPropertyCode = _defaultPropertyCode;
            InitializeComponent();
            // Manual start position makes the Location assigned further down take effect instead
            // of a default or centred position.
            this.StartPosition = FormStartPosition.Manual;
            // GAP becomes the x coordinate of Location when OpenWay is 0.
            int GAP = 0;
            // A right area 800 px wide or less gives the dialog the whole main form width; GAP is
            // 58 unless Caller is "desk", where it stays 0.
            if (this.mainForm.chooseView.areaRight.Width <= 800)
            {
                if (mainForm.Caller != "desk")
                {
                    GAP = 58;
                }
                if (mainForm.Width > 900)
                {
                    // Shifts contentPanel right by half of chooseView's width beyond 900. E.g.
                    // chooseView 1100 px wide moves it (1100 - 900) / 2 = 100 px, from x 10 to
                    // 110.
                    this.contentPanel.Location = new Point(this.contentPanel.Location.X + (this.mainForm.chooseView.Width - 900) / 2, this.contentPanel.Location.Y);
                }
                this.Width = mainForm.Width;
            }
            else
            {

                if (mainForm.Caller != "desk")
                {
                    // Wide right area: the dialog lines up with areaRight's x position plus 58,
                    // e.g. areaRight at x 300 gives GAP 358.
                    GAP = this.mainForm.chooseView.areaRight.Location.X + 58;
                }
                else
                {
                    // For the "desk" caller the dialog starts exactly at areaRight's x position.
                    GAP = this.mainForm.chooseView.areaRight.Location.X;
                }
                this.Width = this.mainForm.chooseView.areaRight.Width;
            }
            // contentPanel sits at (10,10), so it takes the form width minus 20 for a 10 px border
            // on each side, capped at 880; e.g. form width 860 gives 840.
            if (this.Width > 900)
            {
                this.contentPanel.Width = 880;
            }
            else
            {
                this.contentPanel.Width = this.Width - 20;
            }

            this.Height = this.mainForm.chooseView.areaRight.Height;

            // Same 10 px border top and bottom; e.g. a 700 px high areaRight gives a 680 px
            // contentPanel.
            this.contentPanel.Height = this.Height - 20;
            // OpenWay 1 pins the dialog at (0,0). When areaRight is under 900 px, each grid row
            // drops to 5 columns and contentPanel fits areaRight; the form width then follows,
            // e.g. areaRight 850 gives contentPanel 830 and form 850. ColumnCount must change
            // here, before OnLoad builds the grid columns from it.
            if (this.OpenWay == 1)
            {
                this.Location = new Point(0, 0);
                this.contentPanel.Location = new Point(10, 10);
                if (this.mainForm.chooseView.areaRight.Width < 900)
                {
                    this.ColumnCount = 5;
                    this.contentPanel.Width = this.mainForm.chooseView.areaRight.Width - 20;
                }
                this.Width = this.contentPanel.Width + 20;
            }
            else
            {
                if (mainForm.Caller != "desk")
                {
                    // Vertical offset below areaRight's top is 50 px for normal callers and 65 px
                    // for the "desk" caller.
                    this.Location = new Point(GAP, this.mainForm.chooseView.areaRight.Location.Y + 50);
                }
                else
                {
                    this.Location = new Point(GAP, this.mainForm.chooseView.areaRight.Location.Y + 65);
                }
            }




            IsShowCloseButton = true;
            // Reads the saved layout order (0 puts taste above condiments, any positive value
            // swaps them). If the stored text is not an integer, TryParse leaves
            // m_optionTasteOrder at 0.
            int.TryParse(SQLiteSystemParmProxy.GetValue("OptionTasteOrder", "0", -1), out m_optionTasteOrder);
            // Applied in the constructor so the swapped panels are already in place for the first
            // layout; the later call in OnLoad returns early through ChangeUI's guard.
            ChangeUI();
        }
        #endregion

        /// <summary>
        /// Left empty without calling base.OnActivated, so activating this form does not raise its
        /// Activated event.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
        }

        #region 页面加载

        #region Frm加载事件 + void LoadPublicPoint()
        /// <summary>
        /// 菜品选项页面加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Order of these steps matters: InitSaleData builds m_PropertyItemData, the spec
            // filter needs it, and initFace needs the filtered list to decide whether the spec
            // rows are hidden.
            ChangeUI();
            // Reads SaleItemData, so a null SaleItemData at this point stops the load.
            InitSaleData(this.SaleItemData);
            // Exact, case-sensitive match on "spec". Where/ToList keeps the same entry objects, so
            // checking a spec here is seen by Save and ShowData through m_PropertyItemData.
            this.m_SpecItemData = m_PropertyItemData.Where(x => x.PropertyCode == "spec").ToList();
            this.initFace();
            // Grid columns are built here from ColumnCount; the grids get their data only later,
            // when OnShown calls initData.
            SetGridSpecStyle();
            SetGridTasteStyle();
            SetGridMaterialStyle();
        }

        /// <summary>
        /// 按传入的菜品重新加载选项
        /// </summary>

        public void loadrefresh(SaleItemData _saleItemData)
        {
            // Refills a hidden, reused form for another order line. The property is assigned first
            // because GetAllItems reads the property and not the argument passed to InitSaleData.
            this.SaleItemData = _saleItemData;
            InitSaleData(this.SaleItemData);
            this.m_SpecItemData = m_PropertyItemData.Where(x => x.PropertyCode == "spec").ToList();

            // No specs: both spec rows are hidden, the taste header moves up to row 1 and its grid
            // to row 2 spanning rows 2 to 4, so the taste grid takes the height freed by the spec
            // rows.
            if (m_SpecItemData == null || m_SpecItemData.Count < 1)
            {
                plSpec.Visible = false;
                pldgspec.Visible = false;
                tblmain.SetRow(pltaste, 1);
                tblmain.SetRow(pldgtaste, 2);
                tblmain.SetRowSpan(pldgtaste, 3);
                // Rebuilt after the row change because ItemTasteHeight, the card size and the
                // taste page size all derive from dgtaste's height.
                SetGridTasteStyle();

            }
            else
            {
                // Specs present: restores the taste panels to rows 3 and 4 with a span of 1,
                // undoing an earlier no-spec layout.
                plSpec.Visible = true;
                pldgspec.Visible = true;
                tblmain.SetRow(pltaste, 3);
                tblmain.SetRow(pldgtaste, 4);
                tblmain.SetRowSpan(pldgtaste, 1);
                SetGridTasteStyle();
            }
            // Reloads picture, labels and all three grids for the new line, resetting every grid
            // to its first page.
            this.initData();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // Starts from the base window parameters and ORs in one extended-style bit, so
                // none of the base class's styles are lost.
                CreateParams paras = base.CreateParams;
                paras.ExStyle |= 0x02000000;
                return paras;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Data loading waits until the form is first shown; initData fills the picture, labels
            // and all three grids using page sizes taken from the grids' current heights.
            this.initData();
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void initFace()
        {

            this.KeyPreview = true;//是否允许键盘事件获取把此属性setTrue
            // With KeyPreview on, Enter and Escape reach frm_keyDown even while a grid has focus.
            // Subscribed here, so each call of initFace adds the handler once more.
            this.KeyDown += new KeyEventHandler(frm_keyDown);

            // Both a direct tap and a pick from the navigator's popup list go through the same
            // selection handler.
            this.nvgtaste.AfterSelect = nvgtaste_afterSelect;
            this.nvgtaste.AfterPopupFormSelect = nvgtaste_afterSelect;

            this.nvgmaterial.AfterSelect = nvgmaterial_afterSelect;
            this.nvgmaterial.AfterPopupFormSelect = nvgmaterial_afterSelect;

            // Only hides the spec rows; showing them again for a line with specs is done by
            // loadrefresh.
            if (m_SpecItemData == null || m_SpecItemData.Count < 1)
            {
                plSpec.Visible = false;
                pldgspec.Visible = false;
                tblmain.SetRow(pltaste, 1);
                tblmain.SetRow(pldgtaste, 2);
                tblmain.SetRowSpan(pldgtaste, 3);
            }
        }
        #endregion

        /// <summary>
        /// Fills everything that depends on SaleItemData; it must run after InitSaleData and the
        /// spec filter, because ShowData and SpecView read the lists those build.
        /// </summary>
        public void initData()
        {
            // A missing picture file keeps the current picture, so a reused form can still show
            // the previous dish's image.
            if (File.Exists(this.SaleItemData.ItemData.PictureData.FileName))
            {
                Image _oldImage = this.picdish.BackgroundImage;
                // Image.FromFile keeps the file locked while the image lives; copying it into a
                // new Bitmap and disposing the loaded image inside using releases the file. The
                // old background is disposed only after the new one is assigned, so the PictureBox
                // never shows a disposed image.
                using (Image _fileImage = System.Drawing.Image.FromFile(this.SaleItemData.ItemData.PictureData.FileName))
                {
                    this.picdish.BackgroundImage = new Bitmap(_fileImage);
                }
                if (_oldImage != null)
                {
                    _oldImage.Dispose();
                }
            }

            this.lbName.Text = this.SaleItemData.ItemName;
            // OriginalPrice with two decimals, e.g. 12 becomes ¥12.00.
            this.lbprice.Text = "¥" + SaleItemData.OriginalPrice.ToString("0.00");
            // A null FavStatus means no promotion name, and the label is hidden when its text is
            // empty.
            this.lbpromotion.Text = this.SaleItemData.ItemData.FavStatus == null ? "" : this.SaleItemData.ItemData.FavName;
            this.lbpromotion.Visible = (this.lbpromotion.Text == "" ? false : true);
            // Memo line is rebuilt from the entries that InitSaleData marked as checked.
            ShowData();

            // Spec page size is one grid row of ColumnCount slots, e.g. 6; when there is more than
            // one page, SpecView keeps one slot for '>'.
            this.m_pageSpecData.PageSize = this.ColumnCount;
            this.m_pageSpecData.PageIndex = 1;
            SpecView();

            // Both navigators are rebuilt on every call, which also returns each grid to its first
            // group and page 1.
            this.NavTasteData();
            this.NavMaterialData();
        }
        #endregion

        #region 加载初始数据
        public void InitSaleData(SaleItemData _saleItemData)
        {
            // GetAllItems also replaces m_properties, the group list both navigators are built
            // from.
            this.m_PropertyItemData = GetAllItems(_saleItemData); ;
            // A null AttachPropertyItemList on the order line is treated as empty, because it is
            // iterated for every item.
            List<AttachPropertyItemData> _TempAttachPropertyItemList = _saleItemData.AttachPropertyItemList ?? new List<AttachPropertyItemData>();
            foreach (AttachPropertyItemData itemData in m_PropertyItemData)
            {
                // Each entry is reset before matching, so only entries present in the saved
                // selection end up checked. A match needs the same PropertyCode and
                // PropertyItemId; if several saved entries match, the last one's Quantity stays.
                itemData.Checked = "0";
                foreach (AttachPropertyItemData apid in _TempAttachPropertyItemList)
                {
                    if (itemData.PropertyCode == apid.PropertyCode && itemData.PropertyItemId == apid.PropertyItemId)
                    {
                        itemData.Quantity = apid.Quantity;
                        itemData.Checked = "1";
                    }
                }

            }

        }

        /// <summary>
        /// 从菜品属性列表中获取属性菜品列表
        /// </summary>
        /// <param name="_saleItemData"></param>
        /// <returns></returns>
        private List<AttachPropertyItemData> GetAllItems(SaleItemData _saleItemData)
        {
            // Collects property groups: a group with sub-groups in Properties is replaced by those
            // sub-groups, one level deep, and any other group is taken as it is.
            List<AttachPropertyData> _ItemAttachPropertyList = new List<AttachPropertyData>();
            #region 组织属性菜品列表

            // Reads the form's SaleItemData property rather than the parameter, so callers must
            // assign the property first.
            foreach (AttachPropertyData attPropertyData in SaleItemData.ItemData.AttachPropertyList)
            {
                if (attPropertyData.Properties != null && attPropertyData.Properties.Count > 0)
                {
                    foreach (AttachPropertyData att in attPropertyData.Properties)
                    {
                        _ItemAttachPropertyList.Add(att);
                    }
                    continue;
                }
                _ItemAttachPropertyList.Add(attPropertyData);
            }
            // Kept for NavTasteData and NavMaterialData, which add their 全部 groups to this list
            // and filter it by PropertyCode.
            this.m_properties = _ItemAttachPropertyList;
            // Entity.GetChildList gathers every group's Items into one list; the result of
            // Serial.Copy replaces it, and all later edits work on that result.
            List<AttachPropertyItemData> items = Entity.GetChildList<AttachPropertyData, AttachPropertyItemData>(_ItemAttachPropertyList, "Items");
            items = Serial.Copy(items) as List<AttachPropertyItemData>;
            // Prices changed earlier through PriceTaste or PriceMaterial are stored on the saved
            // entries; copying Price and VipPrice onto entries that match on all five keys keeps
            // those prices when the dialog is opened again.
            if (SaleItemData.AttachPropertyItemList != null)
            {
                foreach (var item in SaleItemData.AttachPropertyItemList)
                {
                    var copyItem = items.Find(f => f.PropertyId == item.PropertyId && f.PropertyCode == item.PropertyCode && f.PropertyItemId == item.PropertyItemId
                    && f.PropertyItemCode == item.PropertyItemCode && f.ItemId == item.ItemId);
                    if (copyItem != null)
                    {
                        copyItem.Price = item.Price;
                        copyItem.VipPrice = item.VipPrice;

                    }
                    

                }
            }
           
            #endregion
            return items;
        }

        /// <summary>
        /// 显示规格菜品物料口味小作法
        /// </summary>
        private void ShowData()
        {
            // Lists checked entries in m_PropertyItemData order as "(name xqty) "; a zero
            // Quantity, as left on tastes and specs that were never given one, is shown as 1.
            List<AttachPropertyItemData> _Items = m_PropertyItemData.Where(x => x.Checked == "1").ToList();

            string strMemo = "";
            foreach (AttachPropertyItemData _data in _Items)
            {
                // The length check runs before each append, so the text can pass 80 characters by
                // one entry, and '...' is added only when another entry remains. E.g. eight
                // 10-character entries reach 80, so a ninth entry is shown as '...'.
                if (strMemo.Length >= 80)
                {
                    strMemo += "...";
                    break;
                }
                strMemo += "(" + _data.PropertyItemName + "x" + (_data.Quantity == 0 ? 1 : _data.Quantity) + ") ";
            }
            this.lbmemo.Text = strMemo;
        }



        #region 切换模式 + void buttons_click（切换模式、取消、确定）
        /// <summary>
        /// 切换模式 和 确认按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttons_click(object sender, EventArgs e)
        {
            // Logs every click with the control's name and text, then dispatches on Name, so
            // renaming one of these labels in the designer disconnects its action.
            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]", (sender as Control).Name, (sender as Control).Text));
            switch ((sender as Control).Name)
            {
                case "btnConfirm":
                    this.Save();
                    break;
                case "btnclear":
                    this.ClearStatus();
                    break;
                case "btnClose":
                // btnClose shares this branch with btnExit. OpenWay 0 sets DialogResult to Cancel,
                // which closes a modal dialog; any other value only hides the form so loadrefresh
                // can refill it.
                case "btnExit":
                    {
                        if (OpenWay == 0)
                        {
                            this.DialogResult = DialogResult.Cancel;
                        }
                        else
                        {
                            this.Visible = false;
                        }

                        break;
                    }

                case "lblChange":
                    // lblChange swaps the taste and condiment areas and saves that order.
                    this.ChangeClick();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 清除按钮  +  ButtonClearStatus_Click

        /// <summary>
        /// 清除已选属性
        /// </summary>
        public void ClearStatus()
        {
            // Unchecks every entry, except that when the dish has a ChildSpecName, spec entries
            // (PropertyCode or PropertyItemCode equal to spec, ignoring case) keep their state.
            // Condiment quantities go back to zero, matching the grid rule that a checked
            // condiment has a positive quantity.
            foreach (AttachPropertyItemData _thisData in m_PropertyItemData)
            {
                if (String.IsNullOrEmpty(SaleItemData.ItemData.ChildSpecName) || !(_thisData.PropertyCode.ToLower().Equals("spec") || (_thisData.PropertyItemCode != null && _thisData.PropertyItemCode.ToLower().Equals("spec"))))
                {
                    _thisData.Checked = "0";
                    if (_thisData.PropertyCode.ToLower().Equals("condiments"))
                    {
                        _thisData.Quantity = decimal.Zero;
                    }
                }
            }
            // All three views rebuild their pages from m_SpecItemData, m_TasteItemData and
            // m_MaterialItemData, which share entries with m_PropertyItemData, so the cleared
            // state shows at once, together with an empty memo.
            this.SpecView();
            TasteView();
            MaterialView();
            ShowData();
        }
        #endregion



        #region 保存菜品属性信息 + void Save()
        /// <summary>
        /// 保存菜品属性信息
        /// </summary>
        private void Save()
        {

            // Selection is read from m_PropertyItemData, not from the page lists, which is why
            // each grid tap also updates the matching entry in the full lists.
            List<AttachPropertyItemData> _Items = m_PropertyItemData.Where(x => x.Checked == "1").ToList();

            // A failed check leaves the form open and SaleItemData unchanged.
            if (!ValidateData(_Items))
            {
                return;
            }
            SaleItemData.AttachPropertyItemList = _Items;
            // OpenWay 0: setting DialogResult closes the modal dialog with OK. Otherwise
            // sparameter listeners are told first, then the form is hidden for reuse.
            if (OpenWay == 0)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                if (this.sparameter != null)
                {
                    this.sparameter();
                }
                this.Visible = false;
            }
        }
        public void ClearCheckStatus()
        {
            // Applies the ClearStatus unchecking rule to a list freshly returned by GetAllItems;
            // that call also replaces m_properties.
            List<AttachPropertyItemData> _attItemDataList = GetAllItems(SaleItemData);
            List<AttachPropertyItemData> _Items = new List<AttachPropertyItemData>();

            foreach (AttachPropertyItemData _thisData in _attItemDataList)
            {
                if (String.IsNullOrEmpty(SaleItemData.ItemData.ChildSpecName) || !(_thisData.PropertyCode.ToLower().Equals("spec") || (_thisData.PropertyItemCode != null && _thisData.PropertyItemCode.ToLower().Equals("spec"))))
                {
                    _thisData.Checked = "0";
                    if (_thisData.PropertyCode.ToLower().Equals("condiments"))
                    {
                        _thisData.Quantity = decimal.Zero;
                    }
                }
            }

        }
        #endregion

        #region 切换模式 + void ChangeClick()
        /// <summary>
        /// 切换模式
        /// </summary>
        private void ChangeClick()
        {
            // Flips the stored order between 0 and 1 (a stored 2 would become 1), saves it through
            // SQLiteSystemParmProxy so the next dialog opens the same way, then moves the
            // controls.
            if (m_optionTasteOrder == 0)
            {
                m_optionTasteOrder++;
            }
            else
            {
                m_optionTasteOrder--;
            }
            SQLiteSystemParmProxy.SetValue("OptionTasteOrder", m_optionTasteOrder.ToString(), -1);
            ChangeUI();
        }

        private void ChangeUI()
        {
            // Any positive order puts the taste navigator, label and grid into the condiment
            // panels and the condiment ones into the taste panels. The panels keep their table
            // rows; only their contents move.
            if (m_optionTasteOrder > 0)
            {
                // nvgmaterial already sitting in pltaste means the swap is done; returning stops a
                // repeated call, such as the one in OnLoad, from swapping back.
                if (this.nvgmaterial.Parent.Name == "pltaste") return;
                this.nvgtaste.Parent = this.plmaterial;
                this.lbltaste.Parent = this.plmaterial;
                this.nvgmaterial.Parent = this.pltaste;
                this.lblmaterial.Parent = this.pltaste;
                this.dgtaste.Parent = this.pldgmaterial;
                this.dgmaterial.Parent = this.pldgtaste;
            }
            else
            {
                // Same guard for the default order: nvgmaterial in plmaterial means nothing has to
                // move.
                if (this.nvgmaterial.Parent.Name == "plmaterial") return;
                this.nvgtaste.Parent = this.pltaste;
                this.lbltaste.Parent = this.pltaste;
                this.nvgmaterial.Parent = this.plmaterial;
                this.lblmaterial.Parent = this.plmaterial;
                this.dgtaste.Parent = this.pldgtaste;
                this.dgmaterial.Parent = this.pldgmaterial;
            }

        }
        #endregion
        #endregion

        #region 验证数据 + bool ValidateData(List<AttachPropertyItemData> _attItemDataList)
        /// <summary>
        /// 验证数据
        /// </summary>
        /// <param name="_attItemDataList"></param>
        /// <returns></returns>
        private bool ValidateData(List<AttachPropertyItemData> _attItemDataList)
        {
            ItemData _itemData = SaleItemData.ItemData;
            bool flag = true;
            // Lines whose ItemData has a ParentId above 0 are accepted without checks.
            if (_itemData.ParentId > 0)
                return flag;

            // A spec is required only when Entity.GetChildObject finds a group coded spec on the
            // item's own AttachPropertyList while none of the selected entries carries that code;
            // the user is told and Save stops there.
            if (Entity.GetChildObject<AttachPropertyData>(_itemData.AttachPropertyList, "PropertyCode", "spec", "=") != null && Entity.GetChildObject<AttachPropertyItemData>(_attItemDataList, "PropertyCode", "spec", "=") == null)
            {
                MessageBox.Show("您必须选一个规格", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return flag;
        }
        #endregion


        #region Disposed 方法 + void Dispose(bool disposing)
        /// <summary>
        /// 释放窗体使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, that is when Dispose is called
            // from code.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
        #endregion
     

        #region 窗体键盘事件  + void frm_keyDown(object sender, KeyEventArgs e) 
        /// <summary>
        /// 窗体键盘事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frm_keyDown(object sender, KeyEventArgs e)
        {
            // Enter saves just like the confirm button. Escape closes the form just like the
            // close button.
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Enter also runs ValidateData, so a missing spec shows the message instead of
                    // closing the form.
                    Save();
                    break;
                case Keys.Escape:
                    if (OpenWay == 0)
                    {
                        this.DialogResult = DialogResult.Cancel;
                    }
                    else
                    {
                        this.Visible = false;
                    }
                    break;
            }

        }
        #endregion


    #region 规格明细页面
        private void SetGridSpecStyle()
        {
            // Turns dgspec into a list-view grid of ColumnCount rich-label columns, each cell
            // drawing one spec card; called once from OnLoad.
            int columnsCount = ColumnCount;
      
            DataGridViewEx gridView = dgspec;
            gridView.Columns.Clear();

            gridView.CrossColumns.Clear();
            gridView.ViewMode = GridViewMode.List;
            gridView.VirtualMode = true;
            gridView.ScrollBars = ScrollBars.None;
            gridView.SuppressKeyPress = true;
            gridView.IsRepairBorder = true;
            gridView.RowHeadersVisible = false;
            gridView.AutoGenerateColumns = false;
            gridView.AllowUserToAddRows = false;
            gridView.AllowUserToResizeColumns = false;
            gridView.AllowUserToResizeRows = false;
            gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
           
            gridView.MultiSelect = false;
            gridView.HideSelection = false;
            gridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            gridView.BorderStyle = System.Windows.Forms.BorderStyle.None;

            gridView.IsDrawCellOutBorder = true;
            gridView.ShowCellToolTips = false;

            // Row height and card height come from ItemHeight, which reads dgspec's current
            // height, so the grid must have its laid-out size when this runs.
            gridView.ListViewItemParameters.Height = gridView.MinRowHeight = ItemHeight;
            gridView.RowTemplate.Height = gridView.ListViewItemParameters.Height;

            gridView.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            gridView.Font = new Font("微软雅黑", 12);

            gridView.BackgroundColor = Color.White;

            gridView.CellBorderColor = Color.White;
            gridView.CellBorderWidth = 0;


            gridView.SelectedCellBorderColor = Color.Transparent;
            gridView.SelectedCellBorderWidth = 0;

            gridView.IsIgnoreCurrentCellBackground = true;

            gridView.ColumnHeadersVisible = false;
            gridView.ColumnHeadersHeight = 4;
            // ColumnHeaderRowCount follows ColumnCount, as does the number of CrossColumns added
            // below.
            gridView.ColumnHeaderRowCount = ColumnCount;
            gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            gridView.CellBorderStyle = DataGridViewCellBorderStyle.None;



            gridView.ListViewItemParameters.Space = 5;
            gridView.ListViewItemParameters.Radius = 8;

            gridView.DisableForeColor = Color.Gray;
            gridView.DisableBackColor = Color.White;
            gridView.DisableBorderWidth = 5;
            gridView.DisableCircleScale = 8;
            gridView.DisableFont = new Font("微软雅黑", 24, FontStyle.Bold);
            gridView.BeforeButtonClick = dgspec_buttonClick;

            // Text and colours of each card part come from GetCellSpecItemContent; selection and
            // paging taps go through dgspec_afterCellRightMouseDownClick.
            gridView.GetCellItemContentHandler = GetCellSpecItemContent;

            gridView.CellFormatting += new DataGridViewCellFormattingEventHandler(dgspec_cellFormatting);

            gridView.AfterCellMouseDownClick += dgspec_afterCellRightMouseDownClick;

            for (int i = 0; i < columnsCount; i++)
            {
                DataGridViewRichLabelColumnEx col = new DataGridViewRichLabelColumnEx();
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.CellPadding = new Padding(3);
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
               
                // Names C0, C1 and so on prefix each card part's DisplayMember path in
                // SetCellSpecItems.
                col.DataPropertyName = "C" + i.ToString();
                col.ReadOnly = true;
                
                gridView.CrossColumns.Add(col);

                SetCellSpecItems(col);
            }
            // Built only after every CrossColumn has its parts, so each column carries its full
            // card layout.
            gridView.CreateStyleColumns();
        }
        private object GetCellSpecItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            // Called for each card part while drawing; _cellData is the entry shown in the cell,
            // and the part's Name selects what to return.
            object _result = _defaultData;
            AttachPropertyItemData _itemdata = _cellData as AttachPropertyItemData;
            string value = _defaultData == null ? "" : _defaultData.ToString();
            switch (_item.Name)
            {
                // Paging and filler entries (ItemId -98, -99, -100) show no name or price; their
                // PropertyItemName ('<', '>' or nothing for a filler) goes into the large Way text
                // instead.
                case "ItemName":
                    if (_itemdata.ItemId == -98 || _itemdata.ItemId == -99 || _itemdata.ItemId == -100)
                    {
                        _result = "";
                    }
                    else
                    {
                        _result = _itemdata.PropertyItemName;
                    }
                    break;
                case "Way":
                    if (_itemdata.ItemId == -98 || _itemdata.ItemId == -99 || _itemdata.ItemId == -100)
                    {
                        _result = _itemdata.PropertyItemName;
                    }
                    else
                    {
                        _result = "";
                    }
                    break;
                // The background part carries the selection state: amber fill and border when
                // checked, white with a light grey border otherwise. Normal and selected colours
                // are set alike so the grid's own cell selection does not change the look; the
                // single space gives the part something to draw.
                case "BottomBackground":
                    if (_itemdata.Checked == "1")
                    {
                        _item.BackColor = _item.SelectedBackColor = Color.FromArgb(255, 195, 0);
                        _item.BorderColor = _item.SelectedBorderColor = Color.FromArgb(255, 195, 0);
                    }
                    else
                    {
                        _item.BackColor = _item.SelectedBackColor = Color.White;
                        _item.BorderColor = _item.SelectedBorderColor = Color.FromArgb(220, 220, 220);
                    }
                    _result = " ";
                    break;
                // Built here as ¥ plus the decimal's default text; unlike lbprice, no fixed
                // two-decimal format is applied.
                case "Price":
                    if (_itemdata.ItemId == -98 || _itemdata.ItemId == -99 || _itemdata.ItemId == -100)
                    {
                        _result = "";
                    }
                    else
                    {
                        _result = "¥" + _itemdata.Price.ToString();
                    }
                    break;
                case "buttons":
                    _result = _item.Text;
                    break;
                default:
                    break;
            }
            return _result;
        }

        private void SetCellSpecItems(DataGridViewRichLabelColumnEx _col)
        {
            Color _textColor = Color.FromArgb(40, 40, 40);

            // Each spec card stacks four parts: a rounded background filling the cell, the name
            // above centre, a large Way text for paging arrows, and the red price at the top
            // right.
            RichLabelItem item = new RichLabelItem();
            item.Name = "BottomBackground";
            item.Dock = ContentItemDockStyle.Fill;
            item.BorderColor = Color.FromArgb(220, 220, 220);
            item.SelectedBorderColor = Color.FromArgb(255, 195, 0);

            item.ForeColor = item.SelectedForeColor = Color.FromArgb(100, 100, 100);
            // Card size follows the grid: height ItemHeight minus 16, width one column's share
            // minus 20, e.g. a 908 px grid with 6 columns gives 908 / 6 - 20 = 131.
            item.Height = ItemHeight - 16;
            item.Width = dgspec.Width / ColumnCount - 20;
            item.OffsetX = -1;
            item.OffsetY = 2;
            item.OffsetWidth = 6;
            item.IsFillLine = true;

            item.ArcArgs = new ArcArgsData { LeftTop = 8, RightTop = 8, LeftBottom = 8, RightBottom = 8 };
            item.IsDefaultContent = false;
            _col.Items.Add(item);


            item = new RichLabelItem();
            item.Name = "ItemName";
            item.Dock = ContentItemDockStyle.CenterNone;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(dgspec.Font.FontFamily, 13, FontStyle.Regular);
            item.ForeColor = item.SelectedForeColor = _textColor;
            item.IsFillLine = false;
            item.OffsetX = 0;
            item.OffsetY = -12;
            // The path starts with the column's C-name; the text itself is supplied by
            // GetCellSpecItemContent.
            item.DisplayMember = _col.DataPropertyName + ".ItemName";
            item.IsDefaultContent = false;
            item.Width = 200;
            item.Height = 30;
            item.RightMargin = 5;
            item.TextHorizontalAlign = TextHorizontalAlign.Center;
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "Way";
            item.Dock = ContentItemDockStyle.CenterNone;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(dgspec.Font.FontFamily, 18, FontStyle.Bold);
            item.ForeColor = item.SelectedForeColor = _textColor;
            item.IsFillLine = false;
            item.OffsetX = 0;
            item.OffsetY = 2;
            item.DisplayMember = _col.DataPropertyName + ".Way";
            item.IsDefaultContent = false;
            item.Width = 200;
            item.Height = 30;
            item.RightMargin = 5;
            item.TextHorizontalAlign = TextHorizontalAlign.Center;
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "Price";
            item.Dock = ContentItemDockStyle.TopRight;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(dgspec.Font.FontFamily, 11, FontStyle.Regular);
            item.ForeColor = item.SelectedForeColor = Color.Red;
            item.IsFillLine = false;
            item.OffsetX = 0;
            item.OffsetY = -3;
            item.DisplayMember = _col.DataPropertyName + ".Price";
            item.IsDefaultContent = false;
            item.Width = 200;
            item.Height = 30;
            item.RightMargin = 5;
            item.TextHorizontalAlign = TextHorizontalAlign.Center;
            _col.Items.Add(item);

        }

        /// <summary>
        ///列表项目高度,菜品属性规格项目高度
        /// </summary>

        private int ItemHeight
        {
            get
            {
                // Fits as many rows of at least 72 px as the grid height allows and shares the
                // height evenly among them; a grid lower than 72 px gets one row of its full
                // height. E.g. 150 px gives 2 rows of 75, 66 px gives 66.
                int heigth = 72;
                int rowCount = ((int)dgspec.Height) / heigth;
                heigth = ((int)dgspec.Height) / (rowCount == 0 ? 1 : rowCount);
                return heigth;
            }
        }
        private Color GetCellSpecBorderColor(DataGridViewCell _cell, object _cellData, Color _color)
        {
            return _color;
        }
        private void dgspec_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }
        /// <summary>
        /// 规格按钮点击事件
        /// </summary>
        /// <param name="_cell"></param>
        /// <param name="_button"></param>
        private void dgspec_buttonClick(DataGridViewCell _cell, Button _button, int _lastCurrentIndex)
        {
        }
        private void dgspec_afterCellRightMouseDownClick(object sender, DataGridViewCellMouseEventArgs e, Button _button)
        {
            // Runs after a mouse-down on a spec card and takes the entry from CurrentCell; header
            // or row-header hits, with negative indexes, are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            AttachPropertyItemData _thisData = dgspec.CurrentCell.Value as AttachPropertyItemData;
            if (_thisData == null)
                return;
            // '>' moves to the next page; past the last page SpecView wraps back to page 1.
            if (_thisData.ItemId == -100)
            {
                m_pageSpecData.PageIndex = m_pageSpecData.PageIndex + 1;
                SpecView();
            }
            else if (_thisData.ItemId == -99)
            {
                // '<' steps back one page, never below page 1.
                m_pageSpecData.PageIndex = m_pageSpecData.PageIndex - 1;
                if (m_pageSpecData.PageIndex < 1)
                {
                    m_pageSpecData.PageIndex = 1;
                }
                SpecView();
            }
            else if (_thisData.ItemId == -98)
            {
                // Filler cells do nothing and skip the redraw.
                return;
            }
            else
            {
                // Specs are single choice: all specs in the full list and on the current page are
                // unchecked, then the tapped page entry and its match in m_SpecItemData (same
                // ItemId and PropertyItemId) are checked. The page entry drives the card colour,
                // the full-list entry drives Save and ShowData.
                foreach (AttachPropertyItemData _item in m_SpecItemData)
                {
                    _item.Checked = "0";
                }
                foreach (AttachPropertyItemData _item in m_CopySpecItemData)
                {
                    _item.Checked = "0";
                }
                _thisData.Checked = "1";
                var item = m_SpecItemData.Find(x => x.ItemId == _thisData.ItemId && x.PropertyItemId == _thisData.PropertyItemId);
                if (item != null)
                {
                    item.Checked = "1";
                }
            }
            dgspec.Refresh();
            ShowData();

        }

        /// <summary>
        /// 规格加载
        /// </summary>
        public void SpecView()
        {
            // Builds one page of spec cards into m_CopySpecItemData and hands it to dgspec;
            // returns early when there are no specs or initData has not yet set PageIndex and
            // PageSize.
            if (m_SpecItemData == null)
                return;
            if (m_SpecItemData.Count < 1)
                return;

            if (m_pageSpecData.PageIndex <= 0)
                return;

            if (m_pageSpecData.PageSize == 0)
                return;

            int curPage = m_pageSpecData.PageIndex;
            int recordCount = m_SpecItemData.Count();
            int pageCount;
            // With several pages, each page holds PageSize - 1 specs plus '>', so the count is
            // raised when ceil(n / PageSize) pages cannot hold them. E.g. PageSize 6: 8 specs give
            // 2 pages (2 × 5 ≥ 8); 11 specs give ceil(11 / 6) = 2, but 2 × 5 < 11, so 3 pages.
            if (recordCount <= m_pageSpecData.PageSize)
            {
                pageCount = 1;
            }
            else
            {
                pageCount = Convert.ToInt32(Math.Ceiling(recordCount / Convert.ToDecimal(m_pageSpecData.PageSize)));
                if ((m_pageSpecData.PageSize - 1) * pageCount < recordCount) pageCount++;
            }

            // After the last page the index is pageCount + 1, so the remainder is 1 and paging
            // wraps to the start; e.g. 3 pages, index 4 gives 4 % 3 = 1.
            if (curPage > pageCount)
            {
                m_pageSpecData.PageIndex = curPage % pageCount;
                curPage = m_pageSpecData.PageIndex;
            }

            int minIndex;
            int maxIndex;

            if (pageCount > 1)
            {
                // 1-based range of specs on the page; e.g. PageSize 6, page 2 covers specs 6 to
                // 10, cut down to the record count.
                minIndex = ((curPage - 1) * (m_pageSpecData.PageSize - 1)) + 1;
                maxIndex = minIndex + m_pageSpecData.PageSize - 2;
                if (maxIndex > recordCount) maxIndex = recordCount;
            }
            else
            {
                minIndex = 1;
                maxIndex = recordCount;
            }
            // GetRange takes the 0-based start and a count; the page list then goes through
            // Serial.Copy, which is why a tap also marks the matching entry in m_SpecItemData.
            m_CopySpecItemData = Serial.Copy( m_SpecItemData.GetRange(minIndex - 1, maxIndex - minIndex + 1)) as List<AttachPropertyItemData>;

            if (curPage > 1 && curPage == pageCount)
            {
                // The last of several pages is padded with -98 fillers so its specs, fillers and
                // '>' fill exactly PageSize slots; e.g. 8 specs, PageSize 6, page 2 holds 3 specs,
                // 6 - 3 - 1 = 2 fillers and '>'.
                int itemCout = m_pageSpecData.PageSize - (maxIndex - minIndex + 1) - 1;
                if (itemCout > 0)
                {
                    for (int i = 0; i < itemCout; i++)
                    {
                        m_CopySpecItemData.Add(new AttachPropertyItemData() { ItemId = -98 });
                    }
                }
            }
            else if (pageCount == 1)
            {
                // A single page is padded to PageSize with fillers and gets no arrow; e.g. 4 specs
                // and PageSize 6 add 2 fillers.
                int itemCout = m_pageSpecData.PageSize - (maxIndex - minIndex + 1);
                if (itemCout > 0)
                {
                    for (int i = 0; i < itemCout; i++)
                    {
                        m_CopySpecItemData.Add(new AttachPropertyItemData() { ItemId = -98 });
                    }
                }

            }
            // Each page of a multi-page list ends with '>', the last page too, which is how paging
            // wraps back to page 1.
            if (pageCount > 1) m_CopySpecItemData.Add(new AttachPropertyItemData() { ItemId = -100, PropertyItemName = ">" });
            // Gets the same ColumnCount that SetGridSpecStyle used to build the columns.
            dgspec.SetListViewSource(m_CopySpecItemData, ColumnCount);
        }
        #endregion
        #region 口味加载

        public void NavTasteData()
        {
            // Adds the 全部 (all) taste group once; the Find check keeps repeated calls from
            // loadrefresh from adding duplicates. The group is recognised later by ItemId 0,
            // PropertyId 0, code taste and this name together.
            if (m_properties.Find(x => x.ItemId == 0 && x.PropertyCode == "taste" && x.PropertyId == 0 && x.PropertyName == "全部") == null)
            {
                m_properties.Add(new AttachPropertyData() { ItemId = 0, PropertyId = 0, PropertyCode = "taste", PropertyName = "全部" });
            }

            // Groups with a positive ItemId come first, largest ItemId first, then ItemId 0 groups
            // ordered by PropertyId, so with non-negative ids the all group leads the groups not
            // tied to an item.
            List<AttachPropertyData> datas = m_properties.Where(x => x.PropertyCode == "taste").OrderByDescending(o => o.ItemId).ThenBy(o => o.PropertyId).ToList();
            foreach (AttachPropertyData data in datas)
            {
                // Groups tied to an item (ItemId above 0) get the suffix (私有) once; the Contains
                // check stops it being added again, since these group objects stay in m_properties
                // between calls.
                if (data.ItemId > 0 && data.PropertyName.Contains("(私有)") == false)
                {
                    data.PropertyName = data.PropertyName + "(私有)";
                }
            }


            // The navigator is cleared and bound again on every call, showing PropertyName and
            // using PropertyId as value, then rebuilt and set to its first item.
            this.nvgtaste.DataSource = null;
            this.nvgtaste.DataSource = datas;
            this.nvgtaste.DisplayMember = "PropertyName";
            this.nvgtaste.ValueMember = "PropertyId";
            this.nvgtaste.Create(true);
            this.nvgtaste.Refresh();
            // Two slots are kept for '<' and '>'; e.g. 2 rows × 6 columns = 12 slots gives
            // PageSize 10. TasteView gives the spare '<' slot back to entries on page 1.
            this.m_pageTastData.PageSize = GetTastePageSize() - 2;
            this.m_pageTastData.PageIndex = 1;
            this.nvgtaste.SetCurrentItem(0, false);

            // The first group in sort order drives the grid at start; m_lastTasteId is set to it
            // so tapping the same group again does not reset paging.
            if (datas.Count > 0)
            {
                this.m_currentTaste = datas[0];
                m_lastTasteId = m_currentTaste.PropertyId;
                // The all group shows every taste entry; any other group shows only entries with
                // its PropertyId.
                if (m_currentTaste.PropertyId == 0 && m_currentTaste.ItemId == 0 && m_currentTaste.PropertyCode == "taste" && m_currentTaste.PropertyName == "全部")
                {
                    m_TasteItemData = m_PropertyItemData.Where(x => x.PropertyCode == "taste").ToList();
                }
                else
                {
                    m_TasteItemData = m_PropertyItemData.Where(x => x.PropertyCode == "taste" && x.PropertyId == m_currentTaste.PropertyId).ToList();
                }

                TasteView();
            }
        }

        private void nvgtaste_afterSelect(object sender, EventArgs e)
        {
            // The selected group arrives as the sender's Tag; a missing Tag or the group already
            // shown leaves the grid and page as they are.
            AttachPropertyData _currentTaste = Entity.GetProperty(sender, "Tag", (AttachPropertyData)null);
            if (_currentTaste == null || _currentTaste.PropertyId == m_lastTasteId) return;
            m_lastTasteId = _currentTaste.PropertyId;
            // A newly chosen group always starts at page 1.
            this.m_pageTastData.PageIndex = 1;
            if (_currentTaste.PropertyId == 0 && _currentTaste.ItemId == 0 && _currentTaste.PropertyCode == "taste" && _currentTaste.PropertyName == "全部")
            {
                m_TasteItemData = m_PropertyItemData.Where(x => x.PropertyCode == "taste").ToList();
            }
            else
            {
                m_TasteItemData = m_PropertyItemData.Where(x => x.PropertyCode == "taste" && x.PropertyId == _currentTaste.PropertyId).ToList();
            }
            TasteView();
        }

        /// <summary>
        /// 口味每页个数
        /// </summary>
        /// <returns></returns>
        int GetTastePageSize()
        {
            // Slots per page: whole rows that fit in dgtaste times ColumnCount, e.g. 2 rows × 6 =
            // 12.
            return GetTasteRowCount() * ColumnCount;
        }

        int GetTasteRowCount()
        {
            // E.g. a 179 px grid with ItemTasteHeight 89 gives 179 / 89 = 2 rows.
            return (int)dgtaste.Height / (ItemTasteHeight == 0 ? 1 : ItemTasteHeight);
        }


        /// <summary>
        /// 口味加载
        /// </summary>
        public void TasteView()
        {
            // Builds one page of taste cards into m_CopyTasteItemData; PageSize here is the slot
            // count minus 2, as set by NavTasteData.
            if (m_TasteItemData == null)
                return;
            if (m_TasteItemData.Count < 1)
                return;

            if (m_pageTastData.PageIndex <= 0)
                return;

            if (m_pageTastData.PageSize == 0)
                return;


            int recordCount = m_TasteItemData.Count();
            int pageCount;
            // Exactly PageSize + 2 entries fill every slot of one page, so no arrows are needed;
            // e.g. PageSize 10 and 12 tastes give one full page.
            if (m_pageTastData.PageSize + 2 == recordCount)
            {
                pageCount = 1;
            }
            else
            {
                // Otherwise pages are counted as ceil(n / PageSize), e.g. PageSize 10 and 25
                // tastes give 3.
                pageCount = Convert.ToInt32(Math.Ceiling(recordCount / Convert.ToDecimal(m_pageTastData.PageSize)));
            }

            // An index past the end is pulled back to the last page, where SpecView would wrap
            // instead.
            if (m_pageTastData.PageIndex > pageCount)
            {
                m_pageTastData.PageIndex = pageCount;
            }

            int minIndex;
            int maxIndex;
            if (pageCount == 1 && m_pageTastData.PageSize + 2 == recordCount)
            {
                minIndex = 1;
                maxIndex = m_pageTastData.PageSize + 2;
            }
            else
            {
                // Page 1 has no '<', so it shows PageSize + 1 entries before '>'; later pages
                // start one entry further on and show PageSize. E.g. PageSize 10, 25 tastes: page
                // 1 covers 1 to 11, page 2 covers 12 to 21, page 3 covers 22 to 25 after the cut.
                minIndex = ((m_pageTastData.PageIndex - 1) * (m_pageTastData.PageSize)) + (m_pageTastData.PageIndex > 1 ? 2 : 1);
                maxIndex = minIndex + m_pageTastData.PageSize - 1;
                if (1 == m_pageTastData.PageIndex) maxIndex += 1;
                if (maxIndex > recordCount) maxIndex = recordCount;
            }



            // The page list goes through Serial.Copy, which is why the tap handler writes Checked
            // and prices back to m_TasteItemData as well.
            m_CopyTasteItemData = Serial.Copy(m_TasteItemData.GetRange(minIndex - 1, maxIndex - minIndex + 1))as List<AttachPropertyItemData>;

            // '<' appears on each page after the first, '>' only while entries lie past maxIndex,
            // both after the entries. E.g. 11 tastes with PageSize 10 fit on page 1 as entries 1
            // to 11 with no '>'.
            if (m_pageTastData.PageIndex > 1)
            {
                m_CopyTasteItemData.Add(new AttachPropertyItemData() { ItemId = -99, PropertyItemName = "<" });
            }
            if (recordCount > maxIndex)
            {

                m_CopyTasteItemData.Add(new AttachPropertyItemData() { ItemId = -100, PropertyItemName = ">" });

            }

            dgtaste.SetListViewSource(m_CopyTasteItemData, ColumnCount);
        }

        private void SetGridTasteStyle()
        {
            // Builds dgtaste like the spec grid, with taste content and border handlers; called
            // from OnLoad and again from loadrefresh after its rows are rearranged.
            int columnsCount = ColumnCount;
            
            DataGridViewEx gridView = dgtaste;
            gridView.Columns.Clear();

            gridView.CrossColumns.Clear();
            gridView.ViewMode = GridViewMode.List;
            gridView.VirtualMode = true;
            gridView.ScrollBars = ScrollBars.None;
            gridView.SuppressKeyPress = true;
            gridView.IsRepairBorder = true;
            gridView.RowHeadersVisible = false;
            gridView.AutoGenerateColumns = false;
            gridView.AllowUserToAddRows = false;
            gridView.AllowUserToResizeColumns = false;
            gridView.AllowUserToResizeRows = false;
            gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
           
            gridView.MultiSelect = false;
            gridView.HideSelection = false;
            gridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            gridView.BorderStyle = System.Windows.Forms.BorderStyle.None;

            gridView.IsDrawCellOutBorder = true;
            gridView.ShowCellToolTips = false;

            // Row and card heights come from ItemTasteHeight, the same height GetTasteRowCount
            // divides by, so the page size matches the rows drawn.
            gridView.ListViewItemParameters.Height = gridView.MinRowHeight = ItemTasteHeight;
            gridView.RowTemplate.Height = gridView.ListViewItemParameters.Height;

            gridView.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            gridView.Font = new Font("微软雅黑", 12);

            gridView.BackgroundColor = Color.White;

            gridView.CellBorderColor = Color.White;
            gridView.CellBorderWidth = 0;


            gridView.SelectedCellBorderColor = Color.White;
            gridView.SelectedCellBorderWidth = 0;

            gridView.IsIgnoreCurrentCellBackground = true;

            gridView.ColumnHeadersVisible = false;
            gridView.ColumnHeadersHeight = 4;
            gridView.ColumnHeaderRowCount = ColumnCount;
            gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            gridView.CellBorderStyle = DataGridViewCellBorderStyle.None;



            gridView.ListViewItemParameters.Space = 5;
            gridView.ListViewItemParameters.Radius = 8;

            gridView.DisableForeColor = Color.Gray;
            gridView.DisableBackColor = Color.White;
            gridView.DisableBorderWidth = 5;
            gridView.DisableCircleScale = 8;
            gridView.DisableFont = new Font("微软雅黑", 24, FontStyle.Bold);
            gridView.BeforeButtonClick = dgtaste_buttonClick;

            // Card content for taste cells, including the movable name position and the price
            // button text, comes from GetCellTasteItemContent.
            gridView.GetCellItemContentHandler = GetCellTasteItemContent;

            gridView.CellFormatting += new DataGridViewCellFormattingEventHandler(dgtaste_cellFormatting);

            // The border handler returns the colour it receives unchanged.
            gridView.GetCellBorderColorHandler = GetCellTasteBorderColor;
            gridView.AfterCellMouseDownClick += dgtaste_afterCellRightMouseDownClick;

            for (int i = 0; i < columnsCount; i++)
            {
                DataGridViewRichLabelColumnEx col = new DataGridViewRichLabelColumnEx();
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.CellPadding = new Padding(3);
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
              
                col.DataPropertyName = "C" + i.ToString();
                col.ReadOnly = true;
                
                gridView.CrossColumns.Add(col);

                SetCellTasteItems(col);
            }
            gridView.CreateStyleColumns();
        }
        private object GetCellTasteItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            object _result = _defaultData;
            AttachPropertyItemData _itemdata = _cellData as AttachPropertyItemData;
            string value = _defaultData == null ? "" : _defaultData.ToString();
            switch (_item.Name)
            {
                case "ItemName":
                    if (_itemdata.ItemId == -98 || _itemdata.ItemId == -99 || _itemdata.ItemId == -100)
                    {
                        _result = "";
                    }
                    else
                    {
                        // The same ItemName part serves every cell of a column, so its offset is
                        // set before each draw: centred when the price is 0, raised 12 px
                        // otherwise to leave room for the price.
                        if(_itemdata.Price == 0)
                        {
                            _result = _itemdata.PropertyItemName;
                            _item.OffsetY = 0;

                        }
                        else
                        {
                            _result = _itemdata.PropertyItemName;
                            _item.OffsetY = -12;

                        }
                    }
                    break;
                case "Way":
                    if (_itemdata.ItemId == -98 || _itemdata.ItemId == -99 || _itemdata.ItemId == -100)
                    {
                        _result = _itemdata.PropertyItemName;
                    }
                    else
                    {
                        _result = "";
                    }
                    break;
                case "BottomBackground":
                    if (_itemdata.Checked == "1")
                    {
                        _item.BackColor = _item.SelectedBackColor = Color.FromArgb(255, 195, 0);
                        _item.BorderColor = _item.SelectedBorderColor = Color.FromArgb(255, 195, 0);
                    }
                    else
                    {
                        _item.BackColor = _item.SelectedBackColor = Color.White;
                        _item.BorderColor = _item.SelectedBorderColor = Color.FromArgb(220, 220, 220);
                    }
                    _result = " ";
                    break;
                case "Price":
                    if (_itemdata.ItemId == -98 || _itemdata.ItemId == -99 || _itemdata.ItemId == -100)
                    {
                        _result = "";
                    }
                    else
                    {
                        // Returned as the raw decimal; the part's Format ¥{0}, set in
                        // SetCellTasteItems, adds the currency sign.
                        _result = _itemdata.Price;
                    }
                    break;
                case "buttons":
                    _result = _item.Text;
                    break;
                default:
                    break;
            }
            return _result;
        }

        private void SetCellTasteItems(DataGridViewRichLabelColumnEx _col)
        {
            Color _textColor = Color.FromArgb(40, 40, 40);

            RichLabelItem item = new RichLabelItem();
            item.Name = "BottomBackground";
            item.Dock = ContentItemDockStyle.Fill;
            item.BorderColor = Color.FromArgb(220, 220, 220);
            item.SelectedBorderColor = Color.FromArgb(255, 195, 0);
            item.ForeColor = item.SelectedForeColor = Color.FromArgb(100, 100, 100);
            // Card size follows the grid, e.g. a 179 px grid gives ItemTasteHeight 89 and a card
            // height of 73.
            item.Height = ItemTasteHeight - 16;
            item.Width = dgtaste.Width / ColumnCount - 20;
            item.OffsetX = -1;
            item.OffsetY = 2;
            item.OffsetWidth = 6;
            item.IsFillLine = true;

            item.ArcArgs = new ArcArgsData { LeftTop = 8, RightTop = 8, LeftBottom = 8, RightBottom = 8 };
            item.IsDefaultContent = false;
            _col.Items.Add(item);


            item = new RichLabelItem();
            item.Name = "ItemName";
            item.Dock = ContentItemDockStyle.CenterNone;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(dgtaste.Font.FontFamily, 13, FontStyle.Regular);
            item.ForeColor = item.SelectedForeColor = _textColor;
            item.IsFillLine = false;
            item.OffsetX = 0;
            item.OffsetY = -12;
            item.DisplayMember = _col.DataPropertyName + ".ItemName";
            item.IsDefaultContent = false;
            item.Width = 200;
            item.Height = 30;
            item.RightMargin = 5;
            item.TextHorizontalAlign = TextHorizontalAlign.Center;
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "Way";
            item.Dock = ContentItemDockStyle.CenterNone;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(dgtaste.Font.FontFamily, 18, FontStyle.Bold);
            item.ForeColor = item.SelectedForeColor = _textColor;
            item.IsFillLine = false;
            item.OffsetX = 0;
            item.OffsetY = -1;
            item.DisplayMember = _col.DataPropertyName + ".Way";
            item.IsDefaultContent = false;
            item.Width = 200;
            item.Height = 30;
            item.RightMargin = 5;
            item.TextHorizontalAlign = TextHorizontalAlign.Center;
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "Price";
            // Unlike the spec card, the price is a clickable button part; the tap handler compares
            // the button's Name with Price to open the price editor.
            item.Action = "Price";
            item.LabelType = RichLabelType.Button;

            item.Dock = ContentItemDockStyle.TopRight;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(dgtaste.Font.FontFamily, 11, FontStyle.Regular);
            item.ForeColor = item.SelectedForeColor = Color.Red;
            item.IsFillLine = false;
            item.Format = "¥{0}";
            item.OffsetX = 0;
            item.OffsetY = -3;
            item.DisplayMember = _col.DataPropertyName + ".Price";
            item.IsDefaultContent = false;
            item.IsHotArea = true;
            item.Width = 200;
            item.Height = 30;
            item.RightMargin = 5;
            item.TextHorizontalAlign = TextHorizontalAlign.Center;
            _col.Items.Add(item);

        }

        /// <summary>
        ///列表项目高度,菜品属性口味项目高度
        /// </summary>
        private int ItemTasteHeight
        {
            get
            {
                // Like ItemHeight, but a row taller than 100 px is split again with one more row.
                // E.g. 179 px gives 2 rows of 89; 210 px gives 2 rows of 105, too tall, so 210 / 3
                // = 70; 60 px gives one row of 60.
                int heigth = 72;
                int rowCount = ((int)dgtaste.Height) / heigth;
                heigth = ((int)dgtaste.Height) / (rowCount == 0 ? 1 : rowCount);
                if (heigth > 100)
                {
                    heigth = ((int)dgtaste.Height) / (rowCount == 0 ? 2 : rowCount + 1);
                }
                return heigth;
            }
        }
        private Color GetCellTasteBorderColor(DataGridViewCell _cell, object _cellData, Color _color)
        {
            return _color;
        }
        private void dgtaste_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }
        /// <summary>
        /// 口味按钮点击事件
        /// </summary>
        /// <param name="_cell"></param>
        /// <param name="_button"></param>
        private void dgtaste_buttonClick(DataGridViewCell _cell, Button _button, int _lastCurrentIndex)
        {
            // Only logs the button; selection and price changes happen in
            // dgtaste_afterCellRightMouseDownClick.
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "FrmOptions.dg_buttonClick", _button.Name, _button.Text));
        }
        private void dgtaste_afterCellRightMouseDownClick(object sender, DataGridViewCellMouseEventArgs e, Button _button)
        {
            // Same paging and filler handling as the spec grid, with the entry taken from
            // CurrentCell.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            AttachPropertyItemData _thisData = dgtaste.CurrentCell.Value as AttachPropertyItemData;
            if (_thisData == null)
                return;
            if (_thisData.ItemId == -100)
            {
                // '>' and '<' change PageIndex; TasteView pulls an index past the last page back
                // to the last page.
                m_pageTastData.PageIndex = m_pageTastData.PageIndex + 1;
                TasteView();
            }
            else if (_thisData.ItemId == -99)
            {
                m_pageTastData.PageIndex = m_pageTastData.PageIndex - 1;
                if (m_pageTastData.PageIndex < 1)
                {
                    m_pageTastData.PageIndex = 1;
                }
                TasteView();
            }
            else if (_thisData.ItemId == -98)
            {
                return;
            }

            else
            {
                // A tap on the price runs PriceTaste, then sets Checked to 0, so the toggle below
                // always leaves the taste selected, whether the price dialog was confirmed or
                // cancelled.
                if (_button != null)
                {
                    switch (_button.Name)
                    {
                        case "Price":
                            PriceTaste();
                            _thisData.Checked = "0";
                            break;
                        default:
                            break;
                    }
                }
                // Any other tap toggles the taste; several tastes can be checked at the same time.
                if (_thisData.Checked == "1")
                {
                    _thisData.Checked = "0";
                }

                else
                {
                    _thisData.Checked = "1";
                }

                // Writes the state to the entry in m_TasteItemData with the same ItemId and
                // PropertyItemId; that entry is shared with m_PropertyItemData, which is what Save
                // and ShowData read.
                var item = m_TasteItemData.Find(x => x.ItemId == _thisData.ItemId && x.PropertyItemId == _thisData.PropertyItemId);
                if (item != null)
                {
                    item.Checked = _thisData.Checked;
                    item.Price = _thisData.Price;
                    item.VipPrice = _thisData.VipPrice;

                }
            }
            ShowData();
            dgtaste.Refresh();

        }

        private void PriceTaste()
        {
            // Works on the entry in the current cell, the same one the tap handler then toggles.
            if (dgtaste.CurrentCell.RowIndex < 0 || dgtaste.CurrentCell.ColumnIndex < 0) return;
            AttachPropertyItemData _thisData = dgtaste.CurrentCell.Value as AttachPropertyItemData;
            if (_thisData == null)
                return;

            // Input is limited to 0 to 999 with two decimals and starts at the current price; a
            // cancelled dialog changes nothing.
            FrmInputNumeric frmInputNumeric = new FrmInputNumeric();
            frmInputNumeric.Prompt = string.Format("请输入【{0}】价格", _thisData.PropertyItemName);
            frmInputNumeric.MinValue = 0;
            frmInputNumeric.MaxValue = 999;
            frmInputNumeric.DecimalPlace = 2;
            frmInputNumeric.Value = _thisData.Price;
            frmInputNumeric.IsShowZero = true;

            if (frmInputNumeric.ShowDialog() != DialogResult.OK) return;

            decimal newValue = frmInputNumeric.Value;

            // Price and VipPrice get the same value; GetAllItems restores both from the saved line
            // when the dialog is opened again.
            _thisData.VipPrice = _thisData.Price = newValue;
        }

        #endregion
        #region 加料加载

        public void NavMaterialData()
        {
            // Same as NavTasteData for condiment groups, without the (私有) suffix.
            if (m_properties.Find(x => x.ItemId == 0 && x.PropertyCode == "condiments" && x.PropertyId == 0 && x.PropertyName == "全部") == null)
            {
                m_properties.Add(new AttachPropertyData() { ItemId = 0, PropertyId = 0, PropertyCode = "condiments", PropertyName = "全部" });
            }
            List<AttachPropertyData> datas = m_properties.Where(x => x.PropertyCode == "condiments").OrderByDescending(o => o.ItemId).ThenBy(o => o.PropertyId).ToList();
            this.nvgmaterial.DataSource = null;
            this.nvgmaterial.DataSource = datas;
            this.nvgmaterial.DisplayMember = "PropertyName";
            this.nvgmaterial.ValueMember = "PropertyId";
            this.nvgmaterial.Create(true);
            this.nvgmaterial.Refresh();
            // E.g. a 157 px grid: ItemMaterialHeight 78, 157 / 78 = 2 rows, 2 × 6 - 2 = 10.
            this.m_pageMaterialData.PageSize = GetMaterialPageSize() - 2;
            this.m_pageMaterialData.PageIndex = 1;
            this.nvgmaterial.SetCurrentItem(0, false);

            if (datas.Count > 0)
            {
                this.m_currentMaterial = datas[0];
                m_lastMaterialId = m_currentMaterial.PropertyId;
                // The all condiment group shows every condiment entry; any other group only its
                // own PropertyId.
                if (m_currentMaterial.PropertyId == 0 && m_currentMaterial.ItemId == 0 && m_currentMaterial.PropertyCode == "condiments" && m_currentMaterial.PropertyName == "全部")
                {
                    m_MaterialItemData = m_PropertyItemData.Where(x => x.PropertyCode == "condiments").ToList();
                }
                else
                {
                    m_MaterialItemData = m_PropertyItemData.Where(x => x.PropertyCode == "condiments" && x.PropertyId == m_currentMaterial.PropertyId).ToList();
                }
                MaterialView();
            }
        }

        private void nvgmaterial_afterSelect(object sender, EventArgs e)
        {
            // Same rule as the taste navigator: a missing Tag or the group already shown is
            // ignored, a new group starts at page 1.
            AttachPropertyData _currentMaterial = Entity.GetProperty(sender, "Tag", (AttachPropertyData)null);
            if (_currentMaterial == null || _currentMaterial.PropertyId == m_lastMaterialId) return;
            m_lastMaterialId = _currentMaterial.PropertyId;
            this.m_pageMaterialData.PageIndex = 1;
            if (_currentMaterial.PropertyId == 0 && _currentMaterial.ItemId == 0 && _currentMaterial.PropertyCode == "condiments" && _currentMaterial.PropertyName == "全部")
            {
                m_MaterialItemData = m_PropertyItemData.Where(x => x.PropertyCode == "condiments").ToList();
            }
            else
            {
                m_MaterialItemData = m_PropertyItemData.Where(x => x.PropertyCode == "condiments" && x.PropertyId == _currentMaterial.PropertyId).ToList();
            }
            MaterialView();
        }

        /// <summary>
        /// 加料每页个数
        /// </summary>
        /// <returns></returns>
        int GetMaterialPageSize()
        {
            // Slots per page: whole rows that fit in dgmaterial times ColumnCount.
            return GetMaterialRowCount() * ColumnCount;
        }

        int GetMaterialRowCount()
        {
            // E.g. a 157 px grid with ItemMaterialHeight 78 gives 2 rows.
            return (int)dgmaterial.Height / (ItemMaterialHeight == 0 ? 1 : ItemMaterialHeight);
        }


        /// <summary>
        /// 加料加载
        /// </summary>
        public void MaterialView()
        {
            // Pages condiment entries as TasteView pages tastes: PageSize + 2 entries fill one
            // page without arrows, page 1 holds PageSize + 1 entries, later pages PageSize, with
            // '<' after page 1 and '>' while entries remain.
            if (m_MaterialItemData == null)
                return;
            if (m_MaterialItemData.Count < 1)
                return;

            if (m_pageMaterialData.PageIndex <= 0)
                return;

            if (m_pageMaterialData.PageSize == 0)
                return;


            int recordCount = m_MaterialItemData.Count();
            int pageCount;
            if (m_pageMaterialData.PageSize + 2 == recordCount)
            {
                pageCount = 1;
            }
            else
            {
                pageCount = Convert.ToInt32(Math.Ceiling(recordCount / Convert.ToDecimal(m_pageMaterialData.PageSize)));
            }

            // Clamps to the last page rather than wrapping.
            if (m_pageMaterialData.PageIndex > pageCount)
            {
                m_pageMaterialData.PageIndex = pageCount;
            }

            int minIndex;
            int maxIndex;
            if (pageCount == 1 && m_pageMaterialData.PageSize + 2 == recordCount)
            {
                minIndex = 1;
                maxIndex = m_pageMaterialData.PageSize + 2;
            }
            else
            {
                minIndex = ((m_pageMaterialData.PageIndex - 1) * (m_pageMaterialData.PageSize)) + (m_pageMaterialData.PageIndex > 1 ? 2 : 1);
                maxIndex = minIndex + m_pageMaterialData.PageSize - 1;
                if (1 == m_pageMaterialData.PageIndex) maxIndex += 1;
                if (maxIndex > recordCount) maxIndex = recordCount;
            }



            // The page list goes through Serial.Copy, so the tap handler copies Checked, Quantity
            // and prices back to m_MaterialItemData.
            m_CopyMaterialItemData = Serial.Copy(m_MaterialItemData.GetRange(minIndex - 1, maxIndex - minIndex + 1)) as List<AttachPropertyItemData>;

            if (m_pageMaterialData.PageIndex > 1)
            {
                m_CopyMaterialItemData.Add(new AttachPropertyItemData() { ItemId = -99, PropertyItemName = "<" });
            }
            if (recordCount > maxIndex)
            {

                m_CopyMaterialItemData.Add(new AttachPropertyItemData() { ItemId = -100, PropertyItemName = ">" });

            }

            dgmaterial.SetListViewSource(m_CopyMaterialItemData, ColumnCount);
        }

        private void SetGridMaterialStyle()
        {

            // Builds dgmaterial like the taste grid; its cards also carry plus, minus and quantity
            // parts.
            int columnsCount = ColumnCount;
       
            DataGridViewEx gridView = dgmaterial;
            gridView.Columns.Clear();

            gridView.CrossColumns.Clear();
            gridView.ViewMode = GridViewMode.List;
            gridView.VirtualMode = true;
            gridView.ScrollBars = ScrollBars.None;
            gridView.SuppressKeyPress = true;
            gridView.IsRepairBorder = true;
            gridView.RowHeadersVisible = false;
            gridView.AutoGenerateColumns = false;
            gridView.AllowUserToAddRows = false;
            gridView.AllowUserToResizeColumns = false;
            gridView.AllowUserToResizeRows = false;
            gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
           
            gridView.MultiSelect = false;
            gridView.HideSelection = false;
            gridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            gridView.BorderStyle = System.Windows.Forms.BorderStyle.None;

            gridView.IsDrawCellOutBorder = true;
            gridView.ShowCellToolTips = false;

            // Row and card heights come from ItemMaterialHeight, the height GetMaterialRowCount
            // divides by.
            gridView.ListViewItemParameters.Height = gridView.MinRowHeight = ItemMaterialHeight;
            gridView.RowTemplate.Height = gridView.ListViewItemParameters.Height;

            gridView.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            gridView.Font = new Font("微软雅黑", 12);

            gridView.BackgroundColor = Color.White;

            gridView.CellBorderColor = Color.White;
            gridView.CellBorderWidth = 0;


            gridView.SelectedCellBorderColor = Color.White;
            gridView.SelectedCellBorderWidth = 0;

            gridView.IsIgnoreCurrentCellBackground = true;

            gridView.ColumnHeadersVisible = false;
            gridView.ColumnHeadersHeight = 4;
            gridView.ColumnHeaderRowCount = ColumnCount;
            gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            gridView.CellBorderStyle = DataGridViewCellBorderStyle.None;



            gridView.ListViewItemParameters.Space = 5;
            gridView.ListViewItemParameters.Radius = 8;

            gridView.DisableForeColor = Color.Gray;
            gridView.DisableBackColor = Color.White;
            gridView.DisableBorderWidth = 5;
            gridView.DisableCircleScale = 8;
            gridView.DisableFont = new Font("微软雅黑", 24, FontStyle.Bold);
            gridView.BeforeButtonClick = dgmaterial_buttonClick;

            gridView.GetCellItemContentHandler = GetCellMaterialItemContent;

            gridView.CellFormatting += new DataGridViewCellFormattingEventHandler(dgmaterial_cellFormatting);

            gridView.GetCellBorderColorHandler = GetCellMaterialBorderColor;
            gridView.AfterCellMouseDownClick += dgmaterial_afterCellRightMouseDownClick;

            for (int i = 0; i < columnsCount; i++)
            {
                DataGridViewRichLabelColumnEx col = new DataGridViewRichLabelColumnEx();
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.CellPadding = new Padding(3);
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
               
                col.DataPropertyName = "C" + i.ToString();
                col.ReadOnly = true;
                
                gridView.CrossColumns.Add(col);

                SetCellMaterialItems(col);
            }
            gridView.CreateStyleColumns();
        }
        private object GetCellMaterialItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            object _result = _defaultData;
            AttachPropertyItemData _itemdata = _cellData as AttachPropertyItemData;
            string value = _defaultData == null ? "" : _defaultData.ToString();
            switch (_item.Name)
            {
                case "ItemName":
                    if (_itemdata.ItemId == -98 || _itemdata.ItemId == -99 || _itemdata.ItemId == -100)
                    {
                        _result = "";
                    }
                    else
                    {
                        _result = _itemdata.PropertyItemName;
                    }
                    break;
                case "Way":
                    if (_itemdata.ItemId == -98 || _itemdata.ItemId == -99 || _itemdata.ItemId == -100)
                    {
                        _result = _itemdata.PropertyItemName;
                    }
                    else
                    {
                        _result = "";
                    }
                    break;
                case "BottomBackground":
                    if (_itemdata.Checked == "1")
                    {
                        _item.BackColor = _item.SelectedBackColor = Color.FromArgb(255, 195, 0);
                        _item.BorderColor = _item.SelectedBorderColor = Color.FromArgb(255, 195, 0);
                    }
                    else
                    {
                        _item.BackColor = _item.SelectedBackColor = Color.White;
                        _item.BorderColor = _item.SelectedBorderColor = Color.FromArgb(220, 220, 220);
                    }
                    _result = " ";
                    break;
                case "Price":
                    if (_itemdata.ItemId == -98 || _itemdata.ItemId == -99 || _itemdata.ItemId == -100)
                    {
                        _result = "";
                    }
                    else
                    {

                        // Raw decimal; the Price part's Format ¥{0} adds the currency sign.
                        _result = _itemdata.Price;
                    }
                    break;
                // Plus, minus and quantity show text only for checked entries, so an unchecked
                // card shows just name and price.
                case "Add":
                    _result = "";
                    if (_itemdata.Checked == "1")
                    {
                        _result = "+";
                    }

                    break;
                case "Sub":
                    _result = "";
                    if (_itemdata.Checked == "1")
                    {
                        _result = "-";
                    }
                    break;
                case "Qty":
                    _result = "";
                    if (_itemdata.Checked == "1")
                    {
                        _result = _itemdata.Quantity;
                    }
                    break;
                default:
                    break;
            }
            return _result;
        }

        private void SetCellMaterialItems(DataGridViewRichLabelColumnEx _col)
        {
            Color _textColor = Color.FromArgb(40, 40, 40);

            RichLabelItem item = new RichLabelItem();
            item.Name = "BottomBackground";
            item.Dock = ContentItemDockStyle.Fill;
            item.BorderColor = Color.FromArgb(220, 220, 220);
            item.SelectedBorderColor = Color.FromArgb(255, 195, 0);
            item.ForeColor = item.SelectedForeColor = Color.FromArgb(100, 100, 100);
            // SelectedBackColor Orange is replaced on each draw, because
            // GetCellMaterialItemContent sets both back colours from Checked.
            item.BackColor = Color.White;
            item.SelectedBackColor = Color.Orange;
            // E.g. a 157 px grid gives ItemMaterialHeight 78 and a card height of 62.
            item.Height = ItemMaterialHeight - 16;
            item.Width = dgmaterial.Width / ColumnCount - 20;
            item.OffsetX = -1;
            item.OffsetY = 2;
            item.OffsetWidth = 6;
            item.IsFillLine = true;


            item.ArcArgs = new ArcArgsData { LeftTop = 8, RightTop = 8, LeftBottom = 8, RightBottom = 8 };
            item.IsDefaultContent = false;
            _col.Items.Add(item);


            item = new RichLabelItem();
            item.Name = "ItemName";
            item.Dock = ContentItemDockStyle.CenterNone;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(dgmaterial.Font.FontFamily, 13, FontStyle.Regular);
            item.ForeColor = item.SelectedForeColor = _textColor;
            item.IsFillLine = false;
            item.OffsetX = 0;
            item.OffsetY = -15;
            item.DisplayMember = _col.DataPropertyName + ".ItemName";
            item.IsDefaultContent = false;
            item.Width = 200;
            item.Height = 30;
            item.RightMargin = 5;
            item.TextHorizontalAlign = TextHorizontalAlign.Center;
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Name = "Way";
            item.Dock = ContentItemDockStyle.CenterNone;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(dgmaterial.Font.FontFamily, 18, FontStyle.Bold);
            item.ForeColor = item.SelectedForeColor = _textColor;
            item.IsFillLine = false;
            item.OffsetX = 0;
            item.OffsetY = 1;
            item.DisplayMember = _col.DataPropertyName + ".Way";
            item.IsDefaultContent = false;
            item.Width = 200;
            item.Height = 30;
            item.RightMargin = 5;
            item.TextHorizontalAlign = TextHorizontalAlign.Center;
            _col.Items.Add(item);

            // Plus sits bottom right and minus bottom left as button parts; the tap handler
            // matches their Names Add and Sub.
            item = new RichLabelItem();
            item.Name = "Add";
            item.Action = "Add";
            item.Dock = ContentItemDockStyle.BottomRight;
            item.LabelType = RichLabelType.Button;
            item.Radius = 8;
            item.BackColor = item.SelectedBackColor = Color.FromArgb(255, 195, 0);
            item.ForeColor = item.SelectedForeColor = item.MouseOverForeColor = Color.Black;

            item.DisplayMember = _col.DataPropertyName + ".Add";
            item.Font = new Font("微软雅黑", 22, FontStyle.Bold);
            item.OffsetX = -16;
            item.OffsetY = 2;
            item.Height = 30;
            item.TextHorizontalAlign = TextHorizontalAlign.Right;
            item.IsFillLine = false;
            item.ClickOffsetX = 0;
            item.ClickOffsetY = 16;
            item.IsDefaultContent = false;
            item.IsHotArea = true;
            item.Radius = 0;
            _col.Items.Add(item);
            item = new RichLabelItem();
            item.Name = "Sub";
            item.Action = "Sub";
            item.Dock = ContentItemDockStyle.BottomLeft;

            item.LabelType = RichLabelType.Button;
            item.Radius = 8;
            item.BackColor = item.SelectedBackColor = Color.FromArgb(255, 195, 0);
            item.ForeColor = item.SelectedForeColor = item.MouseOverForeColor = Color.Black;
            item.DisplayMember = _col.DataPropertyName + ".Sub";
            item.Font = new Font("微软雅黑", 22, FontStyle.Bold);
            item.OffsetX = 16;
            item.OffsetY = 2;
            item.Height = 30;
            item.TextHorizontalAlign = TextHorizontalAlign.Right;
            item.IsFillLine = false;
            item.ClickOffsetX = 0;
            item.ClickOffsetY = 16;
            item.IsDefaultContent = false;
            item.IsHotArea = true;
            item.Radius = 0;
            _col.Items.Add(item);

            // Quantity has no DisplayMember; its text comes only from GetCellMaterialItemContent.
            item = new RichLabelItem();
            item.Name = "Qty";
            item.LabelType = RichLabelType.Button;
            item.Dock = ContentItemDockStyle.TopRight;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font("微软雅黑", 12, FontStyle.Regular);
            item.BackColor = item.SelectedBackColor = Color.Transparent;
            item.ForeColor = item.SelectedForeColor = Color.Green;
            item.IsFillLine = true;
            item.OffsetX = 0;
            item.OffsetY = -8;
            item.Height = 20;
            item.IsDefaultContent = false;
            _col.Items.Add(item);



            item = new RichLabelItem();
            item.Name = "Price";
            item.Action = "Price";
            item.LabelType = RichLabelType.Button;

            item.Dock = ContentItemDockStyle.TopRight;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font(dgmaterial.Font.FontFamily, 11, FontStyle.Regular);
            item.ForeColor = item.SelectedForeColor = Color.Red;
            item.IsFillLine = false;
            item.Format = "¥{0}";
            item.OffsetX = 0;
            item.OffsetY = 0;
            item.DisplayMember = _col.DataPropertyName + ".Price";
            item.IsDefaultContent = false;
            item.IsHotArea = true;
            item.Width = 200;
            item.Height = 30;
            item.RightMargin = 5;
            item.TextHorizontalAlign = TextHorizontalAlign.Center;
            _col.Items.Add(item);



        }

        /// <summary>
        ///列表项目高度,菜品属性加料项目高度
        /// </summary>
        private int ItemMaterialHeight
        {
            get
            {
                // Same rule as ItemHeight with a 75 px base and no split of tall rows; e.g. 157 px
                // gives 2 rows of 78, 70 px gives one row of 70.
                int heigth = 75;
                int rowCount = ((int)dgmaterial.Height) / heigth;
                heigth = ((int)dgmaterial.Height) / (rowCount == 0 ? 1 : rowCount);
                return heigth;
            }
        }
        private Color GetCellMaterialBorderColor(DataGridViewCell _cell, object _cellData, Color _color)
        {
            return _color;
        }
        private void dgmaterial_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }
        /// <summary>
        /// 加料按钮点击事件
        /// </summary>
        /// <param name="_cell"></param>
        /// <param name="_button"></param>
        private void dgmaterial_buttonClick(DataGridViewCell _cell, Button _button, int _lastCurrentIndex)
        {
            // Only logs the button; quantity and price changes happen in
            // dgmaterial_afterCellRightMouseDownClick.
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "FrmOptions.dg_buttonClick", _button.Name, _button.Text));
        }
        private void dgmaterial_afterCellRightMouseDownClick(object sender, DataGridViewCellMouseEventArgs e, Button _button)
        {
            // Same paging and filler handling as the taste grid, with the entry taken from
            // CurrentCell.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            AttachPropertyItemData _thisData = dgmaterial.CurrentCell.Value as AttachPropertyItemData;
            if (_thisData == null)
                return;
            if (_thisData.ItemId == -100)
            {
                m_pageMaterialData.PageIndex = m_pageMaterialData.PageIndex + 1;
                MaterialView();
            }
            else if (_thisData.ItemId == -99)
            {
                m_pageMaterialData.PageIndex = m_pageMaterialData.PageIndex - 1;
                if (m_pageMaterialData.PageIndex < 1)
                {
                    m_pageMaterialData.PageIndex = 1;
                }
                MaterialView();
            }
            else if (_thisData.ItemId == -98)
            {
                return;
            }
            else
            {

                // A tap on plus or minus changes Quantity first and a tap on the price opens
                // PriceMaterial; the selection rule below then runs for every tap that is not
                // paging.
                if (_button != null)
                {
                    switch (_button.Name)
                    {
                        case "Add":
                            Add();
                            break;
                        case "Sub":
                            Sub();
                            break;
                        case "Price":
                            PriceMaterial();
                            break;
                        default:
                            break;
                    }
                }
                // A checked condiment stays checked until its quantity reaches 0: e.g. quantity 1
                // and minus gives 0 and unchecks it, while tapping the card body leaves it
                // checked. An unchecked condiment becomes checked with quantity 1, whichever part
                // was hit.
                if (_thisData.Checked == "1")
                {
                    if (_thisData.Quantity <= 0)
                    {
                        _thisData.Checked = "0";
                    }
                }

                else
                {
                    _thisData.Checked = "1";
                    _thisData.Quantity = 1;
                }

                // Copies state, quantity and prices to the entry in m_MaterialItemData with the
                // same ItemId and PropertyItemId, which m_PropertyItemData shares for Save and
                // ShowData.
                var item = m_MaterialItemData.Find(x => x.ItemId == _thisData.ItemId && x.PropertyItemId == _thisData.PropertyItemId);
                if (item != null)
                {
                    item.Checked = _thisData.Checked;
                    item.Quantity = _thisData.Quantity;
                    item.Price = _thisData.Price;
                    item.VipPrice = _thisData.VipPrice;

                }
            }
            ShowData();
            dgmaterial.Refresh();

        }

        /// <summary>
        /// 加料数量加一
        /// </summary>
        private void Add()
        {
            // Raises the quantity of the entry in the current cell by one, e.g. 2 becomes 3 and 0
            // becomes 1.
            if (dgmaterial.CurrentCell.RowIndex < 0 || dgmaterial.CurrentCell.ColumnIndex < 0) return;
            AttachPropertyItemData _thisData = dgmaterial.CurrentCell.Value as AttachPropertyItemData;
            _thisData.Quantity = _thisData.Quantity == 0 ? 1 : _thisData.Quantity + 1;
        }

        /// <summary>
        /// 加料数量减一
        /// </summary>
        private void Sub()
        {
            // Lowers by one and stops at 0; the caller then unchecks the condiment when it reaches
            // 0.
            if (dgmaterial.CurrentCell.RowIndex < 0 || dgmaterial.CurrentCell.ColumnIndex < 0) return;
            AttachPropertyItemData _thisData = dgmaterial.CurrentCell.Value as AttachPropertyItemData;

            _thisData.Quantity = _thisData.Quantity == 0 ? 0 : _thisData.Quantity - 1;
        }

        private void PriceMaterial()
        {
            // Same price editor as PriceTaste. The selection is not forced here, but the caller's
            // rule still checks an unchecked condiment with quantity 1.
            if (dgmaterial.CurrentCell.RowIndex < 0 || dgmaterial.CurrentCell.ColumnIndex < 0) return;
            AttachPropertyItemData _thisData = dgmaterial.CurrentCell.Value as AttachPropertyItemData;
            if (_thisData == null)
                return;

            FrmInputNumeric frmInputNumeric = new FrmInputNumeric();
            frmInputNumeric.Prompt = string.Format("请输入【{0}】价格", _thisData.PropertyItemName);
            frmInputNumeric.MinValue = 0;
            frmInputNumeric.MaxValue = 999;
            frmInputNumeric.DecimalPlace = 2;
            frmInputNumeric.Value = _thisData.Price;
            frmInputNumeric.IsShowZero = true;
            if (frmInputNumeric.ShowDialog() != DialogResult.OK) return;

            decimal newValue = frmInputNumeric.Value;

            // Both prices get the entered value, and the tap handler copies them to the full-list
            // entry.
            _thisData.VipPrice = _thisData.Price = newValue;
        }

        #endregion


    }
}
