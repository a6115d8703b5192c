/*
 * Shows a strip of quick-payment tiles next to the checkout label and sends tile and label clicks
 * to the sale cart. On load it sizes the grid, builds a three-column tile layout, sets the label
 * text from the cart's return status, and then loads payment modes. The modes come from the
 * pipe-separated QuickPay setting, matched against SystemParmProxy.payModeDataList, and are shown
 * as exactly three tiles, with placeholder tiles filling any gap. Clicking a tile picks a cart
 * payment call, or opens the other-settings form, by pay mode code. Both click paths first hide
 * the cart list's frmoptions when it is visible, and the completed paths end with cart.SetEnabled
 * and cart.SetFocus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System.Windows.Forms.Integration;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.ViewChoose;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common
{
    public partial class ActionBottomPanel_Default : UserControl
    {
        /// <summary>
        /// Used to reach the cart list's frmoptions through chooseView, and as the host that the
        /// other-settings form is added to.
        /// </summary>
        private FrmMain mainForm;
        private ChooseView view;
        private SaleCart cart;
        /// <summary>
        /// Holds the modes gathered by InitData. It is cleared and refilled on each reload, so
        /// repeated refreshes do not pile up entries. It stays null until at least one setting code
        /// finds a match.
        /// </summary>
        List<PayModeData> PayModeList;

        /// <summary>
        /// Only stores the collaborators; no data is loaded until OnLoad runs.
        /// </summary>
        public ActionBottomPanel_Default(FrmMain _mainForm, ChooseView _view, SaleCart _cart)
        {
            InitializeComponent();

            mainForm = _mainForm;
            view = _view;
            cart = _cart;

            
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Gives the grid the width left beside the pay label; with the designer sizes this is
            // 404 - 112 = 292.
            dg.Width = Width - btnPay.Width;

            // The grid columns and the content handler must exist before InitData hands the grid
            // its source, so styling comes first.
            InitFace();
            SetEnabled();
            InitData();
        }

        private void buttons_click(object sender, EventArgs e)
        {
            string name = (sender as Control).Name;

            GLog.Instance.WriteLog(string.Format("点击[{0}]按钮[{1}]", (sender as Control).Name, (sender as Control).Text));

            //隐藏修改菜品页面
            if (mainForm.chooseView.cart.cartList.frmoptions != null)
            {
                if (mainForm.chooseView.cart.cartList.frmoptions.Visible)
                {
                    mainForm.chooseView.cart.cartList.frmoptions.Visible = false;
                }
            }
            // Only the pay label is wired to this handler. Any other sender name falls through to
            // the cart refresh below.
            switch (name)
            {
                case "btnPay":
                    {
                        cart.Pay();
                    }
                    break;
            }

            // Runs after every click, whatever the switch did, so the cart's button state and
            // focus are restored.
            cart.SetEnabled();
            cart.SetFocus();
        }

        private void ShowData(List<PayModeData> _payModeList)
        {
            //页面最大显示数量
            int _showCount = 3;

            //[ODD]弹出钱箱，[COU]下班，[SYT]结账
            string[] _arr = new string[] { "ODD", "COU", "SYT" };

            // Drops the excluded codes, then keeps at most three in setting order. For example,
            // [CAS, ODD, WX] becomes [CAS, WX].
            List<PayModeData> _list = _payModeList.Where(f => !(_arr.Contains(f.PayModeCode))).Take(_showCount).ToList();

            //这里如果_showCount大于模板数量，不会添加进去
            for (int i = _list.Count; i < _showCount; i++)
            {
                // Pads the list to three with placeholder tiles, so [CAS, WX] gains one ZDY tile.
                // A list that already has three entries is not padded.
                _list.Add(new PayModeData() { PayModeCode = "ZDY", PayModeName = "自定义" });
            }

            // These are the same objects held in SystemParmProxy.payModeDataList, so the renamed
            // PayModeName also shows wherever that list is read.
            foreach (PayModeData item in _list)
            {
                switch (item.PayModeCode)
                {
                    case "WX":
                        item.PayModeName = "微信 F9";
                        break;
                    case "ZFB":
                        item.PayModeName = "支付宝 F10";
                        break;
                    case "SXP":
                        item.PayModeName = "云Pay F11";
                        break;
                    case "CAS":
                        item.PayModeName = "现金满付";
                        break;
                }
            }
            // Each row holds three slots, matching the three cross columns built in SetGridStyle.
            dg.SetListViewSource(_list, _showCount);
        }

        /// <summary>
        /// The form is hosted inside the main form as a filling child rather than as its own
        /// window.
        /// </summary>
        private void ShowOtherSetting()
        {
            FrmSet_Other _frmChild = new FrmSet_Other();
            mainForm.Controls.Add(_frmChild);
            _frmChild.Dock = DockStyle.Fill;
            _frmChild.TopMost = false;
            _frmChild.TopLevel = false;
            // When the form closes, the tiles are reloaded, so a changed QuickPay setting shows up
            // without a restart.
            _frmChild.FormClosed += new FormClosedEventHandler(frmChild_closed);

            if (_frmChild != null)
            {
                _frmChild.Caption = "其他";
                _frmChild.Show();
                _frmChild.BringToFront();
            }
            else
            {
                MessageBox.Show("功能未实现！");
            }
        }

        void frmChild_closed(object sender, FormClosedEventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// 根据购物车状态，按钮状态
        /// </summary>
        public void SetEnabled()
        {
            // In return status the same label triggers a refund, so only the caption changes. The
            // click handler still calls cart.Pay either way.
            if (cart.IsReturnStatus)
            {
                btnPay.Text = "退款Enter";
            }
            else
            {
                btnPay.Text = "结账Enter";
            }
        }

        /// <summary>
        /// 设置UI
        /// </summary>
        public void InitFace()
        {
            SetGridStyle();
            SetEnabled();
        }

        private void SetGridStyle()
        {
            // Must match the three-tile count used by ShowData, otherwise tiles would wrap or
            // leave empty slots.
            int columnsCount = 3;
            var grid = dg;
            grid.Columns.Clear();
            grid.CrossColumns.Clear();

            // Cross-column view draws each cell as a tile with image and caption items, instead of
            // plain grid text.
            grid.ViewMode = GridViewMode.CrossColumnsView;      //视图模式设置为多列显示
            grid.VirtualMode = true;
            grid.ScrollBars = ScrollBars.None;
            grid.SuppressKeyPress = true;
            grid.ClickSpeedSpan = 0; //避免激发单击事件
            grid.RowHeadersVisible = false;
            grid.AutoGenerateColumns = false;   //是否自动生成列，如果为真，则通过在代码中构造列以在控件中生成
            grid.AllowUserToAddRows = false;
            grid.AllowUserToResizeColumns = false;
            grid.AllowUserToResizeRows = false;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.MultiSelect = false;
            grid.HideSelection = false;
            grid.SelectionMode = DataGridViewSelectionMode.CellSelect; //切换到焦点只激活在单元格上
            grid.BorderStyle = BorderStyle.None;
            grid.IsDrawCellOutBorder = true;
            grid.ShowCellToolTips = false;
            // Makes each tile slightly taller than the grid. With a 61-pixel grid, each row and
            // tile is 65 pixels.
            grid.RowTemplate.Height = grid.ListViewItemParameters.Height = dg.Height + 4;
            grid.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            grid.Font = new System.Drawing.Font("微软雅黑", 12F);
            grid.BackgroundColor = Color.FromArgb(255, 252, 225);
            grid.CellBorderColor = grid.SelectedCellBorderColor = Color.FromArgb(210, 210, 210);
            grid.CellBorderWidth = 1;
            grid.IsIgnoreCurrentCellBackground = true;  //取消对当前单元格背景样式特殊处理

            //hide the header
            grid.ColumnHeadersVisible = false;
            grid.ColumnHeadersHeight = 4; //hide underline
            grid.ColumnHeaderRowCount = 1;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            //hide border
            grid.CellBorderStyle = DataGridViewCellBorderStyle.None;


            //表格中的元素间隔
            grid.ListViewItemParameters.Space = 1;
            // Gives a one-pixel gap between tiles and rounds their corners.
            grid.ListViewItemParameters.Radius = 6;

            //橙色，圆
            grid.DisableBackColor = Color.WhiteSmoke;
            grid.DisableForeColor = Color.White;
            grid.DisableBorderWidth = 1;
            grid.DisableCircleScale = 4;
            grid.DisableFont = new Font("微软雅黑", 20, FontStyle.Bold);

            //事件
            grid.GetCellItemContentHandler = GetCellItemContent;
            // Tile clicks arrive here rather than through the standard cell click events.
            grid.AfterCellMouseDownClick += dg_afterCellMouseDownClick;


            for (int i = 0; i < columnsCount; i++)
            {
                DataGridViewRichLabelColumnEx col = new DataGridViewRichLabelColumnEx();

                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.CellPadding = new Padding(2);
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // Names the columns C0, C1 and C2. The caption item binds through this name plus
                // ".PayModeName".
                col.DataPropertyName = "C" + i.ToString();
                col.ReadOnly = true;

                grid.CrossColumns.Add(col);

                SetCellItems_Picture(col);
            }
            grid.CreateStyleColumns();  //创建带有CrossColumns属性的View样式的翻页图片等信息
        }

        /// <summary>
        /// Each tile gets a top image item and a bottom caption item.
        /// </summary>
        private void SetCellItems_Picture(DataGridViewRichLabelColumnEx _col)
        {
            var item = new RichLabelItem();
            // GetCellItemContent matches this name to supply the pay mode icon. The caption item
            // below has no name, so it keeps its default content.
            item.Name = "Picture";
            item.Dock = Microsoft.WinControls.Default.ListView.ContentItemDockStyle.Top;
            item.LabelType = RichLabelType.ImageFile;
            item.Font = new Font(dg.Font.FontFamily, 9);
            item.ForeColor = Color.FromArgb(50, 50, 50);
            item.IsFillLine = true;   //属性使排满控件宽
            item.OffsetY = 4; //Y偏移
            item.Height = 30;
            item.IsDefaultContent = false;
            _col.Items.Add(item);

            item = new RichLabelItem();
            item.Dock = Microsoft.WinControls.Default.ListView.ContentItemDockStyle.Bottom;
            item.Quality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            item.Font = new Font("微软雅黑", 10);
            item.TextHorizontalAlign = Microsoft.WinControls.Default.ListView.TextHorizontalAlign.Center;
            item.ForeColor = Color.FromArgb(50, 50, 50);
            item.IsFillLine = true;   //属性使排满控件宽
            item.Height = 24;
            item.MaxLength = 24;
            // For the first column this is "C0.PayModeName", so the caption shows the relabelled
            // names set in ShowData. MaxLength caps the caption at 24 characters.
            item.DisplayMember = _col.DataPropertyName + ".PayModeName";
            _col.Items.Add(item);
        }

        /// <summary>
        /// Hides the dish-options form, checks the row, logs, blocks quick pay during returns, and
        /// then dispatches on the clicked tile's pay mode code.
        /// </summary>
        void dg_afterCellMouseDownClick(object sender, DataGridViewCellMouseEventArgs e, Button _button)
        {
            //隐藏修改菜品页面
            if (mainForm.chooseView.cart.cartList.frmoptions != null)
            {
                if (mainForm.chooseView.cart.cartList.frmoptions.Visible)
                {
                    mainForm.chooseView.cart.cartList.frmoptions.Visible = false;
                }
            }

            // A negative row index means no data row was hit, so nothing is paid.
            if (dg.CurrentCell.RowIndex < 0)
                return;

            PayModeData _data = dg.CurrentCell.Value as PayModeData;

            GLog.Instance.WriteLog(string.Format("点击快餐快速结账[{0}]", _data.PayModeName));
            // Return status stops here, before any payment and before the button and focus refresh
            // at the end.
            if (cart.IsReturnStatus)
            {
                SysUIAssistor.ShowPromptWithOffset("退菜状态不能使用快捷支付");
                return;
            }

            // SXP, WX and ZFB go through cart.Pay with an empty second argument. The placeholder
            // opens settings, and every other code uses QuickPay.
            switch (_data.PayModeCode)
            {
                case "SXP":
                    {
                        cart.Pay("SXP", "");
                    }
                    break;
                case "WX":
                    {
                        cart.Pay("WX", "");
                    }
                    break;
                case "ZFB":
                    {
                        cart.Pay("ZFB", "");
                    }
                    break;
                case "ZDY":
                    {
                        // A placeholder tile opens the settings form instead of paying. The tiles
                        // reload when that form closes.
                        ShowOtherSetting();
                    }
                    break;
                default:
                    {
                        // After a quick payment the choose list's sell-off data is reloaded.
                        cart.QuickPay(_data.PayModeCode);
                        view.chooseList.InitSellOffData();
                    }
                    break;
            }

            // Re-reads the return status in case the payment changed it, then restores the cart's
            // buttons and focus.
            SetEnabled();
            cart.SetEnabled();
            cart.SetFocus();
        }

        /// <summary>
        /// Called by the grid for each item it draws, and returns either the item's default data or
        /// a replacement.
        /// </summary>
        private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell,
            RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
        {
            PayModeData _data = _cellData as PayModeData;

            object _image = _defaultData;
            switch (_item.Name)
            {
                case "BottomBackground":
                    {
                        // A single space stands in as this item's content.
                        _image = " ";
                    }
                    break;
                case "Picture":
                    {
                        // Codes with no entry, including ZDY placeholders, get the custom icon.
                        // The three SXP codes share one icon.
                        switch (_data.PayModeCode)
                        {
                            case "CRD":
                                _image = Properties.Resources.pay_bank;  //图片
                                break;
                            case "CAS":
                                _image = Properties.Resources.pay_cash;
                                break;
                            case "ZFB":
                                _image = Properties.Resources.pay_zifubao;
                                break;
                            case "SAV":
                                _image = Properties.Resources.pay_storeCard;
                                break;
                            case "WX":
                                _image = Properties.Resources.pay_weixin;
                                break;
                            case "SCO":
                                _image = Properties.Resources.pay_score;
                                break;
                            case "SXP":
                            case "SXP_ALI":
                            case "SXP_WX":
                                _image = Properties.Resources.pay_evmetor;
                                break;
                            case "CCB":
                                _image = Properties.Resources.pay_jianghanglong;
                                break;
                            case "CITICIB":
                                _image = Properties.Resources.pay_zhongxinzhifu;
                                break;
                            case "EF":
                                _image = Properties.Resources.pay_yizhifu;
                                break;
                            case "ZDY":
                                _image = Properties.Resources.pay_custom;
                                break;
                            default:
                                _image = Properties.Resources.pay_custom;
                                break;
                        }
                    }
                    break;
            }
            return _image;
        }


        /// <summary>
        /// Builds PayModeList from the QuickPay setting in setting order and shows it. It can be
        /// called again through RefreshData.
        /// </summary>
        private void InitData()
        {
            PayModeQuery _query = new PayModeQuery();
            _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _query.Action = "sale-pay-default";
            // Clearing, rather than replacing, keeps later AddRange calls on the same list
            // instance.
            if (PayModeList != null)
            {
                PayModeList.Clear();
            }

            OtherSettingProxy settingProxy = new OtherSettingProxy("QuickPay");
            // A setting of "WX|CAS|ODD" yields three lookups. An empty setting yields one empty
            // code that matches only a mode with an empty code.
            string[] quickPayCodes = settingProxy.QuickPay.Split('|');

            int i = 0;
            foreach (string payModeCode in quickPayCodes)
            {
                _query.PayModeCode = payModeCode;
                i++;

                // Excludes SXP_ALI, SXP_WX, MEITUAN and ELEMEORDER. Other modes need IsVisible
                // equal to "true" in any letter case, except SXP, WX and ZFB, which pass
                // regardless. A code repeated in the setting is added once per occurrence.
                List<PayModeData> list = (from x in SystemParmProxy.payModeDataList
                                          where x.PayModeCode == payModeCode && (x.PayModeCode != "SXP_ALI" && x.PayModeCode != "SXP_WX" && x.PayModeCode != "MEITUAN" && x.PayModeCode != "ELEMEORDER" && (x.IsVisible.ToLower() == "true" || x.PayModeCode == "SXP" || x.PayModeCode == "WX" || x.PayModeCode == "ZFB"))
                                          select x).ToList<PayModeData>();

                if (list != null && list.Count >= 1)
                {
                    if (PayModeList == null)
                    {
                        PayModeList = list;
                    }
                    else
                    {
                        PayModeList.AddRange(list);
                    }
                }
            }

            // If no setting code ever matched since construction, nothing is shown. After an
            // earlier match, an empty reload still calls ShowData and shows three placeholders.
            if (PayModeList != null)
            {
                ShowData(PayModeList);
            }
        }

        /// <summary>
        /// 刷新表格
        /// </summary>
        public void RefreshData()
        {
            // Reloads from the current QuickPay setting and redraws the tiles.
            InitData();
        }

        public void SetPayListEnabled()
        {
            if (cart.IsReturnStatus)
            {
            }
        }

        private void btnPay_MouseEnter(object sender, EventArgs e)
        {
            // Uses the same color at alpha 80 as the hover cue. MouseLeave restores the opaque
            // color.
            btnPay.BackColor = System.Drawing.Color.FromArgb(80, 255, 195, 0);
        }

        private void btnPay_MouseLeave(object sender, EventArgs e)
        {
            btnPay.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
        }
    }
}
