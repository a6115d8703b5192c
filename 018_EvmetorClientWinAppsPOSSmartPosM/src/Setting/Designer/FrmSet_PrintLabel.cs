/*
 * Edits the label-printer settings and previews them on a sample order. On Load, InitFace builds
 * the three grid columns, loads the saved settings from m_printLabelProxy into the combo boxes,
 * checkboxes, the grid of label rows and the two margin fields, and then hooks the preview
 * painter. The grid's row list, m_selectedLabelName and the margin fields are the state shared by
 * the click handlers, the tab-header handler and the painters; each edit ends by invalidating
 * pcLabelDetail. The preview takes one of two paths, picked by the selected template id: id "0" is
 * laid out line by line here, and any other id is handed to a template from GHTemplateFactory.
 * Save copies the form's values back into the proxy and calls its Save.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    using Microsoft.WinControls.Common;
    using Microsoft.WinControls.Default;
    using Microsoft.WinControls.Default.CheckBoxList;
    using Microsoft.WinControls.Default.DataGrid;
    using Microsoft.WinControls.Default.ListView;
    using Microsoft.WinControls.Default.TabHeader;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting;
    using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Common;
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
    using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.BillData;
    using Evmetor.Client.WinApps.POS.SysBase.Com;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Linq;
    using System.Windows.Forms;
    using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;

    /// <summary>
    /// Settings page whose proxy fields are only written back on Save, so every edit before that
    /// lives in the controls, the grid list and the margin fields.
    /// </summary>
    public class FrmSet_PrintLabel : FrmSetBase
    {
        #region Private Field
        /// <summary>
        /// Source of the saved settings read in InitializeData, of default rows when another
        /// template is picked, and the object that Save fills and persists.
        /// </summary>
        private PrintLabelProxy m_printLabelProxy = new PrintLabelProxy();//打印机设置代理

        /// <summary>
        /// Name of the grid row last clicked; Paint1 shades every line flushed by the row whose
        /// Name matches it.
        /// </summary>
        private String m_selectedLabelName = String.Empty;//选中的标签名称 只记录当前一个

        private FrmSet_PrintLabel_Make makeLabel;
        private FrmSet_PrintLabel_Set setStyle;
        /// <summary>
        /// Margins are counted in millimetres: the painters multiply them by DpiX / 25.4, and each
        /// click on thcMoveLeft or thcMoveTop changes them by one. They are copied from the proxy
        /// at load and back to it only in Save.
        /// </summary>
        private int m_marginleft;
        private int m_margintop;


        #endregion

        #region Ctor
        public FrmSet_PrintLabel()
        {
            this.InitializeComponent();
        }

        #endregion
        /// <summary>
        /// Wired to Load by InitializeComponent, so the controls exist before InitFace styles and
        /// fills them.
        /// </summary>
        private void frm_Load(object sender, EventArgs e)
        {
            this.InitFace();
        }

        #region Event
        /// <summary>
        /// Shared Click handler for btnSave and btnPrintTest, told apart by the button's Name.
        /// </summary>
        private void btn_click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (button == null)
            {
                return;
            }
            // Both actions are refused for any template other than id "0" until the new-print
            // checkbox is ticked. For example, template id 2 with chprint unticked only shows the
            // prompt and neither saves nor prints.
            if (cmbPrintModel.comboBox.SelectedValue.ToString() != "0" && chprint.Checked == false)
            {
                SysUIAssistor.ShowPrompt(cmbPrintModel.comboBox.Text + "需要启用新版标签打印");
                return;
            }
            switch (button.Name)
            {
                case "btnSave":
                    this.Save();
                    break;
                case "btnPrintTest":
                    this.PrintTest();
                    break;
            }
        }

        /// <summary>
        /// 打印测试
        /// </summary>
        private void PrintTest()
        {
            // Sends the built-in sample order to the real label printer through
            // PrintTemplate.PrintLabel, so the test print uses the same data as the on-screen
            // preview.
            PrintTemplate printTemp = new PrintTemplate();
            SaleOrderService orderService = new SaleOrderService();
            SaleOrderQuery query = new SaleOrderQuery();
            SaleOrderData orderData = this.TestOrderData();
            printTemp.PrintLabel(orderData, orderData.ItemList,true);
        }
        /// <summary>
        /// Builds the fixed one-item order that is used by PrintTest and by both preview painters.
        /// BillDate is stamped with the current time in the format that Paint1's time field parses
        /// back.
        /// </summary>
        private SaleOrderData TestOrderData()
        {
            SaleOrderData data = new SaleOrderData()
            {
                OrderNo="test888021903181123070001",
                BillDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                CardNo = "5号台",
                TakeNo="888",
                FromType=SmartPosPro.LocalMode.BizCom.OrderFromType.FastShop
            };
            // The single line item: one portion at 10.00, with label printing switched on in its
            // print options.
            SaleItemData item = new SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData();
            item.RecNo = "1";
            item.UnitName = "份";
            item.ItemData = new SmartPosPro.LocalMode.BaseInfo.Item.ItemData() { ItemName = "青春饭", ItemCode = "111" };
            item.ItemData.PriceData = new SmartPosPro.LocalMode.BaseInfo.Item.ItemPriceData() { RetailPrice = 10M };
            item.ItemData.PrintOptionData = new SmartPosPro.LocalMode.BaseInfo.Item.ItemOptionPrintData() { LabelPrintOpened = "Y", PrinterNo = "1" };
            item.SalePrice = 10.00M;
            item.SaleQuantity = 1;
            item.AttachPropertyItemList = new List<SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData>();
            // Three attach properties with codes taste, condiments and spec. Paint1's name field
            // appends only the spec entry, so the sample name previews as 青春饭[规格1].
            SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData itemAttachData1 = new SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData()
            {
                PropertyCode = "taste",
                PropertyItemName = "口味1",
                Price = 1.00M,
                Quantity = 2M
            };
            item.AttachPropertyItemList.Add(itemAttachData1);
            SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData itemAttachData2 = new SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData()
            {
                PropertyCode = "condiments",
                PropertyItemName = "加料1",
                Price = 2.00M,
                Quantity = 2M
            };
            item.AttachPropertyItemList.Add(itemAttachData2);
            SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData itemAttachData3 = new SmartPosPro.LocalMode.BaseInfo.AttachProperty.AttachPropertyItemData()
            {
                PropertyCode = "spec",
                PropertyItemName = "规格1",
                Price = 3.00M,
                Quantity = 3M
            };
            item.AttachPropertyItemList.Add(itemAttachData3);

            // ItemList holds exactly one item, so the painters' outer loop runs once and the
            // sequence field shows 序号:1-1.
            data.ItemList = new List<SaleItemData> { item };
            return data;
        }
        #endregion

        #region Informer


        /// <summary>
        /// Content callback set as the grid's GetCellItemContentHandler for the rich label columns.
        /// It draws a check mark from the bound row's flags instead of showing the raw bool values.
        /// </summary>
        private Object GetCellItemContent(
       Graphics _g,
       DataGridViewColumn _column,
       DataGridViewCell _cell,
       RichLabelItem _item,
       Object _rowData,
       Object _cellData,
       Object _defaultValue,
       int _defaultRowCount,
       Rectangle _referBounds)
        {
            #region 手工提供内容
            PrintLabelStyleData printLabelStyleData = _rowData as PrintLabelStyleData;
            // Rows not bound to PrintLabelStyleData, or calls without a column, show nothing.
            if (printLabelStyleData == null || _column == null) { return ""; }
            switch (_column.Index)
            {
                case 0:
                    {
                        if (printLabelStyleData.Check)
                        {
                            return "√";
                        }
                    }
                    break;
                case 2:
                    {
                        // The wrap mark needs Check as well, so a row with Wrap set but Check
                        // cleared shows blank in both columns.
                        if (printLabelStyleData.Check && printLabelStyleData.Wrap)
                        {
                            return "√";
                        }
                    }
                    break;
            }
            #endregion

            return "";
        }

        #endregion

        #region DataGrid

        /// <summary>
        /// 单元格单击 :
        /// Check 切换是否选中
        /// Selected 选择单行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dg_CellClick(object sender, EventArgs e)
        {
            // The selection is handled first, which updates the tab headers and queues a repaint.
            // The column-specific toggle then runs before that repaint happens, so the preview
            // shows the new value. Column 1 (Name) only selects.
            this.dg_CellClickHandle();
            // Column indexes 0 and 2 match the order in which SetGridStyle adds the Check, Name
            // and Wrap columns.
            if (e is DataGridViewCellEventArgs)
            {
                var ce = e as DataGridViewCellEventArgs;
                if (ce == null) return;
                switch (ce.ColumnIndex)
                {
                    case 0:
                        {
                            this.dg_ChangCheck();
                        }
                        break;
                    case 2:
                        {
                            this.dg_ChangWrap();
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Ignores its arguments, which lets InitializeData call it with nulls to sync the tab
        /// headers with the first current row.
        /// </summary>
        private void dg_afterCellMouseDownClick(object sender, DataGridViewCellMouseEventArgs e, Button _button)
        {
            this.dg_CellClickHandle();
        }

        #endregion

        #region TabHeaderControl
        /// <summary>
        /// Single ItemClick handler for all six tab-header controls, dispatched on the control's
        /// Name. After the switch it always repaints the preview.
        /// </summary>
        private void thc_ItemClick(object sender, EventArgs e)
        {
            var curbar = sender as TabHeaderBar;
            // The row is read before any check, so it needs a current cell. A click with no
            // PrintLabelStyleData row selected changes nothing.
            PrintLabelStyleData selectOne = this.dg.CurrentCell.OwningRow.DataBoundItem as PrintLabelStyleData;
            if (curbar == null) return;
            if (selectOne == null) return;
            switch (curbar.TabHeaderControl.Name)
            {
                case "thcMove":
                    {
                        // thcMove reorders grid rows. Its items are named header0 and header1, so
                        // the choice is made by Text here; thcMoveLeft and thcMoveTop have
                        // distinct item names and are tested by Name.
                        if (this.thcMove.CurBar.Text == "上移")
                        {
                            this.Move_Up();
                        }
                        else
                        {
                            this.Move_Down();
                        }
                    }
                    break;
                case "thcReceiptPrintType":
                    {
                        // Alignment and font size are stored as the tab's display text, and
                        // dg_CellClickHandle feeds those texts back to SetCurrentItem.
                        selectOne.TextAlign = curbar.Text;
                    }
                    break;
                case "thcReceiptTitleFontSize":
                    {
                        selectOne.FontSize = curbar.Text;
                    }
                    break;
                case "thcReceiptTitleFontStyle":
                    {
                        // Only the text 加粗 turns bold on; any other tab sets IsBold to false.
                        selectOne.IsBold = (curbar.Text == "加粗" ? true : false);
                    }
                    break;
                case "thcMoveLeft":
                    {
                        // Moves the whole printed page, not one row: headerleft lowers the left
                        // margin by 1 mm, and the other item raises it.
                        if (this.thcMoveLeft.CurBar.Name == "headerleft")
                        {
                            this.Move_Left();
                        }
                        else
                        {
                            this.Move_Right();
                        }
                    }
                    break;
                case "thcMoveTop":
                    {
                        // headertop lowers the top margin, which shifts all content up by 1 mm in
                        // the preview.
                        if (this.thcMoveTop.CurBar.Name == "headertop")
                        {
                            this.Move_TopPage();
                        }
                        else
                        {
                            this.Move_DownPage();
                        }
                    }
                    break;
                default: break;
            }
            this.ReDrawPCLaebelDetail();
        }
        #endregion


        #region 界面设置
        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitFace()
        {
            // The columns must exist before InitializeData binds the list and syncs the tab
            // headers. The Paint handler is attached last, after the data is bound, so the
            // painters never see an empty form.
            this.SetGridStyle();
            this.InitializeData();
            this.SetEnabled();
            this.pcLabelDetail.Location = new Point(1, 1);
            this.pcLabelDetail.Paint += this.pcLabelDetail_Paint;
        }
        /// <summary>
        /// 控制界面显示
        /// </summary>
        public void SetEnabled()
        {
            // The alignment tabs are hidden for every template. The bold/normal tabs appear only
            // when the saved ModelId is not "0"; OnModelIdChange applies the same rule later from
            // the combo value.
            this.thcReceiptPrintType.Visible = false;
            if (this.m_printLabelProxy.ModelId != "0")
            {
                this.thcReceiptTitleFontStyle.Visible = true;
            }
            else
            {

                this.thcReceiptTitleFontStyle.Visible = false;
            }
        }
        #endregion

        #region 界面初始化 绑定数据至属性


        /// <summary>
        /// 绑定界面属性
        /// </summary>
        private void InitializeData()
        {

            //多选框 的数据源方式和单选框有一点差异,必须在加载之前设置下拉框样式属性为 ComboBoxStyle.DropDownList
            this.cmbPrintName.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            // The printer, size and template lists are bound through DataSource, and the
            // DisplayMember/ValueMember pair makes SelectedValue return a template Id.
            this.cmbPrintSize.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrintModel.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrintModel.comboBox.DisplayMember = "Name";
            this.cmbPrintModel.comboBox.ValueMember = "Id";
            //重置界面下显示的数据
            this.cmbPrintName.comboBox.Items.Clear();
            this.cmbPrintSize.comboBox.Items.Clear();
            this.cmbPrintModel.comboBox.Items.Clear();
            // Items are cleared before each DataSource is set, so the lists come only from the
            // proxy.
            this.cmbPrintName.comboBox.DataSource = this.m_printLabelProxy.GetPrintNameList();
            this.cmbPrintSize.comboBox.DataSource = this.m_printLabelProxy.GetPrintSizeList();
            this.cmbPrintModel.comboBox.DataSource = this.m_printLabelProxy.GetPrintModelList() as List<object>;
            this.cmbPrintName.comboBox.Text = this.m_printLabelProxy.PrintName;
            this.cmbPrintSize.comboBox.Text = this.m_printLabelProxy.PrintSize;
            int modelId;
            // An unparsable ModelId leaves modelId at 0. It is assigned as an int, so, for
            // example, a saved "2" selects the entry whose Id equals the integer 2.
            int.TryParse(this.m_printLabelProxy.ModelId, out modelId);
            this.cmbPrintModel.comboBox.SelectedValue = modelId;


            // The saved label rows become the grid's list; the move, check and wrap handlers all
            // cast DataSource back to List<PrintLabelStyleData>.
            this.dg.DataSource = this.m_printLabelProxy.LabelData;

            this.swOpen.Checked = this.m_printLabelProxy.IsEnabled;
            this.chprint.Checked = this.m_printLabelProxy.isNewPrint;
            // Later margin clicks change only these copies until Save writes them back.
            this.m_marginleft = this.m_printLabelProxy.LeftMargin;
            this.m_margintop = this.m_printLabelProxy.TopMargin;
            this.txtSelfDefine.Text = this.m_printLabelProxy.SelfDefine;
            // Turns the saved flag integer back into the five order-source checkboxes.
            this.SetLabelPrintOrderFromData(this.m_printLabelProxy.LabelPrintOrderFrom);
            // These handlers are attached after the initial Text and SelectedValue are set, so
            // that loading does not fire OnModelIdChange or swap the grid rows for template
            // defaults.
            this.cmbPrintSize.comboBox.TextChanged += this.ReDrawPCLaebelDetail;
            this.cmbPrintModel.comboBox.TextChanged += this.OnModelIdChange;
            // Selects the first current row's alignment, size and bold state in the tab headers
            // and highlights that row in the preview.
            this.dg_afterCellMouseDownClick(null, null, null);
        }

        #endregion

        private void SetGridStyle()
        {
            #region 初始化样式


            // Row height 30 replaces the 40 set in InitializeComponent.
            int deskRowHeight = 30;

            DataGridViewEx deskDataGrid = dg;
            deskDataGrid.Columns.Clear();
            deskDataGrid.CrossColumns.Clear();
            deskDataGrid.ViewMode = GridViewMode.Row;
            deskDataGrid.VirtualMode = true;
            deskDataGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            deskDataGrid.SuppressKeyPress = true;
            deskDataGrid.RowHeadersVisible = false;
            // With auto-generation off, the grid shows only the three columns added below,
            // whatever properties PrintLabelStyleData has.
            deskDataGrid.AutoGenerateColumns = false;
            deskDataGrid.AllowUserToAddRows = false;
            deskDataGrid.AllowUserToResizeColumns = false;
            deskDataGrid.AllowUserToResizeRows = false;
            deskDataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            deskDataGrid.MultiSelect = false;
            deskDataGrid.HideSelection = false;
            deskDataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            deskDataGrid.TextQuality = TextRenderingHint.AntiAlias;
            deskDataGrid.Font = new Font("微软雅黑", 11);
            deskDataGrid.BackgroundColor = Color.White;
            deskDataGrid.ColumnHeadersVisible = true;
            deskDataGrid.ColumnHeadersHeight = 25;
            deskDataGrid.ColumnHeaderRowCount = 1;
            deskDataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            deskDataGrid.ColumnHeadersDefaultCellStyle.Font = new Font(deskDataGrid.Font.FontFamily, 10);
            deskDataGrid.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(200, 0, 0, 0);

            deskDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            deskDataGrid.CustomCellBorderVisible = true;
            deskDataGrid.IsDrawCellOutBorder = true;
            deskDataGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;

            // The chained assignments set both header border colours and the grid lines to Silver.
            Color borderColor = deskDataGrid.HeaderHorizontalBorderColor = deskDataGrid.HeaderVerticalBorderColor = Color.Silver;
            deskDataGrid.GridColor = borderColor = Color.Silver;
            deskDataGrid.CellBorderColor = borderColor;


            deskDataGrid.RowsDefaultCellStyle.ForeColor = deskDataGrid.DefaultCellStyle.ForeColor = borderColor = Color.FromArgb(250, 0, 0, 0);
            deskDataGrid.MinRowHeight = deskRowHeight;
            deskDataGrid.RowTemplate.Height = deskRowHeight;
            deskDataGrid.ListViewItemParameters.Space = 0;
            // Mouse-down and CellClick both run dg_CellClickHandle, so a click syncs the tab
            // headers even in columns that toggle nothing.
            deskDataGrid.AfterCellMouseDownClick += this.dg_afterCellMouseDownClick;
            // Cell text for the rich label columns comes from GetCellItemContent rather than the
            // bound values.
            deskDataGrid.GetCellItemContentHandler = this.GetCellItemContent;
            deskDataGrid.CellClick += new DataGridViewCellEventHandler(this.dg_CellClick);

            // Added first, so this is column index 0, which the click and content handlers treat
            // as the Check toggle.
            var col0 = new DataGridViewRichLabelColumnEx();
            col0.HeaderText = @"选择";
            col0.Name = @"Check";
            col0.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            col0.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col0.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col0.MinimumWidth = 40;
            col0.ValueType = typeof(string);
            col0.DataPropertyName = @"Check";
            col0.ReadOnly = false;
            var iCol0 = new RichLabelItem();
            iCol0.Name = @"Check";
            iCol0.Dock = ContentItemDockStyle.Fill;
            iCol0.Quality = TextRenderingHint.AntiAlias;
            iCol0.Font = new Font(dg.Font.FontFamily, 12);
            iCol0.ForeColor = Color.FromArgb(220, 0, 0, 0);
            iCol0.DisplayMember = @"Check";
            iCol0.IsFillLine = true;
            iCol0.OffsetY = 0;
            iCol0.IsDefaultContent = false;
            col0.Items.Add(iCol0);
            deskDataGrid.CrossColumns.Add(col0);

            // Index 1 shows the field name and is read-only, so clicking it only selects the row.
            var col1 = new DataGridViewTextBoxColumn();
            col1.HeaderText = @"内容";
            col1.Name = @"Name";
            col1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col1.MinimumWidth = 40;
            col1.ValueType = typeof(string);
            col1.DataPropertyName = @"Name";
            col1.ReadOnly = true;
            deskDataGrid.CrossColumns.Add(col1);


            // Added third, so this is column index 2, the Wrap toggle in the click and content
            // handlers.
            var col2 = new DataGridViewRichLabelColumnEx();
            col2.HeaderText = @"换行";
            col2.Name = @"Wrap";
            col2.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            col2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col2.MinimumWidth = 40;
            col2.ValueType = typeof(string);
            col2.DataPropertyName = @"Wrap";
            col2.ReadOnly = false;
            var iCol2 = new RichLabelItem();
            iCol2.Name = @"Wrap";
            iCol2.Dock = ContentItemDockStyle.Fill;
            iCol2.Quality = TextRenderingHint.AntiAlias;
            iCol2.Font = new Font(dg.Font.FontFamily, 12);
            iCol2.ForeColor = Color.FromArgb(220, 0, 0, 0);
            iCol2.DisplayMember = @"Wrap";
            iCol2.IsFillLine = true;
            iCol2.OffsetY = 0;
            iCol2.IsDefaultContent = false;
            col2.Items.Add(iCol2);
            deskDataGrid.CrossColumns.Add(col2);

            deskDataGrid.CreateStyleColumns();

            #endregion
        }

        /// <summary>
        /// 单元格单击处理
        /// </summary>
        private void dg_CellClickHandle()
        {
            // Rows without a PrintLabelStyleData item return here with the selected name cleared.
            var row = this.dg.CurrentCell.OwningRow.DataBoundItem as PrintLabelStyleData;
            this.m_selectedLabelName = string.Empty;
            if (row == null) return;
            this.m_selectedLabelName = row.Name;
            // Empty or null settings show 居右 for alignment and 小 for size. Only the display falls
            // back to these; the row's own values stay unchanged.
            this.thcReceiptPrintType.SetCurrentItem(row.TextAlign == "" || row.TextAlign == null ? "居右" : row.TextAlign, true);
            this.thcReceiptTitleFontSize.SetCurrentItem(row.FontSize == "" || row.FontSize == null ? "小" : row.FontSize, true);
            this.thcReceiptTitleFontStyle.SetCurrentItem(row.IsBold ? "加粗" : "普通", true);

            this.m_selectedLabelName = row.Name;
            //重置
            (this.dg.DataSource as List<PrintLabelStyleData>).ForEach(y => y.Selected = false);
            row.Selected = true;

            //重绘预览区
            this.ReDrawPCLaebelDetail();
        }

        /// <summary>
        /// Flips Check on the current row, and Refresh redraws the check marks. Clearing Check also
        /// hides the wrap mark and drops the field from the preview.
        /// </summary>
        private void dg_ChangCheck()
        {
            var row = this.dg.CurrentCell.OwningRow.DataBoundItem as PrintLabelStyleData;
            if (row == null)
                return;
            if (row.Check)
            {
                row.Check = false;
            }
            else
            {

                row.Check = true;
            }
            this.dg.Refresh();
        }

        private void dg_ChangWrap()
        {
            var row = this.dg.CurrentCell.OwningRow.DataBoundItem as PrintLabelStyleData;
            if (row == null)
                return;
            // Wrap can only be toggled under template "0"; other templates ignore clicks in this
            // column.
            if (this.cmbPrintModel.comboBox.SelectedValue.ToString() != "0")
            {
                return;
            }
            if (row.Wrap)
            {
                row.Wrap = false;
            }
            else
            {

                row.Wrap = true;
            }
            this.dg.Refresh();
        }
        #region 保存


        /// <summary>
        /// 保存
        /// </summary>
        private void Save()
        {
            // Reads every setting from the controls at the moment of saving. A margin, order or
            // template change that was never saved is lost when the form is reopened.
            this.m_printLabelProxy.PrintName = this.cmbPrintName.comboBox.Text;
            this.m_printLabelProxy.PrintSize = this.cmbPrintSize.comboBox.Text;
            this.m_printLabelProxy.ModelId = this.cmbPrintModel.comboBox.SelectedValue.ToString();
            // The current grid list, including any reordering from Move_Up and Move_Down, becomes
            // the saved row order.
            this.m_printLabelProxy.LabelData = this.dg.DataSource as List<PrintLabelStyleData>;
            this.m_printLabelProxy.IsEnabled = this.swOpen.Checked;
            this.m_printLabelProxy.isNewPrint = this.chprint.Checked;
            this.m_printLabelProxy.LeftMargin = this.m_marginleft;
            this.m_printLabelProxy.TopMargin = this.m_margintop;
            this.m_printLabelProxy.SelfDefine = this.txtSelfDefine.Text;
            // The order-source checkboxes are folded into one flag integer.
            this.m_printLabelProxy.LabelPrintOrderFrom = GetLabelPrintOrderFromData();

            this.ReDrawPCLaebelDetail();

            // The proxy's Save result drives the prompt; the form keeps its values either way.
            if (this.m_printLabelProxy.Save()) { SysUIAssistor.ShowPromptWithOffset("保存成功！"); }
            else { SysUIAssistor.ShowPromptWithOffset("保存失败！"); }
        }

        #endregion

        #region 上下移动


        /// <summary>
        /// Swaps the current row with the one above by adjusting SortNo and re-sorting. With SortNo
        /// values 0,1,2,3 and row 2 current, row 2 becomes 1 and row 1 becomes 3, giving 0,1,3,3.
        /// The stable OrderBy then yields rows 0,2,1,3, with rows 2 and 1 swapped.
        /// </summary>
        private void Move_Up()
        {
            var orgindex = this.dg.CurrentCell.RowIndex;
            var list = this.dg.DataSource as List<PrintLabelStyleData>;
            if (list == null) return;
            // The top row cannot move up.
            if (this.dg.CurrentCell.RowIndex == 0) return;
            list[this.dg.CurrentCell.RowIndex].SortNo = this.dg.CurrentCell.RowIndex - 1;
            list[this.dg.CurrentCell.RowIndex - 1].SortNo = this.dg.CurrentCell.RowIndex + 1;
            // OrderBy…ToList builds a new list, so the grid is rebound, and later handlers cast
            // this new list.
            this.dg.DataSource = (this.dg.DataSource as List<PrintLabelStyleData>).OrderBy(e => e.SortNo).ToList();
            // Keeps the moved row current at its new index, so repeated clicks keep moving the
            // same row.
            this.dg.CurrentCell = this.dg.Rows[orgindex - 1].Cells[0];
        }
        /// <summary>
        /// Mirror of Move_Up. With SortNo 0,1,2,3 and row 1 current, the values become 0,2,0,3; the
        /// stable sort gives rows 0,2,1,3.
        /// </summary>
        private void Move_Down()
        {
            var orgindex = this.dg.CurrentCell.RowIndex;
            var list = this.dg.DataSource as List<PrintLabelStyleData>;
            if (list == null) return;
            // The last row cannot move down.
            if (this.dg.CurrentCell.RowIndex + 1 >= this.dg.Rows.Count) return;
            list[this.dg.CurrentCell.RowIndex].SortNo = this.dg.CurrentCell.RowIndex + 1;
            list[this.dg.CurrentCell.RowIndex + 1].SortNo = this.dg.CurrentCell.RowIndex - 1;
            this.dg.DataSource = (this.dg.DataSource as List<PrintLabelStyleData>).OrderBy(e => e.SortNo).ToList();
            this.dg.CurrentCell = this.dg.Rows[orgindex + 1].Cells[0];

        }
        #endregion
        /// <summary>
        /// One step is 1 mm, which is DpiX / 25.4 pixels in the preview; no limit is applied to the
        /// value.
        /// </summary>
        private void Move_Left()
        {
            this.m_marginleft--;
        }
        private void Move_Right()
        {
            this.m_marginleft++;
        }
        private void Move_TopPage()
        {
            this.m_margintop--;
        }
        private void Move_DownPage()
        {
            this.m_margintop++;
        }

        /// <summary>
        /// Chooses the painter from the combo's current value rather than the saved ModelId, so
        /// switching templates previews the new layout before saving.
        /// </summary>
        private void pcLabelDetail_Paint(object sender, PaintEventArgs e)
        {
            if (this.cmbPrintModel.comboBox.SelectedValue.ToString() == "0")
            {
                this.pcLabelDetail_Paint1(sender, e);
            }
            else
            {
                this.pcLabelDetail_Paint2(sender, e);
            }
        }

        #region 预览打印区




        /// <summary>
        /// Built-in layout for template "0": walks the grid rows in order for each sample item,
        /// builds text, and flushes it as one or more lines when a row wraps or the list ends.
        /// </summary>
        private void pcLabelDetail_Paint1(object sender, PaintEventArgs e)
        {

            Graphics g = e.Graphics;
            //根据选择的造景,确定纸张大小

            var sizeString = this.cmbPrintSize.comboBox.Text.Split('X');
            // Size text has the form widthXheight in millimetres. For 40X30 at DpiX 96, the height
            // is 30/25.4*96 ≈ 113 px and the width is 40/25.4*96 ≈ 151 px. Text without an X keeps
            // the current size.
            if (sizeString.Length >= 2)
            {
                pcLabelDetail.Height = (int)(int.Parse(sizeString[1]) / 25.4 * g.DpiX);
                pcLabelDetail.Width = (int)(int.Parse(sizeString[0]) / 25.4 * g.DpiX);
            }

            // The margins become pixels the same way. A left margin of 2 at 96 dpi gives about
            // 7.56 px, and the usable row width is the label width minus that offset.
            g.PageUnit = GraphicsUnit.Pixel;
            g.Clear(Color.White);

            //需要距离左边的距离
            float printLeft = g.DpiX / 25.4f * this.m_marginleft;
            //需要距离顶部的距离
            float printTop = g.DpiX / 25.4f * this.m_margintop;
            //最大距离
            int rowWidth = (int)(pcLabelDetail.Width - printLeft);
            int rowHeight = pcLabelDetail.Height;

            StringFormat stringFormat = new System.Drawing.StringFormat();
            stringFormat.Alignment = System.Drawing.StringAlignment.Near;
            // NoWrap stops DrawString from wrapping by itself; the split into lines is done below
            // from measured widths.
            stringFormat.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;

            // The grid's current list gives field order, check state, wrap and font size, so the
            // preview follows unsaved edits.
            var allList = this.dg.DataSource as List<PrintLabelStyleData>;
            var data = this.TestOrderData();
            var orderItemList = data.ItemList;
            var count = orderItemList.Count;
            var tempString = string.Empty;
            // tempString is declared outside the loops, so text still pending after one item's
            // last row would carry into the next; the last-row flush empties it first.
            for (int i = 0; i < count; i++)
            {
                SaleItemData itemData = orderItemList[i];
                for (int j = 0, max = allList.Count; j < max; j++)
                {
                    var row = allList[j];
                    // The switch gets an empty string for unchecked rows, so a flush-only last row
                    // adds no text.
                    if (!row.Check && (j < max - 1 || string.IsNullOrEmpty(tempString))) continue;
                    switch (row.Check ? row.Name : string.Empty)
                    {
                        case "名称":
                            {
                                // The item name is followed by each spec attach property in
                                // brackets, for example 青春饭[规格1].
                                tempString += itemData.ItemData.ItemName;

                                foreach (var attach in itemData.AttachPropertyItemList)
                                {
                                    if (attach.PropertyCode == "spec")
                                    {
                                        tempString += "[" + attach.PropertyItemName + "]";
                                    }
                                }
                            }
                            break;
                        case "售价":
                            // The price is SalePrice plus both attach-price totals, formatted
                            // without trailing zeros: 10.00 prints as ￥10 and 12.50 as ￥12.5.
                            tempString += "￥" + (itemData.SalePrice + itemData.AttcahPrice + itemData.ChildAttcahPrice).ToString("#0.####");
                            break;
                        case "口味":
                            // The taste text and memo are appended, then 口味: is put in front of
                            // the whole pending buffer. Text carried from an earlier non-wrapping
                            // row ends up after the prefix, for example 口味:青春饭口味1.
                            tempString += itemData.PrintAttachroperty_Taste;
                            if (!string.IsNullOrEmpty(itemData.Memo))
                            {
                                tempString += itemData.Memo;
                            }
                            if (string.IsNullOrEmpty(tempString)) { break; }
                            tempString = "口味:" + tempString;
                            break;
                        case "加料":
                            // Same rule as taste: 加料: prefixes the whole pending buffer, and no
                            // prefix is added when the buffer is empty.
                            tempString += itemData.PrintAttachroperty_Condiments;
                            if (string.IsNullOrEmpty(tempString)) { break; }
                            tempString = "加料:" + tempString;
                            break;
                        case "时间":

                            try
                            {
                                // Reformats the bill date to yy-MM-dd HH:mm, dropping seconds and
                                // century. If parsing throws, the raw BillDate text is shown
                                // instead.
                                var timeObjOfData = System.Convert.ToDateTime(data.BillDate);
                                var tempStr = timeObjOfData.ToString("yy-MM-dd HH:mm");
                                tempString += ("时间:" + tempStr);
                            }
                            catch
                            {
                                tempString += ("时间:" + data.BillDate);
                            }
                            break;
                        case "牌号":
                            {
                                // Fast-shop orders and orders with any desk id or desk entry print
                                // CardNo as a table number, others as a plate number. The sample
                                // is FastShop, so it previews 桌号:5号台.
                                if (data.FromType == OrderFromType.FastShop ||
                                    data.DeskId > 0L || (data.DeskList != null && data.DeskList.Count > 0) ||
                                  (data.DeskData != null && data.DeskData.DeskId > 0)
                                   )
                                {
                                    tempString += ("桌号:" + data.CardNo);
                                }
                                else
                                {

                                    tempString += ("牌号:" + data.CardNo);
                                }

                            }
                            break;
                        case "取餐号":
                            tempString += ("取餐号:" + data.TakeNo);
                            break;
                        case "序号":
                            {
                                // Shows the item count, then the 1-based position; the one-item
                                // sample gives 序号:1-1.
                                tempString += string.Format("序号:{0}-{1}", count, i + 1);
                            }
                            break;
                        case "门店地址":
                            {
                                // The branch address and phone are read from system parameters on
                                // every repaint.
                                var value = SystemParmProxy.GetValue("BranchAddress");
                                tempString += "地址:" + value;
                            }
                            break;
                        case "门店电话":
                            {
                                var value = SystemParmProxy.GetValue("BranchPhone");
                                tempString += "电话:" + value;
                            }
                            break;
                        case "口味加料":
                            {
                                // Combined attachments with newlines removed, followed by the
                                // memo, with no label prefix.
                                var pa = itemData.PrintAttachroperty;
                                if (!string.IsNullOrEmpty(pa))
                                {
                                    tempString += itemData.PrintAttachroperty.Replace("\n", "");
                                }
                                if (!string.IsNullOrEmpty(itemData.Memo))
                                {
                                    tempString += itemData.Memo;
                                }
                            }
                            break;
                        case "自定义":
                            {
                                // The custom field uses the text box's live text, not the saved
                                // SelfDefine.
                                var selfDefine = this.txtSelfDefine.Text;
                                tempString += selfDefine;
                            }
                            break;
                        default: break;
                    }
                    // Text builds up across rows until a checked row with Wrap set and non-empty
                    // text, or the last row, flushes it. Fields in rows without Wrap therefore
                    // join onto the same printed line as the next field. An unchecked row hits the
                    // continue above, unless it is the last row with text still pending, and it adds
                    // no text of its own.
                    if (j >= max - 1 ||
                        (!string.IsNullOrEmpty(tempString) && row.Wrap))
                    {
                        //根据字体等 计算长度 再切分 写入

                        #region 先切后写

                        string tempString_1 = tempString;
                        // The font comes from the flushing row's FontSize, always non-bold here;
                        // text gathered from earlier rows is drawn in this row's font.
                        var font = new PrintTemplate().GetFont(row.FontSize, false);
                        SizeF sf = g.MeasureString(tempString_1, font);
                        var residueLength = tempString_1.Length;

                        var fontWidth = sf.Width;
                        if (fontWidth <= 0)
                            fontWidth = 1;
                        // Estimates characters per line from the average character width. Twenty
                        // characters measuring 200 px against a 150 px row give 20/200*150 = 15,
                        // drawn as lines of 15 and 5. The guards keep the divisor and the step at
                        // least 1, so the loop always advances.
                        var checkLength = (int)(tempString_1.Length / fontWidth * rowWidth);
                        if (checkLength < 1)
                            checkLength = 1;

                        #region for写入
                        // do-while draws at least once: a flush with empty text still draws an
                        // empty line and moves printTop down one line height.
                        do
                        {
                            // The shading follows the row that flushes. Fields joined from earlier
                            // non-wrapping rows are shaded only when this flushing row is the
                            // selected one.
                            if (row.Name.Equals(m_selectedLabelName))
                            {
                                var bounds = new RectangleF(0, printTop, pcLabelDetail.Width, sf.Height);
                                g.FillRectangle(Brushes.LightGray, bounds);
                            }

                            if (checkLength >= residueLength)
                            {
                                //如果切分的长度超过剩余串缓冲内字符的长度 说明以及无法再进行切分,指定为总长度
                                checkLength = residueLength;
                            }
                            // Takes the next chunk from the front and keeps the rest for the
                            // following pass, until nothing remains.
                            var subString = tempString_1.Substring(0, checkLength);
                            tempString_1 = tempString_1.Substring(checkLength, tempString_1.Length - checkLength);
                            residueLength = tempString_1.Length;
                            g.DrawString(subString, font, Brushes.Black, new PointF(printLeft, printTop), stringFormat);

                            // Each drawn line moves down by the height measured for the whole
                            // unsplit string, which is one line height for text without line
                            // breaks.
                            printTop = printTop + sf.Height;
                        } while (residueLength != 0);
                        #endregion

                        // Clearing the buffer starts the next line group.
                        tempString = string.Empty;
                        #endregion
                    }
                }
            }
        }





        /// <summary>
        /// Layout for templates other than "0": sizes the preview like Paint1, shifts the origin by
        /// the margins, and lets a template object do all the drawing.
        /// </summary>
        private void pcLabelDetail_Paint2(object sender, PaintEventArgs e)
        {

            Graphics g = e.Graphics;
            //根据选择的造景,确定纸张大小

            var sizeString = this.cmbPrintSize.comboBox.Text.Split('X');
            if (sizeString.Length >= 2)
            {
                pcLabelDetail.Height = (int)(int.Parse(sizeString[1]) / 25.4 * g.DpiX);
                pcLabelDetail.Width = (int)(int.Parse(sizeString[0]) / 25.4 * g.DpiX);
            }

            g.PageUnit = GraphicsUnit.Pixel;
            g.Clear(Color.White);

            //需要距离左边的距离
            float printLeft = g.DpiX / 25.4f * this.m_marginleft;
            //需要距离顶部的距离
            float printTop = g.DpiX / 25.4f * this.m_margintop;
            //最大距离
            g.TranslateTransform(printLeft, printTop);
            float rowWidth = pcLabelDetail.Width - printLeft;
            int rowHeight = pcLabelDetail.Height;

            var allList = this.dg.DataSource as List<PrintLabelStyleData>;
            var data = this.TestOrderData();
            var orderItemList = data.ItemList;
            var count = orderItemList.Count;
            var tempString = string.Empty;
            for (int i = 0; i < count; i++)
            {
                SaleItemData itemData = orderItemList[i];
                // The shop name comes from the logged-in operator's branch; the phone falls back
                // to an empty string.
                var shopName = Evmetor.Client.WinApps.POS.Common.SysEnvironment.LoginData.OperatorData.BranchName;
                var shopPhone = SystemParmProxy.GetValue("BranchPhone", "");
                var memo = this.txtSelfDefine.Text;
                // A new template is built for each item from the selected id and given the grid
                // rows, sample order, item, custom text, item index and item count before it
                // paints.
                var template = GHTemplateFactory.GetGHTemplate(int.Parse(this.cmbPrintModel.comboBox.SelectedValue.ToString()), rowWidth);
                template.Params = allList;
                template.SetParamsValue(shopName, shopPhone, data, itemData, memo, i, count);
                template.Paint(g);
            }
        }
        #endregion

        /// <summary>
        /// 重绘预览区
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReDrawPCLaebelDetail(Object sender = null, EventArgs e = null)
        {
            // Only queues a repaint of the preview. The optional parameters let it serve as a
            // TextChanged handler and also be called with no arguments.
            pcLabelDetail.Invalidate();
        }
        /// <summary>
        /// 标签样式选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnModelIdChange(Object sender = null, EventArgs e = null)
        {
            // Runs when the template combo changes. Returning to the saved template restores the
            // proxy's rows; any other template gets its default rows, so the row set shown always
            // belongs to the selected template.
            var SelectValue = this.cmbPrintModel.comboBox.SelectedValue.ToString();
            int v;
            // An unparsable value gives 0, which the visibility rule below treats as the built-in
            // template.
            int.TryParse(SelectValue, out v);
            //选中的模板和配置模板一致 说明可能配置过参数 不重新生成
            if (SelectValue == this.m_printLabelProxy.ModelId)
            {
                this.dg.DataSource = this.m_printLabelProxy.LabelData;
            }
            //否则生成该模板默认参数
            else
            {
                this.dg.DataSource = this.m_printLabelProxy.GetPrintLabelStyleDatas(v);
            }
            // Same rule as SetEnabled, but taken from the combo, so the bold tabs show and hide as
            // the template changes.
            if (v != 0)
            {
                this.thcReceiptTitleFontStyle.Visible = true;
            }
            else
            {
                this.thcReceiptTitleFontStyle.Visible = false;
            }
            // Refresh redraws the grid for the new rows, and the invalidate repaints the preview
            // with the matching painter.
            this.dg.Refresh();
            this.ReDrawPCLaebelDetail(sender, e);
        }
        /// <summary>
        /// ORs one LabelPrintOrderFromType flag per ticked checkbox. Ticking table and package
        /// stores TableOrder | PackageOrder; none ticked stores 0.
        /// </summary>
        private int GetLabelPrintOrderFromData()
        {
            LabelPrintOrderFromType labelPrintOrderFromType = 0;
            if (this.chkTable.Checked) { labelPrintOrderFromType |= LabelPrintOrderFromType.TableOrder; }
            if (this.chkFast.Checked) { labelPrintOrderFromType |= LabelPrintOrderFromType.FastOrder; }
            if (this.chkPackage.Checked) { labelPrintOrderFromType |= LabelPrintOrderFromType.PackageOrder; }
            if (this.chkWct.Checked) { labelPrintOrderFromType |= LabelPrintOrderFromType.WCTOrder; }
            if (this.chkOtherPlatform.Checked) { labelPrintOrderFromType |= LabelPrintOrderFromType.OtherPlatformOrder; }
            return (int)labelPrintOrderFromType;
        }
        /// <summary>
        /// Inverse of GetLabelPrintOrderFromData: each checkbox is ticked when its flag bit is set,
        /// and bits with no checkbox are ignored.
        /// </summary>
        private void SetLabelPrintOrderFromData(Int32 labelPrintOrderFromType)
        {
            var type = (LabelPrintOrderFromType)labelPrintOrderFromType;
            this.chkTable.Checked = (type & LabelPrintOrderFromType.TableOrder) == LabelPrintOrderFromType.TableOrder;
            this.chkFast.Checked = (type & LabelPrintOrderFromType.FastOrder) == LabelPrintOrderFromType.FastOrder;
            this.chkPackage.Checked = (type & LabelPrintOrderFromType.PackageOrder) == LabelPrintOrderFromType.PackageOrder;
            this.chkWct.Checked = (type & LabelPrintOrderFromType.WCTOrder) == LabelPrintOrderFromType.WCTOrder;
            this.chkOtherPlatform.Checked = (type & LabelPrintOrderFromType.OtherPlatformOrder) == LabelPrintOrderFromType.OtherPlatformOrder;
        }




        #region ViewDesign
        /**********************************
         * 
         * 视图设计部分
         * 禁止手动修改
         * 
         * 
         ***********************************/
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer disposal of the components container before the base form's cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Designer layout. It wires the six tab controls to thc_ItemClick, both buttons to
        /// btn_click and Load to frm_Load. The size and font-style tabs both name their items
        /// header0, which is why thc_ItemClick reads those by Text. Row height and header row count
        /// set here are replaced in SetGridStyle.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters listViewItemParameters1 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig treeConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData headerData9 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData headerData10 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData headerMarkData3 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData headerData11 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData headerData12 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData headerMarkData4 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData headerData13 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData headerData14 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData headerMarkData5 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData headerData15 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData headerData16 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData headerMarkData6 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData headerData17 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData headerData18 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData headerData19 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData headerMarkData7 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData headerData20 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData headerData21 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData headerMarkData8 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
            this.tabsBody = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.plSelfDefine = new System.Windows.Forms.Panel();
            this.txtSelfDefine = new Microsoft.WinControls.Default.TextBoxUC();
            this.lblSelfDefine = new System.Windows.Forms.Label();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.thcReceiptTitleFontStyle = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            this.thcMoveTop = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            this.lblpage = new System.Windows.Forms.Label();
            this.lbldetail = new System.Windows.Forms.Label();
            this.thcMoveLeft = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            this.thcMove = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            this.thcReceiptPrintType = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            this.thcReceiptTitleFontSize = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            this.panel6 = new System.Windows.Forms.Panel();
            this.cmbPrintModel = new Microsoft.WinControls.Default.ComboBoxUC();
            this.label3 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.cmbPrintSize = new Microsoft.WinControls.Default.ComboBoxUC();
            this.label2 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cmbPrintName = new Microsoft.WinControls.Default.ComboBoxUC();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chprint = new System.Windows.Forms.CheckBox();
            this.swOpen = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.chkOtherPlatform = new System.Windows.Forms.CheckBox();
            this.chkWct = new System.Windows.Forms.CheckBox();
            this.chkPackage = new System.Windows.Forms.CheckBox();
            this.chkFast = new System.Windows.Forms.CheckBox();
            this.chkTable = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.pnlLeft = new Microsoft.WinControls.Default.PanelEx();
            this.pcLabelDetail = new System.Windows.Forms.PictureBox();
            this.btnPrintTest = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.lblPrintBrowser = new System.Windows.Forms.Label();
            this.btnSave = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.tabsBody.SuspendLayout();
            this.panel5.SuspendLayout();
            this.plSelfDefine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcLabelDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // tabsBody
            // 
            this.tabsBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabsBody.Controls.Add(this.panel5);
            this.tabsBody.Controls.Add(this.panel6);
            this.tabsBody.Controls.Add(this.panel4);
            this.tabsBody.Controls.Add(this.panel3);
            this.tabsBody.Controls.Add(this.panel2);
            this.tabsBody.Controls.Add(this.pnlLeft);
            this.tabsBody.Location = new System.Drawing.Point(43, 76);
            this.tabsBody.Name = "tabsBody";
            this.tabsBody.Size = new System.Drawing.Size(841, 642);
            this.tabsBody.TabIndex = 19;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.plSelfDefine);
            this.panel5.Controls.Add(this.dg);
            this.panel5.Controls.Add(this.panel1);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(350, 225);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(491, 365);
            this.panel5.TabIndex = 33;
            // 
            // plSelfDefine
            // 
            this.plSelfDefine.Controls.Add(this.txtSelfDefine);
            this.plSelfDefine.Controls.Add(this.lblSelfDefine);
            this.plSelfDefine.Dock = System.Windows.Forms.DockStyle.Top;
            this.plSelfDefine.Location = new System.Drawing.Point(0, 300);
            this.plSelfDefine.Name = "plSelfDefine";
            this.plSelfDefine.Size = new System.Drawing.Size(277, 35);
            this.plSelfDefine.TabIndex = 75;
            // 
            // txtSelfDefine
            // 
            this.txtSelfDefine.BorderColor = System.Drawing.Color.Silver;
            this.txtSelfDefine.ClearButtonClickWidth = 40;
            this.txtSelfDefine.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.txtSelfDefine.ClearButtonOffsetX = -12;
            this.txtSelfDefine.ClearButtonOffsetY = -1;
            this.txtSelfDefine.ClearButtonSize = 12;
            this.txtSelfDefine.CustomPadding = new System.Windows.Forms.Padding(2);
            this.txtSelfDefine.DecimalPlaces = 0;
            this.txtSelfDefine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSelfDefine.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSelfDefine.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtSelfDefine.IsAutoModifyEmptyToZero = true;
            this.txtSelfDefine.IsInputOnlyInputChinese = false;
            this.txtSelfDefine.IsOnlyInputNumeric = false;
            this.txtSelfDefine.IsSelectTextWhenEnter = true;
            this.txtSelfDefine.IsShowClearButton = false;
            this.txtSelfDefine.IsShowZero = false;
            this.txtSelfDefine.IsTrimTailZero = false;
            this.txtSelfDefine.KeyBoardIcon = null;
            this.txtSelfDefine.Location = new System.Drawing.Point(80, 0);
            this.txtSelfDefine.Margin = new System.Windows.Forms.Padding(5);
            this.txtSelfDefine.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtSelfDefine.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtSelfDefine.Name = "txtSelfDefine";
            this.txtSelfDefine.Padding = new System.Windows.Forms.Padding(2, 9, 3, 9);
            this.txtSelfDefine.Radius = 16;
            this.txtSelfDefine.Size = new System.Drawing.Size(197, 35);
            this.txtSelfDefine.TabIndex = 27;
            this.txtSelfDefine.Tail = null;
            this.txtSelfDefine.TailOffsetX = 0;
            this.txtSelfDefine.TailOffsetY = 0;
            this.txtSelfDefine.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // lblSelfDefine
            // 
            this.lblSelfDefine.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSelfDefine.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblSelfDefine.Location = new System.Drawing.Point(0, 0);
            this.lblSelfDefine.Margin = new System.Windows.Forms.Padding(5);
            this.lblSelfDefine.Name = "lblSelfDefine";
            this.lblSelfDefine.Size = new System.Drawing.Size(80, 35);
            this.lblSelfDefine.TabIndex = 26;
            this.lblSelfDefine.Text = "自定义";
            this.lblSelfDefine.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToDeleteRows = false;
            this.dg.AllowUserToResizeColumns = false;
            this.dg.AllowUserToResizeRows = false;
            this.dg.BackgroundColor = System.Drawing.Color.White;
            this.dg.CellBorderColor = System.Drawing.Color.Silver;
            this.dg.CellBorderIndent = 0;
            this.dg.CellBorderPattern = null;
            this.dg.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dg.CellBorderWidth = 1;
            this.dg.CellOffsetHeight = 0;
            this.dg.CheckColumnName = null;
            this.dg.ClickSpeedSpan = 0;
            this.dg.ColumnHeaderRowCount = 2;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg.ColumnHeadersHeight = 25;
            this.dg.CurrentRowOffsetHeight = 0;
            this.dg.CurrentRowOffsetHeightVisible = true;
            this.dg.CustomCellBorderVisible = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg.DefaultCellStyle = dataGridViewCellStyle2;
            this.dg.DisableBackColor = System.Drawing.Color.WhiteSmoke;
            this.dg.DisableBorderWidth = 5;
            this.dg.DisableCircleScale = 6;
            this.dg.DisableFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dg.DisableForeColor = System.Drawing.Color.Gray;
            this.dg.DisableMode = Microsoft.WinControls.Default.DataGrid.CellDisableMode.Off;
            this.dg.Dock = System.Windows.Forms.DockStyle.Top;
            this.dg.GridColor = System.Drawing.Color.Silver;
            this.dg.HeaderBackgroundImage = null;
            this.dg.HeaderHorizontalBorderColor = System.Drawing.Color.Silver;
            this.dg.HeaderVerticalBorderColor = System.Drawing.Color.Silver;
            this.dg.HideSelection = false;
            this.dg.IgnoreCustomDraw = false;
            this.dg.IsApplyCustomMutilSelect = false;
            this.dg.IsChangeCursorWhenMouseMove = true;
            this.dg.IsDefaultCell = true;
            this.dg.IsDrawCellOutBorder = false;
            this.dg.IsIgnoreCurrentCellBackground = false;
            this.dg.IsIgnoreEc = false;
            this.dg.IsIgnoreHalfRow = false;
            this.dg.IsRefreshVisibleRangeWhenEc = true;
            this.dg.IsRepairBorder = false;
            this.dg.IsSetFocusWhenClick = true;
            this.dg.IsSuspending = false;
            listViewItemParameters1.Height = 143;
            listViewItemParameters1.Radius = 0;
            listViewItemParameters1.Space = 0;
            listViewItemParameters1.Width = 125;
            this.dg.ListViewItemParameters = listViewItemParameters1;
            this.dg.Location = new System.Drawing.Point(0, 0);
            this.dg.MinRowHeight = 0;
            this.dg.MultiSelect = false;
            this.dg.Name = "dg";
            this.dg.PrimaryKeyField = null;
            this.dg.ReadOnly = true;
            this.dg.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.dg.RepairBottomLineOffsetY = -25;
            this.dg.RowHeadersVisible = false;
            this.dg.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.dg.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dg.RowStateIconFieldName = null;
            this.dg.RowStateIconList = null;
            this.dg.RowStateIconOffsetX = 0;
            this.dg.RowStateIconOffsetY = 0;
            this.dg.RowTemplate.Height = 40;
            this.dg.SelectedCellBorderColor = System.Drawing.Color.Empty;
            this.dg.SelectedCellBorderWidth = 1;
            this.dg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg.Size = new System.Drawing.Size(277, 300);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 67;
            this.dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            treeConfig1.ChildListName = null;
            treeConfig1.CollapsedValue = null;
            treeConfig1.EcIconPropertyName = null;
            treeConfig1.ExpandedValue = null;
            treeConfig1.Indent = 12;
            markSign1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            markSign1.OffstX = 14;
            markSign1.OffstY = 3;
            markSign1.Size = new System.Drawing.Size(9, 9);
            markSign1.Type = Microsoft.WinControls.Common.MarkSignType.MinusPlus;
            treeConfig1.MarkSign = markSign1;
            treeConfig1.ParentPropertyName = null;
            treeConfig1.RowSpanPropertyName = null;
            treeConfig1.StatusPropertyName = null;
            this.dg.TreeConfig = treeConfig1;
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.Row;
            this.dg.VirtualMode = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.thcReceiptTitleFontStyle);
            this.panel1.Controls.Add(this.thcMoveTop);
            this.panel1.Controls.Add(this.lblpage);
            this.panel1.Controls.Add(this.lbldetail);
            this.panel1.Controls.Add(this.thcMoveLeft);
            this.panel1.Controls.Add(this.thcMove);
            this.panel1.Controls.Add(this.thcReceiptPrintType);
            this.panel1.Controls.Add(this.thcReceiptTitleFontSize);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(277, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(214, 365);
            this.panel1.TabIndex = 74;
            // 
            // thcReceiptTitleFontStyle
            // 
            this.thcReceiptTitleFontStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.thcReceiptTitleFontStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.thcReceiptTitleFontStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.thcReceiptTitleFontStyle.DefaultIndex = 0;
            this.thcReceiptTitleFontStyle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.thcReceiptTitleFontStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcReceiptTitleFontStyle.ItemFillMode = Microsoft.WinControls.Default.TabHeader.ItemFillMode.WidthByItem;
            headerData9.Data = null;
            headerData9.Form = null;
            headerData9.Icon = null;
            headerData9.IsCanClose = true;
            headerData9.LinkCtrl = null;
            headerData9.LinkNode = null;
            headerData9.LinkParentNode = null;
            headerData9.Name = "header0";
            headerData9.Tag = null;
            headerData9.Text = "普通";
            headerData10.Data = null;
            headerData10.Form = null;
            headerData10.Icon = null;
            headerData10.IsCanClose = true;
            headerData10.LinkCtrl = null;
            headerData10.LinkNode = null;
            headerData10.LinkParentNode = null;
            headerData10.Name = "header0";
            headerData10.Tag = null;
            headerData10.Text = "加粗";
            this.thcReceiptTitleFontStyle.Items.Add(headerData9);
            this.thcReceiptTitleFontStyle.Items.Add(headerData10);
            this.thcReceiptTitleFontStyle.ItemWidth = 100;
            this.thcReceiptTitleFontStyle.LastIndex = -100;
            this.thcReceiptTitleFontStyle.Location = new System.Drawing.Point(7, 130);
            this.thcReceiptTitleFontStyle.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            headerMarkData3.BackColor = System.Drawing.Color.Green;
            headerMarkData3.Font = new System.Drawing.Font("Arial", 9F);
            headerMarkData3.ForeColor = System.Drawing.Color.White;
            headerMarkData3.IndentX = 30;
            headerMarkData3.IndentY = 30;
            headerMarkData3.LinkCtrl = null;
            headerMarkData3.TextOffsetX = 12;
            headerMarkData3.TextOffsetY = 3;
            this.thcReceiptTitleFontStyle.MarkData = headerMarkData3;
            this.thcReceiptTitleFontStyle.Name = "thcReceiptTitleFontStyle";
            this.thcReceiptTitleFontStyle.Padding = new System.Windows.Forms.Padding(1);
            this.thcReceiptTitleFontStyle.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.thcReceiptTitleFontStyle.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcReceiptTitleFontStyle.Size = new System.Drawing.Size(194, 35);
            this.thcReceiptTitleFontStyle.TabIndex = 79;
            this.thcReceiptTitleFontStyle.ItemClick += new System.EventHandler(this.thc_ItemClick);
            // 
            // thcMoveTop
            // 
            this.thcMoveTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.thcMoveTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.thcMoveTop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.thcMoveTop.CurBar = null;
            this.thcMoveTop.DefaultIndex = 0;
            this.thcMoveTop.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.thcMoveTop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcMoveTop.ItemFillMode = Microsoft.WinControls.Default.TabHeader.ItemFillMode.WidthByItem;
            headerData11.Data = null;
            headerData11.Form = null;
            headerData11.Icon = null;
            headerData11.IsCanClose = true;
            headerData11.LinkCtrl = null;
            headerData11.LinkNode = null;
            headerData11.LinkParentNode = null;
            headerData11.Name = "headertop";
            headerData11.Tag = null;
            headerData11.Text = "上移";
            headerData12.Data = null;
            headerData12.Form = null;
            headerData12.Icon = null;
            headerData12.IsCanClose = true;
            headerData12.LinkCtrl = null;
            headerData12.LinkNode = null;
            headerData12.LinkParentNode = null;
            headerData12.Name = "headerdown";
            headerData12.Tag = null;
            headerData12.Text = "下移";
            this.thcMoveTop.Items.Add(headerData11);
            this.thcMoveTop.Items.Add(headerData12);
            this.thcMoveTop.ItemWidth = 100;
            this.thcMoveTop.LastIndex = -100;
            this.thcMoveTop.Location = new System.Drawing.Point(8, 278);
            this.thcMoveTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            headerMarkData4.BackColor = System.Drawing.Color.Green;
            headerMarkData4.Font = new System.Drawing.Font("Arial", 9F);
            headerMarkData4.ForeColor = System.Drawing.Color.White;
            headerMarkData4.IndentX = 30;
            headerMarkData4.IndentY = 30;
            headerMarkData4.LinkCtrl = null;
            headerMarkData4.TextOffsetX = 12;
            headerMarkData4.TextOffsetY = 3;
            this.thcMoveTop.MarkData = headerMarkData4;
            this.thcMoveTop.Name = "thcMoveTop";
            this.thcMoveTop.Padding = new System.Windows.Forms.Padding(1);
            this.thcMoveTop.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.thcMoveTop.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcMoveTop.Size = new System.Drawing.Size(197, 35);
            this.thcMoveTop.TabIndex = 78;
            this.thcMoveTop.ItemClick += new System.EventHandler(this.thc_ItemClick);
            // 
            // lblpage
            // 
            this.lblpage.AutoSize = true;
            this.lblpage.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblpage.Location = new System.Drawing.Point(75, 207);
            this.lblpage.Name = "lblpage";
            this.lblpage.Size = new System.Drawing.Size(74, 21);
            this.lblpage.TabIndex = 77;
            this.lblpage.Text = "整体页面";
            // 
            // lbldetail
            // 
            this.lbldetail.AutoSize = true;
            this.lbldetail.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lbldetail.Location = new System.Drawing.Point(75, 21);
            this.lbldetail.Name = "lbldetail";
            this.lbldetail.Size = new System.Drawing.Size(74, 21);
            this.lbldetail.TabIndex = 76;
            this.lbldetail.Text = "详细内容";
            // 
            // thcMoveLeft
            // 
            this.thcMoveLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.thcMoveLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.thcMoveLeft.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.thcMoveLeft.CurBar = null;
            this.thcMoveLeft.DefaultIndex = 0;
            this.thcMoveLeft.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.thcMoveLeft.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcMoveLeft.ItemFillMode = Microsoft.WinControls.Default.TabHeader.ItemFillMode.WidthByItem;
            headerData13.Data = null;
            headerData13.Form = null;
            headerData13.Icon = null;
            headerData13.IsCanClose = true;
            headerData13.LinkCtrl = null;
            headerData13.LinkNode = null;
            headerData13.LinkParentNode = null;
            headerData13.Name = "headerleft";
            headerData13.Tag = null;
            headerData13.Text = "左移";
            headerData14.Data = null;
            headerData14.Form = null;
            headerData14.Icon = null;
            headerData14.IsCanClose = true;
            headerData14.LinkCtrl = null;
            headerData14.LinkNode = null;
            headerData14.LinkParentNode = null;
            headerData14.Name = "headerright";
            headerData14.Tag = null;
            headerData14.Text = "右移";
            this.thcMoveLeft.Items.Add(headerData13);
            this.thcMoveLeft.Items.Add(headerData14);
            this.thcMoveLeft.ItemWidth = 100;
            this.thcMoveLeft.LastIndex = -100;
            this.thcMoveLeft.Location = new System.Drawing.Point(8, 233);
            this.thcMoveLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            headerMarkData5.BackColor = System.Drawing.Color.Green;
            headerMarkData5.Font = new System.Drawing.Font("Arial", 9F);
            headerMarkData5.ForeColor = System.Drawing.Color.White;
            headerMarkData5.IndentX = 30;
            headerMarkData5.IndentY = 30;
            headerMarkData5.LinkCtrl = null;
            headerMarkData5.TextOffsetX = 12;
            headerMarkData5.TextOffsetY = 3;
            this.thcMoveLeft.MarkData = headerMarkData5;
            this.thcMoveLeft.Name = "thcMoveLeft";
            this.thcMoveLeft.Padding = new System.Windows.Forms.Padding(1);
            this.thcMoveLeft.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.thcMoveLeft.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcMoveLeft.Size = new System.Drawing.Size(197, 35);
            this.thcMoveLeft.TabIndex = 75;
            this.thcMoveLeft.ItemClick += new System.EventHandler(this.thc_ItemClick);
            // 
            // thcMove
            // 
            this.thcMove.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.thcMove.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.thcMove.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.thcMove.CurBar = null;
            this.thcMove.DefaultIndex = 0;
            this.thcMove.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.thcMove.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcMove.ItemFillMode = Microsoft.WinControls.Default.TabHeader.ItemFillMode.WidthByItem;
            headerData15.Data = null;
            headerData15.Form = null;
            headerData15.Icon = null;
            headerData15.IsCanClose = true;
            headerData15.LinkCtrl = null;
            headerData15.LinkNode = null;
            headerData15.LinkParentNode = null;
            headerData15.Name = "header0";
            headerData15.Tag = null;
            headerData15.Text = "上移";
            headerData16.Data = null;
            headerData16.Form = null;
            headerData16.Icon = null;
            headerData16.IsCanClose = true;
            headerData16.LinkCtrl = null;
            headerData16.LinkNode = null;
            headerData16.LinkParentNode = null;
            headerData16.Name = "header1";
            headerData16.Tag = null;
            headerData16.Text = "下移";
            this.thcMove.Items.Add(headerData15);
            this.thcMove.Items.Add(headerData16);
            this.thcMove.ItemWidth = 100;
            this.thcMove.LastIndex = -100;
            this.thcMove.Location = new System.Drawing.Point(6, 47);
            this.thcMove.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            headerMarkData6.BackColor = System.Drawing.Color.Green;
            headerMarkData6.Font = new System.Drawing.Font("Arial", 9F);
            headerMarkData6.ForeColor = System.Drawing.Color.White;
            headerMarkData6.IndentX = 30;
            headerMarkData6.IndentY = 30;
            headerMarkData6.LinkCtrl = null;
            headerMarkData6.TextOffsetX = 12;
            headerMarkData6.TextOffsetY = 3;
            this.thcMove.MarkData = headerMarkData6;
            this.thcMove.Name = "thcMove";
            this.thcMove.Padding = new System.Windows.Forms.Padding(1);
            this.thcMove.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.thcMove.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcMove.Size = new System.Drawing.Size(197, 35);
            this.thcMove.TabIndex = 72;
            this.thcMove.ItemClick += new System.EventHandler(this.thc_ItemClick);
            // 
            // thcReceiptPrintType
            // 
            this.thcReceiptPrintType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.thcReceiptPrintType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.thcReceiptPrintType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.thcReceiptPrintType.CurBar = null;
            this.thcReceiptPrintType.DefaultIndex = 0;
            this.thcReceiptPrintType.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.thcReceiptPrintType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcReceiptPrintType.ItemFillMode = Microsoft.WinControls.Default.TabHeader.ItemFillMode.WidthByItem;
            headerData17.Data = null;
            headerData17.Form = null;
            headerData17.Icon = null;
            headerData17.IsCanClose = true;
            headerData17.LinkCtrl = null;
            headerData17.LinkNode = null;
            headerData17.LinkParentNode = null;
            headerData17.Name = "header2";
            headerData17.Tag = null;
            headerData17.Text = "居左";
            headerData18.Data = null;
            headerData18.Form = null;
            headerData18.Icon = null;
            headerData18.IsCanClose = true;
            headerData18.LinkCtrl = null;
            headerData18.LinkNode = null;
            headerData18.LinkParentNode = null;
            headerData18.Name = "header1";
            headerData18.Tag = null;
            headerData18.Text = "居中";
            headerData19.Data = null;
            headerData19.Form = null;
            headerData19.Icon = null;
            headerData19.IsCanClose = true;
            headerData19.LinkCtrl = null;
            headerData19.LinkNode = null;
            headerData19.LinkParentNode = null;
            headerData19.Name = "header0";
            headerData19.Tag = null;
            headerData19.Text = "居右";
            this.thcReceiptPrintType.Items.Add(headerData17);
            this.thcReceiptPrintType.Items.Add(headerData18);
            this.thcReceiptPrintType.Items.Add(headerData19);
            this.thcReceiptPrintType.ItemWidth = 100;
            this.thcReceiptPrintType.LastIndex = -100;
            this.thcReceiptPrintType.Location = new System.Drawing.Point(7, 172);
            this.thcReceiptPrintType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            headerMarkData7.BackColor = System.Drawing.Color.Green;
            headerMarkData7.Font = new System.Drawing.Font("Arial", 9F);
            headerMarkData7.ForeColor = System.Drawing.Color.White;
            headerMarkData7.IndentX = 30;
            headerMarkData7.IndentY = 30;
            headerMarkData7.LinkCtrl = null;
            headerMarkData7.TextOffsetX = 12;
            headerMarkData7.TextOffsetY = 3;
            this.thcReceiptPrintType.MarkData = headerMarkData7;
            this.thcReceiptPrintType.Name = "thcReceiptPrintType";
            this.thcReceiptPrintType.Padding = new System.Windows.Forms.Padding(1);
            this.thcReceiptPrintType.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.thcReceiptPrintType.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcReceiptPrintType.Size = new System.Drawing.Size(194, 35);
            this.thcReceiptPrintType.TabIndex = 68;
            this.thcReceiptPrintType.ItemClick += new System.EventHandler(this.thc_ItemClick);
            // 
            // thcReceiptTitleFontSize
            // 
            this.thcReceiptTitleFontSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.thcReceiptTitleFontSize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.thcReceiptTitleFontSize.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.thcReceiptTitleFontSize.CurBar = null;
            this.thcReceiptTitleFontSize.DefaultIndex = 0;
            this.thcReceiptTitleFontSize.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.thcReceiptTitleFontSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcReceiptTitleFontSize.ItemFillMode = Microsoft.WinControls.Default.TabHeader.ItemFillMode.WidthByItem;
            headerData20.Data = null;
            headerData20.Form = null;
            headerData20.Icon = null;
            headerData20.IsCanClose = true;
            headerData20.LinkCtrl = null;
            headerData20.LinkNode = null;
            headerData20.LinkParentNode = null;
            headerData20.Name = "header0";
            headerData20.Tag = null;
            headerData20.Text = "小";
            headerData21.Data = null;
            headerData21.Form = null;
            headerData21.Icon = null;
            headerData21.IsCanClose = true;
            headerData21.LinkCtrl = null;
            headerData21.LinkNode = null;
            headerData21.LinkParentNode = null;
            headerData21.Name = "header0";
            headerData21.Tag = null;
            headerData21.Text = "大";
            this.thcReceiptTitleFontSize.Items.Add(headerData20);
            this.thcReceiptTitleFontSize.Items.Add(headerData21);
            this.thcReceiptTitleFontSize.ItemWidth = 100;
            this.thcReceiptTitleFontSize.LastIndex = -100;
            this.thcReceiptTitleFontSize.Location = new System.Drawing.Point(6, 89);
            this.thcReceiptTitleFontSize.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            headerMarkData8.BackColor = System.Drawing.Color.Green;
            headerMarkData8.Font = new System.Drawing.Font("Arial", 9F);
            headerMarkData8.ForeColor = System.Drawing.Color.White;
            headerMarkData8.IndentX = 30;
            headerMarkData8.IndentY = 30;
            headerMarkData8.LinkCtrl = null;
            headerMarkData8.TextOffsetX = 12;
            headerMarkData8.TextOffsetY = 3;
            this.thcReceiptTitleFontSize.MarkData = headerMarkData8;
            this.thcReceiptTitleFontSize.Name = "thcReceiptTitleFontSize";
            this.thcReceiptTitleFontSize.Padding = new System.Windows.Forms.Padding(1);
            this.thcReceiptTitleFontSize.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.thcReceiptTitleFontSize.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcReceiptTitleFontSize.Size = new System.Drawing.Size(194, 35);
            this.thcReceiptTitleFontSize.TabIndex = 71;
            this.thcReceiptTitleFontSize.ItemClick += new System.EventHandler(this.thc_ItemClick);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.cmbPrintModel);
            this.panel6.Controls.Add(this.label3);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(350, 175);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(491, 50);
            this.panel6.TabIndex = 32;
            // 
            // cmbPrintModel
            // 
            this.cmbPrintModel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPrintModel.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Diamond;
            this.cmbPrintModel.BackColor = System.Drawing.Color.White;
            this.cmbPrintModel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.cmbPrintModel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.cmbPrintModel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cmbPrintModel.Location = new System.Drawing.Point(103, 4);
            this.cmbPrintModel.Margin = new System.Windows.Forms.Padding(4);
            this.cmbPrintModel.Name = "cmbPrintModel";
            this.cmbPrintModel.OffsetY = 0;
            this.cmbPrintModel.Radius = 12;
            this.cmbPrintModel.Size = new System.Drawing.Size(375, 40);
            this.cmbPrintModel.TabIndex = 63;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(22, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 21);
            this.label3.TabIndex = 26;
            this.label3.Text = "标签模板";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.cmbPrintSize);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(350, 125);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(491, 50);
            this.panel4.TabIndex = 30;
            // 
            // cmbPrintSize
            // 
            this.cmbPrintSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPrintSize.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Diamond;
            this.cmbPrintSize.BackColor = System.Drawing.Color.White;
            this.cmbPrintSize.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.cmbPrintSize.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.cmbPrintSize.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cmbPrintSize.Location = new System.Drawing.Point(103, 4);
            this.cmbPrintSize.Margin = new System.Windows.Forms.Padding(4);
            this.cmbPrintSize.Name = "cmbPrintSize";
            this.cmbPrintSize.OffsetY = 0;
            this.cmbPrintSize.Radius = 12;
            this.cmbPrintSize.Size = new System.Drawing.Size(375, 40);
            this.cmbPrintSize.TabIndex = 63;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(22, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 21);
            this.label2.TabIndex = 26;
            this.label2.Text = "纸张规格";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cmbPrintName);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(350, 75);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(491, 50);
            this.panel3.TabIndex = 29;
            // 
            // cmbPrintName
            // 
            this.cmbPrintName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPrintName.ArrowStyle = Microsoft.WinControls.Default.ArrowStyle.Diamond;
            this.cmbPrintName.BackColor = System.Drawing.Color.White;
            this.cmbPrintName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.cmbPrintName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.cmbPrintName.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cmbPrintName.Location = new System.Drawing.Point(103, 4);
            this.cmbPrintName.Margin = new System.Windows.Forms.Padding(4);
            this.cmbPrintName.Name = "cmbPrintName";
            this.cmbPrintName.OffsetY = 0;
            this.cmbPrintName.Radius = 12;
            this.cmbPrintName.Size = new System.Drawing.Size(374, 40);
            this.cmbPrintName.TabIndex = 63;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(6, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 21);
            this.label1.TabIndex = 26;
            this.label1.Text = "选择打印机";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chprint);
            this.panel2.Controls.Add(this.swOpen);
            this.panel2.Controls.Add(this.chkOtherPlatform);
            this.panel2.Controls.Add(this.chkWct);
            this.panel2.Controls.Add(this.chkPackage);
            this.panel2.Controls.Add(this.chkFast);
            this.panel2.Controls.Add(this.chkTable);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(350, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(491, 75);
            this.panel2.TabIndex = 28;
            // 
            // chprint
            // 
            this.chprint.AutoSize = true;
            this.chprint.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chprint.Location = new System.Drawing.Point(21, 43);
            this.chprint.Name = "chprint";
            this.chprint.Size = new System.Drawing.Size(157, 25);
            this.chprint.TabIndex = 227;
            this.chprint.Text = "启用新的打印方式";
            this.chprint.UseVisualStyleBackColor = true;
            // 
            // swOpen
            // 
            this.swOpen.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.swOpen.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.swOpen.BackColor = System.Drawing.Color.White;
            this.swOpen.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Circle;
            this.swOpen.ClickScaleX = 0;
            this.swOpen.ClickScaleY = 0;
            this.swOpen.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.swOpen.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.swOpen.CornerTip.ForeColor = System.Drawing.Color.White;
            this.swOpen.CornerTip.Height = 20;
            this.swOpen.CornerTip.MinValue = 99;
            this.swOpen.CornerTip.OffsetY = 0;
            this.swOpen.CornerTip.OffseX = 0;
            this.swOpen.CornerTip.Value = 0;
            this.swOpen.CornerTip.Width = 25;
            this.swOpen.Data = null;
            this.swOpen.DisabledBackColor = System.Drawing.Color.White;
            this.swOpen.DisabledBorderColor = System.Drawing.Color.White;
            this.swOpen.DisabledForeColor = System.Drawing.Color.White;
            this.swOpen.DisplayMember = null;
            this.swOpen.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.swOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.swOpen.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.swOpen.GetItemContentHandler = null;
            this.swOpen.IsFullBounds = true;
            this.swOpen.IsIgnoreChecked = false;
            this.swOpen.ItemBackColor = System.Drawing.Color.White;
            this.swOpen.ItemBorderColor = System.Drawing.Color.Empty;
            this.swOpen.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.swOpen.ItemForeColor = System.Drawing.Color.Black;
            this.swOpen.Items = null;
            this.swOpen.Location = new System.Drawing.Point(106, 10);
            this.swOpen.MouseOverBackColor = System.Drawing.Color.White;
            this.swOpen.MouseOverForeColor = System.Drawing.SystemColors.ControlText;
            this.swOpen.Name = "swOpen";
            this.swOpen.OffsetWidth = 0;
            this.swOpen.ParentObject = null;
            this.swOpen.Radius = 8;
            this.swOpen.SelectedBackColor = System.Drawing.Color.White;
            this.swOpen.SelectedBorderColor = System.Drawing.Color.Empty;
            this.swOpen.SelectedBottomLineOffsetY = 0;
            this.swOpen.SelectedBottomLineWidth = 3;
            this.swOpen.SelectedFont = null;
            this.swOpen.SelectedForeColor = System.Drawing.Color.Black;
            this.swOpen.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.BottomLine;
            this.swOpen.Size = new System.Drawing.Size(55, 30);
            this.swOpen.TabIndex = 226;
            this.swOpen.TextOffsetY = 0;
            this.swOpen.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.swOpen.UseVisualStyleBackColor = false;
            // 
            // chkOtherPlatform
            // 
            this.chkOtherPlatform.AutoSize = true;
            this.chkOtherPlatform.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkOtherPlatform.Location = new System.Drawing.Point(290, 43);
            this.chkOtherPlatform.Name = "chkOtherPlatform";
            this.chkOtherPlatform.Size = new System.Drawing.Size(61, 25);
            this.chkOtherPlatform.TabIndex = 32;
            this.chkOtherPlatform.Text = "外卖";
            this.chkOtherPlatform.UseVisualStyleBackColor = true;
            // 
            // chkWct
            // 
            this.chkWct.AutoSize = true;
            this.chkWct.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkWct.Location = new System.Drawing.Point(191, 43);
            this.chkWct.Name = "chkWct";
            this.chkWct.Size = new System.Drawing.Size(93, 25);
            this.chkWct.TabIndex = 31;
            this.chkWct.Text = "线上点餐";
            this.chkWct.UseVisualStyleBackColor = true;
            // 
            // chkPackage
            // 
            this.chkPackage.AutoSize = true;
            this.chkPackage.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkPackage.Location = new System.Drawing.Point(388, 13);
            this.chkPackage.Name = "chkPackage";
            this.chkPackage.Size = new System.Drawing.Size(61, 25);
            this.chkPackage.TabIndex = 30;
            this.chkPackage.Text = "打包";
            this.chkPackage.UseVisualStyleBackColor = true;
            // 
            // chkFast
            // 
            this.chkFast.AutoSize = true;
            this.chkFast.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkFast.Location = new System.Drawing.Point(290, 13);
            this.chkFast.Name = "chkFast";
            this.chkFast.Size = new System.Drawing.Size(61, 25);
            this.chkFast.TabIndex = 29;
            this.chkFast.Text = "点餐";
            this.chkFast.UseVisualStyleBackColor = true;
            // 
            // chkTable
            // 
            this.chkTable.AutoSize = true;
            this.chkTable.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.chkTable.Location = new System.Drawing.Point(191, 13);
            this.chkTable.Name = "chkTable";
            this.chkTable.Size = new System.Drawing.Size(61, 25);
            this.chkTable.TabIndex = 28;
            this.chkTable.Text = "桌台";
            this.chkTable.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(22, 14);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(74, 21);
            this.label8.TabIndex = 26;
            this.label8.Text = "开启标签";
            // 
            // pnlLeft
            // 
            this.pnlLeft.ArcAnchor = System.Windows.Forms.AnchorStyles.Right;
            this.pnlLeft.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.pnlLeft.ArrowHeight = 0;
            this.pnlLeft.ArrowOffset = 50;
            this.pnlLeft.ArrowWidth = 0;
            this.pnlLeft.BackColor = System.Drawing.Color.White;
            this.pnlLeft.BorderColor = System.Drawing.Color.Silver;
            this.pnlLeft.BottomBorderIndent = 0;
            this.pnlLeft.Controls.Add(this.pcLabelDetail);
            this.pnlLeft.Controls.Add(this.btnPrintTest);
            this.pnlLeft.Controls.Add(this.lblPrintBrowser);
            this.pnlLeft.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.LeftTopRightBottom;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.HeaderBackColor = System.Drawing.Color.Empty;
            this.pnlLeft.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.pnlLeft.HeaderBottomLineOffsetWidth = 0;
            this.pnlLeft.HeaderBottomLineOffsetX = 0;
            this.pnlLeft.HeaderBottomLineOffsetY = 0;
            this.pnlLeft.HeaderBottomLineVisible = false;
            this.pnlLeft.HeaderHeight = 0;
            this.pnlLeft.HeaderWidth = 0;
            this.pnlLeft.IsHideBottomBorder = false;
            this.pnlLeft.IsHideLeftBorder = false;
            this.pnlLeft.IsHideRightBorder = false;
            this.pnlLeft.IsHideTopBorder = false;
            this.pnlLeft.IsIgnoreBorder = false;
            this.pnlLeft.IsIgnoreFillHeaderBackColor = false;
            this.pnlLeft.LeftBorderIndent = 0;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(1);
            this.pnlLeft.Radius = 0;
            this.pnlLeft.RightBorderIndent = 0;
            this.pnlLeft.ShadowColor = System.Drawing.Color.Empty;
            this.pnlLeft.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.pnlLeft.ShadowWidth = 0;
            this.pnlLeft.Size = new System.Drawing.Size(350, 642);
            this.pnlLeft.TabIndex = 1;
            // 
            // pcLabelDetail
            // 
            this.pcLabelDetail.BackColor = System.Drawing.Color.Transparent;
            this.pcLabelDetail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pcLabelDetail.Location = new System.Drawing.Point(3, 55);
            this.pcLabelDetail.Name = "pcLabelDetail";
            this.pcLabelDetail.Size = new System.Drawing.Size(300, 300);
            this.pcLabelDetail.TabIndex = 71;
            this.pcLabelDetail.TabStop = false;
            // 
            // btnPrintTest
            // 
            this.btnPrintTest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintTest.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnPrintTest.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnPrintTest.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnPrintTest.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnPrintTest.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnPrintTest.CornerTip.Height = 20;
            this.btnPrintTest.CornerTip.MinValue = 99;
            this.btnPrintTest.CornerTip.OffsetY = 0;
            this.btnPrintTest.CornerTip.OffseX = 0;
            this.btnPrintTest.CornerTip.Value = 0;
            this.btnPrintTest.CornerTip.Width = 25;
            this.btnPrintTest.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrintTest.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnPrintTest.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnPrintTest.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnPrintTest.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintTest.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnPrintTest.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnPrintTest.FocusForeColor = System.Drawing.Color.White;
            this.btnPrintTest.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnPrintTest.ForeColor = System.Drawing.Color.White;
            this.btnPrintTest.IgnoreFocused = false;
            this.btnPrintTest.IgnoreMouseOver = true;
            this.btnPrintTest.IgnoreMouseOverOffset = false;
            this.btnPrintTest.Image = null;
            this.btnPrintTest.ImageGrayLevelWhenDisable = 60;
            this.btnPrintTest.ImageOffsetX = 0;
            this.btnPrintTest.ImageOffsetY = 0;
            this.btnPrintTest.IsAloneLayoutImage = false;
            this.btnPrintTest.IsCallMouseDownWhenEnter = true;
            this.btnPrintTest.IsHideVriticalBorder = false;
            this.btnPrintTest.IsIgnoreBrushBorder = false;
            this.btnPrintTest.IsIgnoreEnter = false;
            this.btnPrintTest.IsProcessImageWhenDisable = true;
            this.btnPrintTest.IsProcessTransparentBackground = true;
            this.btnPrintTest.IsShowTip = false;
            this.btnPrintTest.Location = new System.Drawing.Point(7, 548);
            this.btnPrintTest.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPrintTest.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnPrintTest.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnPrintTest.MouseOverForeColor = System.Drawing.Color.White;
            this.btnPrintTest.Name = "btnPrintTest";
            this.btnPrintTest.Radius = 8;
            this.btnPrintTest.Size = new System.Drawing.Size(337, 62);
            this.btnPrintTest.TabIndex = 3;
            this.btnPrintTest.Text = "打印测试";
            this.btnPrintTest.TextOffsetX = 0;
            this.btnPrintTest.TextOffsetY = 0;
            this.btnPrintTest.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnPrintTest.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnPrintTest.Tip.Count = 0;
            this.btnPrintTest.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPrintTest.Tip.ForeColor = System.Drawing.Color.White;
            this.btnPrintTest.Tip.OffsetY = 0;
            this.btnPrintTest.Tip.OffseX = 0;
            this.btnPrintTest.Tip.Radius = 8;
            this.btnPrintTest.UseVisualStyleBackColor = false;
            this.btnPrintTest.Click += new System.EventHandler(this.btn_click);
            // 
            // lblPrintBrowser
            // 
            this.lblPrintBrowser.AutoSize = true;
            this.lblPrintBrowser.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblPrintBrowser.Location = new System.Drawing.Point(8, 14);
            this.lblPrintBrowser.Name = "lblPrintBrowser";
            this.lblPrintBrowser.Size = new System.Drawing.Size(90, 21);
            this.lblPrintBrowser.TabIndex = 0;
            this.lblPrintBrowser.Text = "效果预览图";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSave.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnSave.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnSave.CornerTip.Height = 20;
            this.btnSave.CornerTip.MinValue = 99;
            this.btnSave.CornerTip.OffsetY = 0;
            this.btnSave.CornerTip.OffseX = 0;
            this.btnSave.CornerTip.Value = 0;
            this.btnSave.CornerTip.Width = 25;
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnSave.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnSave.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnSave.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSave.IgnoreFocused = false;
            this.btnSave.IgnoreMouseOver = true;
            this.btnSave.IgnoreMouseOverOffset = false;
            this.btnSave.Image = null;
            this.btnSave.ImageGrayLevelWhenDisable = 60;
            this.btnSave.ImageOffsetX = 0;
            this.btnSave.ImageOffsetY = 0;
            this.btnSave.IsAloneLayoutImage = false;
            this.btnSave.IsCallMouseDownWhenEnter = true;
            this.btnSave.IsHideVriticalBorder = false;
            this.btnSave.IsIgnoreBrushBorder = false;
            this.btnSave.IsIgnoreEnter = false;
            this.btnSave.IsProcessImageWhenDisable = true;
            this.btnSave.IsProcessTransparentBackground = true;
            this.btnSave.IsShowTip = false;
            this.btnSave.Location = new System.Drawing.Point(749, 726);
            this.btnSave.Margin = new System.Windows.Forms.Padding(5);
            this.btnSave.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSave.Name = "btnSave";
            this.btnSave.Radius = 8;
            this.btnSave.Size = new System.Drawing.Size(135, 46);
            this.btnSave.TabIndex = 64;
            this.btnSave.Text = "保  存";
            this.btnSave.TextOffsetX = 0;
            this.btnSave.TextOffsetY = 0;
            this.btnSave.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnSave.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSave.Tip.Count = 0;
            this.btnSave.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSave.Tip.ForeColor = System.Drawing.Color.White;
            this.btnSave.Tip.OffsetY = 0;
            this.btnSave.Tip.OffseX = 0;
            this.btnSave.Tip.Radius = 8;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btn_click);
            // 
            // FrmSet_PrintLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(943, 798);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tabsBody);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FrmSet_PrintLabel";
            this.Text = "FrmSet_PrintLabel";
            this.Load += new System.EventHandler(this.frm_Load);
            this.Controls.SetChildIndex(this.tabsBody, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.tabsBody.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.plSelfDefine.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcLabelDetail)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel tabsBody;
        private PanelEx pnlLeft;

        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrintTest;

        private System.Windows.Forms.Label lblPrintBrowser;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// Its text must be widthXheight in millimetres for the preview to size itself; changing it
        /// repaints the preview.
        /// </summary>
        public ComboBoxUC cmbPrintSize;
        private System.Windows.Forms.Label label2;
        public ComboBoxUC cmbPrintName;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSave;
        /// <summary>
        /// Preview surface; the painters resize it from the selected paper size on every paint.
        /// </summary>
        private System.Windows.Forms.PictureBox pcLabelDetail;
        private System.Windows.Forms.CheckBox chkPackage;
        private System.Windows.Forms.CheckBox chkFast;
        private System.Windows.Forms.CheckBox chkTable;
        private System.Windows.Forms.CheckBox chkOtherPlatform;
        private System.Windows.Forms.CheckBox chkWct;
        public CheckBoxEx swOpen;
        /// <summary>
        /// Must be ticked before saving or test-printing with any template other than "0".
        /// </summary>
        private System.Windows.Forms.CheckBox chprint;
        private System.Windows.Forms.Panel panel6;
        /// <summary>
        /// SelectedValue "0" picks the built-in preview and enables wrap editing; other values use
        /// factory templates.
        /// </summary>
        public ComboBoxUC cmbPrintModel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel5;
        /// <summary>
        /// Grid of label rows whose current list drives the preview and is saved as LabelData.
        /// </summary>
        private DataGridViewEx dg;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Changes the top margin of the whole label, unlike thcMove, which reorders rows.
        /// </summary>
        public TabHeaderControl thcMoveTop;
        private System.Windows.Forms.Label lblpage;
        private System.Windows.Forms.Label lbldetail;
        /// <summary>
        /// Changes the left margin of the whole label by 1 mm per click.
        /// </summary>
        public TabHeaderControl thcMoveLeft;
        /// <summary>
        /// Moves the current row up or down by swapping SortNo values.
        /// </summary>
        public TabHeaderControl thcMove;
        public TabHeaderControl thcReceiptPrintType;
        public TabHeaderControl thcReceiptTitleFontSize;
        public TabHeaderControl thcReceiptTitleFontStyle;
        private System.Windows.Forms.Panel plSelfDefine;
        /// <summary>
        /// Read live by the custom field in both painters and saved as SelfDefine.
        /// </summary>
        public TextBoxUC txtSelfDefine;
        private System.Windows.Forms.Label lblSelfDefine;
        #endregion
    }
}
