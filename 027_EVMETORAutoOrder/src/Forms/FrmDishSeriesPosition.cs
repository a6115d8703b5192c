/*
 * Shows a paged grid of toggle buttons, one per item returned by the cls service, and saves the
 * chosen item codes as a comma-separated client setting. Load reads the stored AutoSetting:
 * DishPosition 0 selects the series list and the DishSeriesPoint key, and any other value selects
 * the type list and the DishTypePoint key. The previously saved codes are then marked as selected,
 * and the first page is drawn. Selection state is kept on the shared model list, so it survives
 * page changes. A single click handler serves item buttons, the page button, footer buttons and
 * the F4/F5 keys.
 */
using EVMETOR.Win;
using EVMETOR.Win.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.SetModels;

namespace EVMETOR.AutoOrder.Forms
{
    #region Class

    /// <summary>
    /// 菜品点位
    /// </summary>
    public class FrmDishSeriesPosition : FrmBase
    {
        #region Fields

        /// <summary>
        /// Cls Service
        /// </summary>
        private IClsService _clsService;

        /// <summary>
        /// 所有菜品大类
        /// </summary>
        private IList<DishSeriesModel> _allDishSeries = new List<DishSeriesModel>();

        /// <summary>
        /// 每页数量
        /// </summary>
        private int _PageSize = 30;

        /// <summary>
        /// 是否有下一页
        /// </summary>
        private bool bHasNextPage = false;

        /// <summary>
        /// 分页数
        /// </summary>
        private int _PageCount = 1;

        /// <summary>
        /// 当前分页索引
        /// </summary>
        private int _PageIndex = 0;

        /// <summary>
        /// 自动下单设置
        /// </summary>
        private AutoSetting _autoSetting = new AutoSetting();

