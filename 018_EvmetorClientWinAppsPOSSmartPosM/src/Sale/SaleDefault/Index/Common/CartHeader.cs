/*
 * Builds the header strip above the sale cart and, when the control loads, fills it with one of
 * three sub-headers chosen by the main form's caller string: "desk", "trade", or any other value
 * for the default header. The constructor only stores the main form, view and cart, and InitFace
 * later passes them with this control to the chosen sub-header. The chosen sub-header is docked
 * inside bannerTop. SetEnabled and RefreshFace forward to whichever sub-header was created, so
 * they depend on InitFace having run first. InitSearchPopupForm separately sizes a caller-supplied
 * dialog and defines the columns of its item-search grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.ViewChoose;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common
{
    /// <summary>
    /// 购物车头部控件
    /// </summary>
    public class CartHeader : UserControl
    {
        #region property...

        private ItemProxy itemProxy = new ItemProxy();
        private SaleOrderProxy orderProxy = new SaleOrderProxy();
        /// <summary>
        /// The main form supplies both the caller string that picks the sub-header and the IsInit
        /// flag that controls initialisation and the height change.
        /// </summary>
        private FrmMain mainForm;
        private ChooseView view;
        private SaleCart cart;
        /// <summary>
        /// Only one of these three header fields is assigned, by the branch InitFace takes for the
        /// current caller; the other two stay null.
        /// </summary>
        private CartHeader_Desk deskHeader;
        private CartHeader_Trade tradekHeader;
        /// <summary>
        /// Public, unlike the desk and trade headers; it is also the only header
        /// SwitchWeightInfoBox forwards to.
        /// </summary>
        public CartHeader_Default defaultHeader;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel bannerTop;
        private Microsoft.WinControls.LineSpeator sp;

        #endregion

        #region override method......

        public CartHeader(FrmMain _mainForm, ChooseView _view, SaleCart _cart)
        {
            this.InitializeComponent();
            mainForm = _mainForm;
            view = _view;
            cart = _cart;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // InitFace runs on load in every case except a "desk" caller on a main form that is
            // already initialised; that case adds no sub-header here.
            if (mainForm.Caller != "desk" || !mainForm.IsInit)
            {
                InitFace();
            }
        }

        #endregion

        #region methods....

        /// <summary>
        /// 刷新界面
        /// </summary>
        public void RefreshFace()
        {
            SetEnabled();
        }

        /// <summary>
        /// 切换当前信息面板
        /// </summary>
        public void SwitchWeightInfoBox()
        {
            // defaultHeader is set only when the caller is neither "desk" nor "trade", so for
            // those callers this call does nothing.
            if(defaultHeader != null)
            {
                defaultHeader.SwitchWeightInfoBox();
            }
        }

        #region 初始化界面...

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitFace()
        {
            var deskData = mainForm.Bean.DeskData;

            if (mainForm.Caller == "desk")
            {
                if (!mainForm.IsInit)
                {
                    // The parent is made 26 pixels shorter for "desk" only when the main form is
                    // not yet initialised, so an already-initialised desk layout keeps its height.
                    this.Parent.Height -= 26;
                }
                // The chained assignment stores the new header in the field that SetEnabled later
                // reads and also keeps a local for the setup lines below.
                CartHeader_Desk deskHeader = this.deskHeader = new CartHeader_Desk(mainForm, view, cart, this);
                deskHeader.Dock = DockStyle.Fill;
                this.bannerTop.Controls.Add(deskHeader);
            }
            else if (mainForm.Caller == "trade")
            {
                // For "trade" the parent is made 26 pixels shorter on every InitFace call, with no
                // IsInit check.
                this.Parent.Height -= 26;

                CartHeader_Trade tradeHeader = this.tradekHeader = new CartHeader_Trade(mainForm, view, cart, this);
                tradeHeader.Dock = DockStyle.Fill;
                this.bannerTop.Controls.Add(tradeHeader);
            }
            else
            {
                CartHeader_Default defaultHeader = this.defaultHeader = new CartHeader_Default(mainForm, view, cart, this);
                defaultHeader.Dock = DockStyle.Fill;
                this.bannerTop.Controls.Add(defaultHeader);

                // Only the default header loads its order count at creation time.
                defaultHeader.SelectOrderCount();
            }
        }
        #endregion

        #region 初始化弹出窗口...

        /// <summary>
        /// 初始化弹出窗口
        /// </summary>
        public void InitSearchPopupForm(Form _dialog, DataGridView _grid)
        {
            // Fixed popup size of 535 by 365 pixels, whatever size the dialog had before.
            _dialog.Width = 535;
            _dialog.Height = 365;

            // The grid is used directly after the cast, so callers must pass a DataGridViewEx.
            DataGridViewEx grid = _grid as DataGridViewEx;

            // Both column collections are cleared first, so calling this again on the same grid
            // rebuilds the columns instead of adding duplicates.
            grid.Columns.Clear();
            grid.CrossColumns.Clear();
            grid.VirtualMode = true;
            grid.AllowUserToAddRows = false;
            grid.AutoGenerateColumns = false;

            grid.ColumnHeadersDefaultCellStyle.Font = new Font("微软雅黑", 10f);
            grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(85, 85, 85);
            grid.ColumnHeadersDefaultCellStyle.BackColor = Color.White;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.ColumnHeadersHeight = 30;

            grid.ColumnHeaderRowCount = 1;
            grid.CrossColumns.Clear();

            grid.GridColor = Color.FromArgb(255, 255, 255);
            grid.Font = new Font("微软雅黑", 12f);

            // Every column goes into CrossColumns and not Columns, and CreateStyleColumns is
            // called only after all six have been added.
            DataGridViewColumn column = null;
            // The row-number column has no DataPropertyName, so bound item data never fills it.
            column = new DataGridViewTextBoxColumn();                   //行号
            column.HeaderText = "行号";
            column.Name = "RecNo";
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column.Width = 50;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            column.ValueType = typeof(String);
            column.ReadOnly = true;
            grid.CrossColumns.Add(column);

            column = new DataGridViewTextBoxColumn();                   //编号
            column.HeaderText = "编号";
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column.MinimumWidth = 75;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            column.ValueType = typeof(String);
            column.DataPropertyName = "ItemCode";
            column.ReadOnly = true;
            grid.CrossColumns.Add(column);

            column = new DataGridViewTextBoxColumn();                   //拼音码
            column.HeaderText = "拼音码";
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column.MinimumWidth = 75;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            column.ValueType = typeof(String);
            column.DataPropertyName = "Mnemonic";
            column.ReadOnly = true;
            grid.CrossColumns.Add(column);

            column = new DataGridViewTextBoxColumn();                 //名称
            column.HeaderText = "品名";
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column.MinimumWidth = 90;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            column.ValueType = typeof(String);
            column.DataPropertyName = "ItemName";
            column.ReadOnly = true;
            grid.CrossColumns.Add(column);

            column = new DataGridViewTextBoxColumn();                 //价格
            column.HeaderText = "价格";
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // "N1" shows one decimal place with group separators, so a retail price of 1234.5
            // appears as 1,234.5.
            column.DefaultCellStyle.Format = "N1";
            column.MinimumWidth = 70;
            column.Width = 75;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            column.ValueType = typeof(String);
            // A dotted path that names the RetailPrice member of each item's PriceData.
            column.DataPropertyName = "PriceData.RetailPrice";
            column.ReadOnly = true;
            grid.CrossColumns.Add(column);

            // The header-less fill column takes up whatever width the data columns leave, with at
            // least 20 pixels, so the last data column does not stretch.
            column = new DataGridViewTextBoxColumn();                 //填充列
            column.HeaderText = "";
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomRight;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            column.MinimumWidth = 20;
            column.Width = 20;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.ValueType = typeof(String);
            column.ReadOnly = true;
            grid.CrossColumns.Add(column);

            grid.CreateStyleColumns();
        }

        #endregion
        #region 设置界面上面的按钮是否可用状态(控制权限管理)...

        /// <summary>
        /// 设置界面上面的按钮是否可用状态(控制权限管理)
        /// </summary>
        public void SetEnabled()
        {
            // Forwards to the sub-header that matches the caller, using the same three-way test as
            // InitFace, and dereferences that header without a null check.
            if (mainForm.Caller == "desk")
            {
                deskHeader.RefreshFace();
            }
            else if (mainForm.Caller == "trade")
            {
                tradekHeader.RefreshFace();
            }
            else
            {
                defaultHeader.RefreshFace();
            }
        }

        #endregion

        #region 刷新数据...

        /// <summary>
        /// 刷新数据
        /// </summary>
        private void RefreshData()
        {
            if (mainForm.Caller != "desk")
            {
                defaultHeader.RefreshFace ();
            }
            else
            {
                deskHeader.RefreshFace();
            }
        }
        #endregion

        #endregion

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container only during an explicit dispose;
            // base.Dispose then releases the child controls, including the sub-header inside
            // bannerTop.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.bannerTop = new System.Windows.Forms.Panel();
            this.sp = new Microsoft.WinControls.LineSpeator();
            this.SuspendLayout();
            // 
            // bannerTop
            // 
            this.bannerTop.BackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerTop.Location = new System.Drawing.Point(0, 0);
            this.bannerTop.Margin = new System.Windows.Forms.Padding(0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new System.Drawing.Size(447, 153);
            this.bannerTop.TabIndex = 145;
            // 
            // sp
            // 
            this.sp.BackColor = System.Drawing.Color.White;
            this.sp.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            this.sp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sp.LineColorA = System.Drawing.Color.FromArgb(230, 230, 230);
            this.sp.LineColorB = System.Drawing.Color.White;
            this.sp.LinePattern = null;
            this.sp.Location = new System.Drawing.Point(0, 153);
            this.sp.Name = "sp";
            this.sp.OffsetLength = 0;
            this.sp.ShadowColor = System.Drawing.Color.Empty;
            this.sp.ShadowType = Microsoft.WinControls.SplitShadowType.Bottom;
            this.sp.ShadowWidth = 0;
            this.sp.Size = new System.Drawing.Size(447, 2);
            this.sp.TabIndex = 148;
            // 
            // CartHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.Controls.Add(this.bannerTop);
            this.Controls.Add(this.sp);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CartHeader";
            this.Size = new System.Drawing.Size(447, 155);
            this.ResumeLayout(false);

        }
    }
}