        /// <summary>
        /// Owns the title and footer panels, which are constructed with it in InitializeComponent;
        /// Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PanelFrameTitleEx panelTitle;
        private PanelFrameEx PanelFooter;
        /// <summary>
        /// Its contents are replaced on every page change by LoadSeriesItem, and item buttons are
        /// sized from its width and height.
        /// </summary>
        private FlowLayoutPanel flowPanel;
        /// <summary>
        /// The footer buttons have no Tag, which is how btnSeries_Click tells them apart from item
        /// buttons before it dispatches on Name.
        /// </summary>
        private ButtonForPos btnCancel;
        private ButtonForPos btnOK;
        private ButtonForPos btnSelectAll;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// 初始化<see cref="FrmDishSeriesPosition"/>类的新实例
        /// </summary>
        public FrmDishSeriesPosition()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// 按键处理
        /// </summary>
        /// <param name="msg">Message</param>
        /// <param name="keyData">key data</param>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // Escape closes without saving. Enter returns true, so it is consumed and never
            // reaches a focused button. F4 and F5 call the same handler as the footer buttons, so
            // the keyboard and the mouse follow one path.
            switch (keyData)
            {
                case System.Windows.Forms.Keys.Escape:
                    this.Close();
                    return true;
                case System.Windows.Forms.Keys.Enter:
                    return true;
                case System.Windows.Forms.Keys.F4:
                    this.btnSeries_Click(this.btnSelectAll, null);
                    return true;
                case System.Windows.Forms.Keys.F5:
                    this.btnSeries_Click(this.btnOK, null);
                    return true;

                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void FrmDishSeriesPosition_Load(object sender, EventArgs e)
        {
            this._clsService = ServiceProxy.Create<IClsService>();
            // The AutoSetting created at construction only supplies LocalSettingName. The stored
            // instance replaces it, and its DishPosition picks both the list and the setting key.
            _autoSetting = ClientConfig.Current.GetLocalSetting(_autoSetting.LocalSettingName) as AutoSetting;

            // The OK branch of btnSeries_Click picks its save key with this same test, so a saved
            // selection comes back when the form is reopened.
            if (_autoSetting.DishPosition == 0)
            {
                this._allDishSeries = this._clsService.GetPositionSeries();

                if (_allDishSeries.Count > this._PageSize)
                {
                    bHasNextPage = true;
                    // Every page except the last shows 29 items plus a ">" button, and the last
                    // page can hold 30 items. For 60 items, (58)/29+1 = 3 pages: items 0–28, 29–57
                    // and 58–59. For 59 items, 57/29+1 = 2 pages, and the second holds 30. With 30
                    // or fewer items the count stays 1.
                    _PageCount = (_allDishSeries.Count - 2) / (this._PageSize - 1) + 1;
                }

                string strSeries = ClientConfig.Current.GetSetting("BusinessType.DishSeriesPoint");
                if (!String.IsNullOrEmpty(strSeries))
                {
                    // Entries are trimmed on both sides before matching, so "01, 02," marks 01 and
                    // 02. Codes with no matching item are ignored. If a code matches two items,
                    // SingleOrDefault throws.
                    string[] arrSeries = strSeries.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (arrSeries.Length > 0)
                    {
                        foreach (string item in arrSeries)
                        {
                            DishSeriesModel model = _allDishSeries.Where(x => x.ChSeriesno.Trim() == item.Trim()).SingleOrDefault();
                            if (model != null)
                            {
                                model.Selected = true;
                            }
                        }
                    }
                }

                if (this._allDishSeries != null && this._allDishSeries.Count > 0)
                {
                    // Loading always starts on page 0.
                    this.LoadSeriesItem(_PageIndex, true);
                }
            }
            else
            {
                // Follows the same steps as the branch above, using the type list and the
                // DishTypePoint key.
                this._allDishSeries = this._clsService.GetPositionType();

                if (_allDishSeries.Count > this._PageSize)
                {
                    bHasNextPage = true;
                    _PageCount = (_allDishSeries.Count - 2) / (this._PageSize - 1) + 1;
                }

                string strSeries = ClientConfig.Current.GetSetting("BusinessType.DishTypePoint");
                if (!String.IsNullOrEmpty(strSeries))
                {
                    string[] arrSeries = strSeries.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (arrSeries.Length > 0)
                    {
                        foreach (string item in arrSeries)
                        {
                            DishSeriesModel model = _allDishSeries.Where(x => x.ChSeriesno.Trim() == item.Trim()).SingleOrDefault();
                            if (model != null)
                            {
                                model.Selected = true;
                            }
                        }
                    }
                }
                if (this._allDishSeries != null && this._allDishSeries.Count > 0)
                    this.LoadSeriesItem(_PageIndex, true);
            }
        }

        /// <summary>
        /// Rebuilds flowPanel for page index. The page starts at item (PageSize-1)*index, because
        /// every earlier page showed 29 items. If more than 30 items remain, it shows 29 and a
        /// "&gt;" button. Otherwise it shows all remaining items, and adds "&gt;" only when there
        /// is more than one page, so the user can wrap back to page 0.
        /// </summary>
        private void LoadSeriesItem(int index, bool isSeries)
        {
            Color color = Color.FromArgb(251, 215, 129);

            Control[] oldButtons = new Control[this.flowPanel.Controls.Count];
            this.flowPanel.Controls.CopyTo(oldButtons, 0);
            this.flowPanel.Controls.Clear();
            // The clicked button may be among the removed ones, so they are released after its
            // click has finished.
            if (oldButtons.Length > 0 && this.IsHandleCreated)
            {
                this.BeginInvoke(new Action(() => DisposeButtons(oldButtons)));
            }
            // This counts the items from the page start to the end of the list. For 60 items,
            // index 1 gives 60-29 = 31, which is more than 30, so a next page exists. Index 2
            // gives 2.
            int count = this._allDishSeries.Count - (_PageSize - 1) * index;
            if (index == 0)
            {
                count = this._allDishSeries.Count;
            }

            if (count > this._PageSize)
            {
                bHasNextPage = true;
            }
            else
            {
                bHasNextPage = false;
            }

            if (bHasNextPage)
            {
                // For index 1 this covers items 29 to 57.
                for (int i = (_PageSize - 1) * index; i < (_PageSize - 1) * (index + 1); i++)
                {
                    DishSeriesModel series = this._allDishSeries[i];

                    // The click handler strips "btn" from the name to find the model again. Tag
                    // holds the model and marks the control as an item button, both for that
                    // handler and for DisposeButtons. Each button gets its own UpFont, which
                    // DisposeButtons releases.
                    var button = new ButtonForPos() { Name = "btn" + series.ChSeriesno };
                    button.BackColor = Color.Transparent;
                    button.UpFont = new Font("微软雅黑", 9F);
                    button.MyUpText = series.VchSeriesname;
                    button.Tag = series;
                    button.DisplayStyle = DisplayStyle.MiddleText;
                    button.BaseColor = color;
                    button.BeginColor = color;
                    button.IsDirection = false;
                    button.IsDrawBorder = false;
                    button.IsGrass = false;
                    button.MyForeColor = Color.Black;
                    button.RoundStyle = RoundStyle.None;
                    button.MyUpTextMenu = true;
                    // Selection is stored on the model, so a rebuilt button takes its state from
                    // there rather than from the old button.
                    if (series.Selected)
                    {
                        button.Selected = true;
                    }
                    // Six columns fit across the panel. At a width of 615, 615/6-4 = 98, plus a
                    // margin of 2 on each side, gives 102 per button, and six buttons use 612. The
                    // height is split by five.
                    button.Size = new Size(this.flowPanel.Width / 6 - 4, (this.flowPanel.Height - 1) / 5);
                    button.Margin = new Padding(2);
                    button.Click += new EventHandler(this.btnSeries_Click);
                    this.flowPanel.Controls.Add(button);
                }
                //下一页                
                var btn = new ButtonForPos() { Name = "btnNextPage" };
                btn.BackColor = Color.Transparent;
                btn.MyText = ">";
                btn.MyFont = new Font("微软雅黑", 20F, FontStyle.Bold);
                btn.DisplayStyle = DisplayStyle.MiddleText;
                btn.BaseColor = color;
                btn.BeginColor = color;
                btn.IsDrawBorder = false;
                btn.IsDirection = false;
                btn.MyForeColor = Color.Black;
                btn.RoundStyle = RoundStyle.None;
                btn.Size = new Size(this.flowPanel.Width / 6 - 4, (this.flowPanel.Height - 1) / 5);
                btn.Margin = new Padding(2);
                btn.Click += new EventHandler(this.btnSeries_Click);
                this.flowPanel.Controls.Add(btn);
            }
            else
            {
                // This runs to the end of the list, so a last page with exactly 30 items shows all
                // of them.
                for (int i = (_PageSize - 1) * index; i < this._allDishSeries.Count; i++)
                {
                    DishSeriesModel series = this._allDishSeries[i];

                    var button = new ButtonForPos() { Name = "btn" + series.ChSeriesno };
                    button.BackColor = Color.Transparent;
                    button.MyUpText = series.VchSeriesname;
                    button.Tag = series;
                    button.DisplayStyle = DisplayStyle.MiddleText;
                    button.BaseColor = color;
                    button.BeginColor = color;
                    button.IsDirection = false;
                    button.UpFont = new Font("微软雅黑", 9F);
                    button.IsDrawBorder = false;
                    button.IsGrass = false;
                    button.MyForeColor = Color.Black;
                    button.RoundStyle = RoundStyle.None;
                    button.MyUpTextMenu = true;
                    if (series.Selected)
                    {
                        button.Selected = true;
                    }
                    button.Size = new Size(this.flowPanel.Width / 6 - 4, (this.flowPanel.Height - 1) / 5);
                    button.Margin = new Padding(2);
                    button.Click += new EventHandler(this.btnSeries_Click);
                    this.flowPanel.Controls.Add(button);
                }
                //是否需要显示下一页
                if (_PageCount > 1)
                {
                    var btn = new ButtonForPos() { Name = "btnNextPage" };
                    btn.BackColor = Color.Transparent;
                    btn.DisplayStyle = DisplayStyle.MiddleText;
                    btn.BaseColor = color;
                    btn.BeginColor = color;
                    btn.MyText = ">";
                    btn.IsDrawBorder = false;
                    btn.MyFont = new Font("微软雅黑", 20F, FontStyle.Bold);
                    btn.MyForeColor = Color.Black;
                    btn.RoundStyle = RoundStyle.None;
                    btn.Size = new Size(this.flowPanel.Width / 6 - 4, (this.flowPanel.Height - 1) / 5);
                    btn.Margin = new Padding(2);
                    btn.Click += new EventHandler(this.btnSeries_Click);
                    this.flowPanel.Controls.Add(btn);
                }
            }
        }

        /// <summary>
        /// 释放已移除的按钮及其字体
        /// </summary>
        private static void DisposeButtons(Control[] buttons)
        {
            // Each font reference is read before its control is disposed, and the font is disposed
            // afterwards. Only the fonts LoadSeriesItem creates are released: UpFont for item
            // buttons (Tag set) and MyFont for the ">" button.
            foreach (Control control in buttons)
            {
                ButtonForPos button = control as ButtonForPos;
                Font font = null;
                if (button != null)
                {
                    font = button.Tag != null ? button.UpFont : (button.Name == "btnNextPage" ? button.MyFont : null);
                }
                control.Dispose();
                if (font != null)
                {
                    font.Dispose();
                }
            }
        }

        /// <summary>
        /// btn 点击
        /// </summary>
        private void btnSeries_Click(object sender, EventArgs e)
        {
            // Item buttons, identified by a non-null Tag, toggle both the button and its model.
            // For all other buttons, the Name picks the action.
            ButtonForPos btnSender = (ButtonForPos)sender;
            if (btnSender != null)
            {
                if (btnSender.Tag != null)
                {
                    btnSender.Selected = !btnSender.Selected;
                    // The code is recovered by removing "btn" from the name and matched against
                    // the trimmed codes of the models.
                    string strID = btnSender.Name.Replace("btn", "");
                    DishSeriesModel series = this._allDishSeries.Where(x => x.ChSeriesno.Trim() == strID.Trim()).SingleOrDefault();
                    if (series != null)
                    {
                        series.Selected = !series.Selected;
                    }
                }

                if (btnSender.Name == "btnCancel")
                {
                    // Closes without saving. Selection changes made on the models exist only in
                    // memory and go away with the form.
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    this.Close();
                }
                else if (btnSender.Name == "btnSelectAll")
                {
                    if (this._allDishSeries != null && this._allDishSeries.Count > 0)
                    {
                        // This inverts each item instead of selecting all of them, so items that
                        // were selected become unselected. The current page is then rebuilt so the
                        // visible buttons show the new states.
                        foreach (DishSeriesModel BTN in _allDishSeries)
                        {
                            BTN.Selected = !BTN.Selected;
                        }
                        this.LoadSeriesItem(_PageIndex, false);
                    }
                }
                else if (btnSender.Name == "btnNextPage")
                {
                    // The index wraps around: with three pages the order is 0, 1, 2, 0.
                    _PageIndex += 1;
                    if (_PageIndex == _PageCount)
                        _PageIndex = 0;
                    this.LoadSeriesItem(_PageIndex, false);
                }
                else if (btnSender.Name == "btnOK")
                {
                    string strSelect = string.Empty;
                    // The selection is taken from the full list, so items selected on other pages
                    // are included. If nothing is selected, a message is shown and the form stays
                    // open.
                    List<DishSeriesModel> list = this._allDishSeries.Where(x => x.Selected).ToList();
                    if (list != null && list.Count > 0)
                    {
                        foreach (DishSeriesModel series in list)
                        {
                            strSelect += series.ChSeriesno.Trim() + ",";
                        }
                    }
                    else
                    {
                        MsgBox.Information("请至少勾选一项！", "");
                        return;
                    }
                    // Removes the trailing comma left by the loop, for example "01,02," becomes
                    // "01,02".
                    strSelect = strSelect.TrimEnd(",".ToArray());
                    // Uses the same DishPosition test as Load to choose the key, so both read and
                    // write the same setting.
                    if (_autoSetting.DishPosition.Equals(0))
                        ClientConfig.Current.SaveSetting("BusinessType.DishSeriesPoint", strSelect);
                    else
                        ClientConfig.Current.SaveSetting("BusinessType.DishTypePoint", strSelect);
                    MsgBox.Information("保存成功！", "");
                    this.Close();
                }
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // Only the container is released here. The base call handles the form and its
            // controls.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化窗体控件
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelTitle = new PanelFrameTitleEx(this.components);
            this.flowPanel = new FlowLayoutPanel();
            this.PanelFooter = new PanelFrameEx(this.components);
            this.btnSelectAll = new ButtonForPos();
            this.btnCancel = new ButtonForPos();
            this.btnOK = new ButtonForPos();
            this.PanelFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.btnSelectAll).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.btnCancel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.btnOK).BeginInit();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = Color.WhiteSmoke;
            this.panelTitle.BorderBottomColor = Color.FromArgb(209, 213, 218);
            this.panelTitle.Dock = DockStyle.Top;
            this.panelTitle.Font = new Font("微软雅黑", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.panelTitle.Location = new Point(0, 0);
            this.panelTitle.Margin = new Padding(0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Padding = new Padding(10, 0, 0, 0);
            this.panelTitle.Size = new Size(615, 29);
            this.panelTitle.TabIndex = 0;
            this.panelTitle.Text = "品项定位";
            this.panelTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // flowPanel
            // 
            this.flowPanel.Dock = DockStyle.Top;
            this.flowPanel.Location = new Point(0, 29);
            this.flowPanel.Margin = new Padding(0);
            this.flowPanel.Name = "flowPanel";
            this.flowPanel.Size = new Size(615, 324);
            this.flowPanel.TabIndex = 1;
            // 
            // PanelFooter
            // 
            this.PanelFooter.BackColor = Color.FromArgb(233, 237, 241);
            this.PanelFooter.BorderColor = Color.FromArgb(165, 172, 181);
            this.PanelFooter.BorderColorAss = Color.FromArgb(225, 229, 233);
            this.PanelFooter.Controls.Add(this.btnSelectAll);
            this.PanelFooter.Controls.Add(this.btnCancel);
            this.PanelFooter.Controls.Add(this.btnOK);
            this.PanelFooter.Dock = DockStyle.Bottom;
            this.PanelFooter.Location = new Point(0, 355);
            this.PanelFooter.Margin = new Padding(0);
            this.PanelFooter.Name = "PanelFooter";
            this.PanelFooter.Padding = new Padding(1);
            this.PanelFooter.ShowBorder = false;
            this.PanelFooter.Size = new Size(615, 70);
            this.PanelFooter.TabIndex = 0;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSelectAll.BackColor = Color.Transparent;
            this.btnSelectAll.BaseColor = Color.FromArgb(244, 194, 69);
            this.btnSelectAll.BeginColor = Color.FromArgb(244, 194, 69);
            this.btnSelectAll.BorderColor = Color.Empty;
            this.btnSelectAll.CoExist = false;
            this.btnSelectAll.DisplayStyle = DisplayStyle.MiddleText;
            this.btnSelectAll.DownFont = new Font("宋体", 12F);
            this.btnSelectAll.FocusChanged = true;
            this.btnSelectAll.ForeColor = Color.FromArgb(32, 32, 32);
            this.btnSelectAll.ImageRenbenor = null;
            this.btnSelectAll.ImageOpen = null;
            this.btnSelectAll.ImagePaddingTop = 0;
            this.btnSelectAll.ImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSelectAll.ImageTextSpacing = 0;
            this.btnSelectAll.IsBorderShow = false;
            this.btnSelectAll.IsBorderSplit = false;
            this.btnSelectAll.IsDirection = false;
            this.btnSelectAll.IsDishPic = false;
            this.btnSelectAll.IsDrawBorder = true;
            this.btnSelectAll.IsDrawUpLineForUpContent = false;
            this.btnSelectAll.IsFillEllipse = true;
            this.btnSelectAll.IsGrass = false;
            this.btnSelectAll.IsLocked = false;
            this.btnSelectAll.IsMiddleButton = false;
            this.btnSelectAll.IsPDTable = false;
            this.btnSelectAll.IsShowLeftDownCorner = false;
            this.btnSelectAll.IsShowLeftUpCorner = false;
            this.btnSelectAll.IsShowMiddleDown = false;
            this.btnSelectAll.IsShowMiddleUp = false;
            this.btnSelectAll.IsShowNum = false;
            this.btnSelectAll.IsShowPrint = false;
            this.btnSelectAll.IsShowRightDownCorner = false;
            this.btnSelectAll.IsShowRightUpCorner = false;
            this.btnSelectAll.IsShowSpecial = false;
            this.btnSelectAll.IsShowStr = false;
            this.btnSelectAll.IsSumTable = false;
            this.btnSelectAll.IsTableBtn = false;
            this.btnSelectAll.IsTableMark = false;
            this.btnSelectAll.LeftDownCornerContent = null;
            this.btnSelectAll.LeftUpCornerContent = null;
            this.btnSelectAll.Location = new Point(318, 3);
            this.btnSelectAll.MiddleDownContent = null;
            this.btnSelectAll.MiddleUpContent = null;
            this.btnSelectAll.MyFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectAll.MyForeColor = Color.Black;
            this.btnSelectAll.MyText = "F4\r\n全/反选";
            this.btnSelectAll.MyUpTextMenu = false;
            this.btnSelectAll.MyUpTextPos = false;
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.NumValue = null;
            this.btnSelectAll.PDTableDetail = null;
            this.btnSelectAll.PDTableText = null;
            this.btnSelectAll.RightDownCornerContent = null;
            this.btnSelectAll.RightUpCornerContent = null;
            this.btnSelectAll.SaleWarnNumber = 0M;
            this.btnSelectAll.Selected = false;
            this.btnSelectAll.Size = new Size(95, 64);
            this.btnSelectAll.SpecialFontSize = 0;
            this.btnSelectAll.SplitColor = Color.Empty;
            this.btnSelectAll.StrValue = null;
            this.btnSelectAll.TabIndex = 2;
            this.btnSelectAll.TableMoney = null;
            this.btnSelectAll.TableText = null;
            this.btnSelectAll.TabStop = false;
            this.btnSelectAll.Tag1 = null;
            this.btnSelectAll.UpFont = new Font("宋体", 10F);
            this.btnSelectAll.Click += new EventHandler(this.btnSeries_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.BaseColor = Color.FromArgb(244, 194, 69);
            this.btnCancel.BeginColor = Color.FromArgb(244, 194, 69);
            this.btnCancel.BorderColor = Color.Empty;
            this.btnCancel.CoExist = false;
            this.btnCancel.DisplayStyle = DisplayStyle.MiddleText;
            this.btnCancel.DownFont = new Font("宋体", 12F);
            this.btnCancel.FocusChanged = true;
            this.btnCancel.ForeColor = Color.FromArgb(32, 32, 32);
            this.btnCancel.ImageRenbenor = null;
            this.btnCancel.ImageOpen = null;
            this.btnCancel.ImagePaddingTop = 0;
            this.btnCancel.ImageRelation = TextImageRelation.ImageBeforeText;
            this.btnCancel.ImageTextSpacing = 0;
            this.btnCancel.IsBorderShow = false;
            this.btnCancel.IsBorderSplit = false;
            this.btnCancel.IsDirection = false;
            this.btnCancel.IsDishPic = false;
            this.btnCancel.IsDrawBorder = true;
            this.btnCancel.IsDrawUpLineForUpContent = false;
            this.btnCancel.IsFillEllipse = true;
            this.btnCancel.IsGrass = false;
            this.btnCancel.IsLocked = false;
            this.btnCancel.IsMiddleButton = false;
            this.btnCancel.IsPDTable = false;
            this.btnCancel.IsShowLeftDownCorner = false;
            this.btnCancel.IsShowLeftUpCorner = false;
            this.btnCancel.IsShowMiddleDown = false;
            this.btnCancel.IsShowMiddleUp = false;
            this.btnCancel.IsShowNum = false;
            this.btnCancel.IsShowPrint = false;
            this.btnCancel.IsShowRightDownCorner = false;
            this.btnCancel.IsShowRightUpCorner = false;
            this.btnCancel.IsShowSpecial = false;
            this.btnCancel.IsShowStr = false;
            this.btnCancel.IsSumTable = false;
            this.btnCancel.IsTableBtn = false;
            this.btnCancel.IsTableMark = false;
            this.btnCancel.LeftDownCornerContent = null;
            this.btnCancel.LeftUpCornerContent = null;
            this.btnCancel.Location = new Point(517, 3);
            this.btnCancel.MiddleDownContent = null;
            this.btnCancel.MiddleUpContent = null;
            this.btnCancel.MyFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.MyForeColor = Color.Black;
            this.btnCancel.MyText = "Esc\r\n取消";
            this.btnCancel.MyUpTextMenu = false;
            this.btnCancel.MyUpTextPos = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NumValue = null;
            this.btnCancel.PDTableDetail = null;
            this.btnCancel.PDTableText = null;
            this.btnCancel.RightDownCornerContent = null;
            this.btnCancel.RightUpCornerContent = null;
            this.btnCancel.SaleWarnNumber = 0M;
            this.btnCancel.Selected = false;
            this.btnCancel.Size = new Size(95, 64);
            this.btnCancel.SpecialFontSize = 0;
            this.btnCancel.SplitColor = Color.Empty;
            this.btnCancel.StrValue = null;
            this.btnCancel.TabIndex = 1;
            this.btnCancel.TableMoney = null;
            this.btnCancel.TableText = null;
            this.btnCancel.TabStop = false;
            this.btnCancel.Tag1 = null;
            this.btnCancel.UpFont = new Font("宋体", 10F);
            this.btnCancel.Click += new EventHandler(this.btnSeries_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.BackColor = Color.Transparent;
            this.btnOK.BaseColor = Color.FromArgb(244, 194, 69);
            this.btnOK.BeginColor = Color.FromArgb(244, 194, 69);
            this.btnOK.BorderColor = Color.Empty;
            this.btnOK.CoExist = false;
            this.btnOK.DisplayStyle = DisplayStyle.MiddleText;
            this.btnOK.DownFont = new Font("宋体", 12F);
            this.btnOK.FocusChanged = true;
            this.btnOK.ForeColor = Color.FromArgb(32, 32, 32);
            this.btnOK.ImageRenbenor = null;
            this.btnOK.ImageOpen = null;
            this.btnOK.ImagePaddingTop = 0;
            this.btnOK.ImageRelation = TextImageRelation.ImageBeforeText;
            this.btnOK.ImageTextSpacing = 0;
            this.btnOK.IsBorderShow = false;
            this.btnOK.IsBorderSplit = false;
            this.btnOK.IsDirection = false;
            this.btnOK.IsDishPic = false;
            this.btnOK.IsDrawBorder = true;
            this.btnOK.IsDrawUpLineForUpContent = false;
            this.btnOK.IsFillEllipse = true;
            this.btnOK.IsGrass = false;
            this.btnOK.IsLocked = false;
            this.btnOK.IsMiddleButton = false;
            this.btnOK.IsPDTable = false;
            this.btnOK.IsShowLeftDownCorner = false;
            this.btnOK.IsShowLeftUpCorner = false;
            this.btnOK.IsShowMiddleDown = false;
            this.btnOK.IsShowMiddleUp = false;
            this.btnOK.IsShowNum = false;
            this.btnOK.IsShowPrint = false;
            this.btnOK.IsShowRightDownCorner = false;
            this.btnOK.IsShowRightUpCorner = false;
            this.btnOK.IsShowSpecial = false;
            this.btnOK.IsShowStr = false;
            this.btnOK.IsSumTable = false;
            this.btnOK.IsTableBtn = false;
            this.btnOK.IsTableMark = false;
            this.btnOK.LeftDownCornerContent = null;
            this.btnOK.LeftUpCornerContent = null;
            this.btnOK.Location = new Point(418, 3);
            this.btnOK.MiddleDownContent = null;
            this.btnOK.MiddleUpContent = null;
            this.btnOK.MyFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.MyForeColor = Color.Black;
            this.btnOK.MyText = "F5\r\n确定";
            this.btnOK.MyUpTextMenu = false;
            this.btnOK.MyUpTextPos = false;
            this.btnOK.Name = "btnOK";
            this.btnOK.NumValue = null;
            this.btnOK.PDTableDetail = null;
            this.btnOK.PDTableText = null;
            this.btnOK.RightDownCornerContent = null;
            this.btnOK.RightUpCornerContent = null;
            this.btnOK.SaleWarnNumber = 0M;
            this.btnOK.Selected = false;
            this.btnOK.Size = new Size(95, 64);
            this.btnOK.SpecialFontSize = 0;
            this.btnOK.SplitColor = Color.Empty;
            this.btnOK.StrValue = null;
            this.btnOK.TabIndex = 0;
            this.btnOK.TableMoney = null;
            this.btnOK.TableText = null;
            this.btnOK.TabStop = false;
            this.btnOK.Tag1 = null;
            this.btnOK.UpFont = new Font("宋体", 10F);
            this.btnOK.Click += new EventHandler(this.btnSeries_Click);
            // 
            // FrmDishSeriesPosition
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(615, 425);
            this.Controls.Add(this.PanelFooter);
            this.Controls.Add(this.flowPanel);
            this.Controls.Add(this.panelTitle);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmDishSeriesPosition";
            this.Text = "FrmDishSeriesPosition";
            this.Load += new EventHandler(this.FrmDishSeriesPosition_Load);
            this.PanelFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.btnSelectAll).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.btnCancel).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.btnOK).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Methods
    }

    #endregion Class
}
