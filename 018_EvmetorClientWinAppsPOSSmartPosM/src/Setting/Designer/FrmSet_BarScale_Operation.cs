/*
 * Drives the screen that keeps the product list for an electronic barcode scale and sends it out,
 * per department number. On load, InitFace builds the grid columns, fills both combo boxes, loads
 * the grid from the parent form's BarScaleProxy and restores the saved scale type and the
 * code-equals-item-number option. The grid's DataSource is always a List<BarScaleData> sorted by
 * flow, and export, download and item selection all read that list back. Export and download
 * flatten it into a DataTable, turn each row into a text line through the proxy and write the
 * lines to a file. Download then hands that file to a separate download dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.BarScale;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.BarScale;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.Common;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    /// <summary>
    /// 条码秤商品设置
    /// </summary>
    public partial class FrmSet_BarScale_Operation : UserControl
    {
        /// <summary>
        /// Parent settings form; it supplies BarScaleProxy for all data access and the txtFreshNo
        /// text used when lines are written.
        /// </summary>
        private FrmSet_BarScale frmSet_BarScale; 
        /// <summary>
        /// 设置页窗体
        /// </summary>
        public FrmSet_BarScale_Operation(FrmSet_BarScale _form)
        {
            // Controls must exist before anything else runs; the parent is only used later, from
            // the Load handler onward, so assigning it after this call is enough.
            InitializeComponent();
            frmSet_BarScale = _form;
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void frm_load(object sender, EventArgs e)
        {
            // Runs on Load rather than in the constructor, by which time frmSet_BarScale has been
            // assigned.
            InitFace();
        }

        /// <summary>
        /// 选择不同的电子称，需要修改相应的界面
        /// </summary>
        private void ComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // Scale type codes for which the download button is hidden; only export stays
            // available for them.
            string[] vs = new string[] { "2", "3", "5", "6", "D" };
            // The code is the first character of the entry text, for example "3:..." gives "3",
            // which is in the list above, so the download button is hidden.
            string value = this.cbBBarscale.comboBox.Text.Substring(0, 1);
            this.btnDownload.Visible = Array.IndexOf(vs, value) < 0;
            // Code K forces the code-equals-item-number option off and locks it. Unchecking also
            // fires cBxPlu2_CheckedChanged, which switches every grid row's id back to its flow
            // number.
            if (value.Equals("K"))
            {
                this.cBxPlu2.Checked = false;
                this.cBxPlu2.Enabled = false;
            }
            else
            {
                this.cBxPlu2.Enabled = true;
            }
        }

        /// <summary>
        /// 按钮事件
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            // Handler shared by all four buttons; it dispatches on the control's Name, and a
            // sender that is not a Button is ignored.
            Button btn = sender as Button;
            if (null == btn)
            {
                return;
            }
            string btnname = btn.Name;
            switch (btnname)
            {
                case "btnAddItems":
                    {
                        ShowItemView();
                        break;
                    }
                case "btnexport":
                    {
                        // Each action except adding items first stores the current scale type and
                        // option, so the next load restores what was used.
                        SetBarscale();
                        ExportTxt();
                        break;
                    }
                case "btnDownload":
                    {
                        SetBarscale();
                        Download();
                        break;
                    }
                case "btnSaveItem":
                    {                        
                        SetBarscale();
                        SaveItem();
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// 选择部门号，商品清单需要做相应的修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_TextChanged(object sender, EventArgs e)
        {
            // Any change to the department number reloads the grid with that department's items.
            SetdgData();
        }

        /// <summary>
        /// 保存页面设置
        /// </summary>
        private void SetBarscale()
        {
            // Settings are stored under the control names as keys. The checkbox is stored as
            // "True" or "False" from bool.ToString, which is the exact text InitializeData
            // compares against.
            SystemParmProxy.SetValue("cbBBarscale", this.cbBBarscale.comboBox.Text, -1, null);
            SystemParmProxy.SetValue("cBxPlu2", this.cBxPlu2.Checked.ToString(), -1, null);
        }

        /// <summary>
        /// 界面赋值
        /// </summary>
        public void InitFace()
        {
            // Order matters. The department handler is attached before GetData binds that combo's
            // list, columns exist before the grid gets data, and saved settings are applied last,
            // on top of the bound lists.
            InitData();
            SetGridStyle();
            GetData();
            InitializeData();
        }

        #region 初始化设置数据

        /// <summary>
        /// 初始化页面事件
        /// </summary>
        private void InitData()
        {
            // Attached before GetData sets this combo's DataSource, so the grid follows every
            // later department change.
            this.cbBPartNo.comboBox.TextChanged += ComboBox_TextChanged;
        }
        /// <summary>
        /// 初始化配置文件
        /// </summary>
        private void InitializeData()
        {
            // With DropDownList style, the saved text selects the matching entry in the bound
            // scale list. The selection handler is already attached at this point, so it can run
            // here and set the button and checkbox state.
            this.cbBBarscale.comboBox.Text = SystemParmProxy.GetValue("cbBBarscale", "");  //电子秤类型
            // Defaults to checked when nothing is saved. If this changes the checkbox,
            // cBxPlu2_CheckedChanged runs at once and rewrites the id of every loaded row.
            this.cBxPlu2.Checked = SystemParmProxy.GetValue("cBxPlu2", "True") == "True" ? true : false;    //秤内码与货号一致
            // The comma-separator and scale-prefix options come from the proxy, not from the
            // stored system parameters.
            this.cBxTh2.Checked = frmSet_BarScale.BarScaleProxy.CBxTh2;
            this.cBxFreshno2.Checked = frmSet_BarScale.BarScaleProxy.CBxFreshno2;
        }
        #endregion

        #region DataGridView设置
        /// <summary>
        /// 设置表格样式
        /// </summary>
        private void SetGridStyle()
        {
            int rowHeight = 20;
            var view = this.dg;
            // Both column collections are cleared first, so calling InitFace again does not add
            // the columns twice.
            view.Columns.Clear();
            view.CrossColumns.Clear();
            view.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.ALL;
            view.VirtualMode = true;
            view.ScrollBars = ScrollBars.Vertical;
            view.SuppressKeyPress = true;
            view.RowHeadersVisible = false;
            view.AutoGenerateColumns = false;
            view.AllowUserToAddRows = false;
            view.AllowUserToResizeColumns = false;
            view.AllowUserToResizeRows = false;
            view.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view.MultiSelect = false;
            view.HideSelection = false;          
            view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            view.TextQuality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            view.Font = new System.Drawing.Font("微软雅黑", 11);
            view.BackgroundColor = Color.White;

            view.ColumnHeadersVisible = true;
            view.ColumnHeadersHeight = 25;
            view.ColumnHeaderRowCount = 1;
            view.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(view.Font.FontFamily, 10);
            view.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(200, 0, 0, 0);
            view.BorderStyle = BorderStyle.None;
            view.CustomCellBorderVisible = true;
            view.IsDrawCellOutBorder = true;
            view.CellBorderStyle = DataGridViewCellBorderStyle.None;
            view.HeaderHorizontalBorderColor = view.HeaderVerticalBorderColor = Color.Silver;
            view.GridColor = view.CellBorderColor = Color.Silver;
            view.RowsDefaultCellStyle.ForeColor = view.DefaultCellStyle.ForeColor = Color.FromArgb(250, 0, 0, 0);
            view.MinRowHeight = rowHeight;
            view.RowTemplate.Height = rowHeight;
            view.ListViewItemParameters.Space = 0;
            // Supplies computed text for drawn items; see GetCellItemContent.
            view.GetCellItemContentHandler = GetCellItemContent;
            DataGridViewTextBoxColumn dgtt = new DataGridViewTextBoxColumn();
            dgtt.HeaderText = "序号";
            dgtt.Name = "flow";
            dgtt.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dgtt.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtt.MinimumWidth = 40;
            dgtt.ValueType = typeof(string);
            dgtt.DataPropertyName = "flow";
            dgtt.ReadOnly = true;
            view.CrossColumns.Add(dgtt);

            dgtt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgtt.HeaderText = "流水号";
            dgtt.Name = "flow";
            dgtt.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dgtt.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgtt.MinimumWidth = 100;
            dgtt.ValueType = typeof(string);
            dgtt.DataPropertyName = "flow";
            dgtt.ReadOnly = true;
            view.CrossColumns.Add(dgtt);

            dgtt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgtt.HeaderText = "部门号";
            dgtt.Name = "partno";
            dgtt.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgtt.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgtt.Width = 100;
            dgtt.MinimumWidth = 100;
            dgtt.ValueType = typeof(string);
            dgtt.DataPropertyName = "partno";
            dgtt.ReadOnly = true;
            view.CrossColumns.Add(dgtt);

            dgtt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgtt.HeaderText = "商品称内码";
            dgtt.Name = "id";
            dgtt.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgtt.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgtt.Width = 100;
            dgtt.MinimumWidth = 100;
            dgtt.ValueType = typeof(string);
            dgtt.DataPropertyName = "id";
            // The scale code column is the only editable one, so users can type a code by hand for
            // each item.
            dgtt.ReadOnly = false;
            view.CrossColumns.Add(dgtt);

            dgtt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgtt.HeaderText = "货号";
            dgtt.Name = "item_no";
            dgtt.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgtt.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgtt.Width = 100;
            dgtt.MinimumWidth = 100;
            dgtt.ValueType = typeof(string);
            dgtt.DataPropertyName = "item_no";
            dgtt.ReadOnly = true;
            view.CrossColumns.Add(dgtt);

            dgtt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgtt.HeaderText = "品名";
            dgtt.Name = "ItemName";
            dgtt.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgtt.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgtt.Width = 150;
            dgtt.MinimumWidth = 150;
            dgtt.ValueType = typeof(string);
            dgtt.DataPropertyName = "ItemName";
            dgtt.DefaultCellStyle.Format = "N1";
            dgtt.ReadOnly = true;
            view.CrossColumns.Add(dgtt);

            dgtt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgtt.HeaderText = "零售价";
            dgtt.Name = "SalePrice";
            dgtt.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgtt.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgtt.Width = 150;
            dgtt.MinimumWidth = 150;
            dgtt.ValueType = typeof(string);
            dgtt.DataPropertyName = "SalePrice";
            dgtt.DefaultCellStyle.Format = "N1";
            dgtt.ReadOnly = true;
            view.CrossColumns.Add(dgtt);

            // Called after every CrossColumns entry has been added.
            view.CreateStyleColumns();
        }


        /// <summary>
        /// 绘制
        /// </summary>        
        /// <param name="_item"></param>
        /// <param name="_referBounds"></param>
        /// <returns></returns>
        private object GetCellItemContent(System.Drawing.Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, Object _rowData, object _cellData, object _defaultValue, int _defaultRowCount, Rectangle _referBounds)
        {

            // Only an item named RecNo gets content, a 1-based row number (row index 0 shows "1");
            // any other item gets an empty string.
            string content = "";
            string itemName = _item.Name;
            switch (itemName)
            {                
                case "RecNo":
                    content = (_cell.RowIndex + 1).ToString();
                    break;
            }
            return content;
        }
        #endregion

        #region 获取数据

        /// <summary>
        /// 从缓存获取功能数据
        /// </summary>
        private void GetData()
        {
            // The scale combo is bound here, and its selection handler is attached only after the
            // DataSource is set, so binding the list does not run the handler.
            this.cbBBarscale.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBBarscale.comboBox.DataSource = GetBarscaleName();
            this.cbBBarscale.comboBox.SelectedValueChanged += ComboBox_SelectedValueChanged;

            this.cbBPartNo.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            // The department list is "01" to "28"; through the TextChanged handler hooked in
            // InitData, binding it can already reload the grid.
            this.cbBPartNo.comboBox.DataSource = GetPartNos();
            SetdgData();
        }

        private void SetdgData()
        {            
            // Rows for the department shown in the combo, sorted by ascending flow and copied to a
            // new List. Other methods cast dg.DataSource back to List<BarScaleData>, so it must
            // stay a list of that type.
            this.dg.DataSource = frmSet_BarScale.BarScaleProxy.GetData(this.cbBPartNo.comboBox.Text).OrderBy(f => f.flow).ToList();
        }


        #endregion

        #region 导出
        /// <summary>
        /// 导出表格数据到文本
        /// </summary>
        private void ExportTxt()
        {
            // FileMode.Create overwrites any earlier export at this fixed path.
            FileStream fs = new FileStream("c://Output.txt", FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding("gb2312"));
            string line = string.Empty;
            // Rows are flattened into a DataTable because the proxy's line writer takes a DataRow.
            DataTable dtXml = ToDataTable(dg.DataSource as List<BarScaleData>);                     
            // The header line depends on the scale type text and is written only when the proxy
            // returns one.
            line = frmSet_BarScale.BarScaleProxy.writeTitle(this.cbBBarscale.comboBox.Text);
            if (!string.IsNullOrEmpty(line))
            {
                sw.WriteLine(line);
                line = "";
            }
            foreach (DataRow row in dtXml.Rows)
            {
                // false selects the export form of the line, while Download passes true. The fresh
                // number from the parent form and the three options shape each line, and empty
                // results are skipped.
                line = frmSet_BarScale.BarScaleProxy.writeToLocal(row, false, this.frmSet_BarScale.txtFreshNo.Text, this.cbBBarscale.comboBox.Text,this.cBxPlu2.Checked,this.cBxTh2.Checked,this.cBxFreshno2.Checked);
                if (!string.IsNullOrEmpty(line))
                {
                    sw.WriteLine(line);
                }
            }
            sw.Close();
            fs.Close();
            SysUIAssistor.ShowPromptWithOffset("已导出至 c://Output.txt");
        }
        #endregion

        #region 下传
        /// <summary>
        /// 下传
        /// </summary>
        private void Download()
        {
          
            // A selected row is only required to continue. The file below is built from every row
            // in the grid's list.
            if (this.dg.SelectedRows.Count==0)
            {
                SysUIAssistor.ShowPrompt("下载", "未选择下传商品！");         
                return;
            }
            if (string.IsNullOrEmpty(this.cbBBarscale.comboBox.Text)|| string.IsNullOrEmpty(this.cbBBarscale.comboBox.Text.Trim()))
            {
                SysUIAssistor.ShowPrompt("下载", "没有设置电子称！");
                return;
            }
            // Only the first character of the trimmed entry is used as the scale type code, for
            // example "9:..." gives "9".
            string strWeighType = this.cbBBarscale.comboBox.Text.Trim().Substring(0, 1);
            //太航
            if (strWeighType == "7" && this.dg.Rows.Count < 2)
            {
                SysUIAssistor.ShowPrompt("下载", "太航电子称每次下传至少需要选择2个商品！");                      
                return;
            }
            // Default file name. Later checks replace it for particular codes, and the last
            // matching check wins.
            string fileName = "plu.txt";
            if (strWeighType == "9" || strWeighType == "F" || strWeighType == "E" || strWeighType == "O")
            {
                fileName = "dhbz.txt";
            }
            if (strWeighType == "P")
            {
                fileName = "dbplu.txt";
            }
            if (strWeighType == "P")
            {
                fileName = "dbplu.txt";
            }
            if (strWeighType == "K")
            {
                fileName = "dibalscopitems.txt";
            }
            if (strWeighType == "M")
            {
                // Code M writes into a BC folder under the application base and creates the folder
                // if needed. The name is still the default, so the file is BC\plu.txt.
                string scaletxtdir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "BC\\";
                if (!Directory.Exists(scaletxtdir))
                {
                    Directory.CreateDirectory(scaletxtdir);
                }
                fileName = "BC\\" + fileName;
            }
            if (strWeighType == "N")
            {
                fileName = "PLUIN.txt";
            }


            // The file sits in the application base folder and replaces any file already there.
            FileStream fs = new FileStream(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + fileName, FileMode.Create, FileAccess.Write);
            // Code K files are written as UTF-16 (Encoding.Unicode); every other code uses GB2312.
            StreamWriter sw = new StreamWriter(fs, strWeighType == "K" ? Encoding.Unicode : Encoding.GetEncoding("gb2312"));

            string line = "";
            var listt = dg.DataSource as List<BarScaleData>;  
            DataTable dtXml = ToDataTable(listt);
            foreach (DataRow row in dtXml.Rows)
            {
                // true selects the download form of each line; otherwise the same inputs are used
                // as in ExportTxt.
                line = frmSet_BarScale.BarScaleProxy.writeToLocal(row, true, this.frmSet_BarScale.txtFreshNo.Text, this.cbBBarscale.comboBox.Text, this.cBxPlu2.Checked, this.cBxTh2.Checked, this.cBxFreshno2.Checked);
                if (!string.IsNullOrEmpty(line))
                {
                    sw.WriteLine(line);
                }
            }
            sw.Close();
            fs.Close();
            // Both streams are closed before this call, so the download dialog gets a complete
            // file. It receives the grid's list, the type code and the relative file name.
            SysUIAssistor.ShowMaskFlatDialog(new FrmSet_BarScaleDownload(this.dg.DataSource as List<BarScaleData>, strWeighType,fileName,"0","0"));
            
        }
        #endregion

        #region 设置

        /// <summary>
        /// 空格控制是否是秤内码等于货号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cBxPlu2_CheckedChanged(object sender, EventArgs e)
        {
            // Rewrites the scale code of every loaded row in place. With the box checked, a row
            // with item_no " 1001 " and flow 3 gets id "1001"; unchecked, it gets "3".
            if (this.cBxPlu2.Checked)
            {
                this.dg.GetDataList<BarScaleData>().ForEach(F => F.id = F.item_no.Trim());
            }
            else
            {
                this.dg.GetDataList<BarScaleData>().ForEach(F => F.id = F.flow.ToString().Trim());
            }
            // Redraws the grid so the rewritten ids appear.
            dg.Refresh();
        }
        #endregion

        #region 保存

        /// <summary>
        /// 保存商品
        /// </summary>
        private void SaveItem()
        {
            // Saves the grid's current list, including any hand-edited codes, under the department
            // shown in the combo.
            if (frmSet_BarScale.BarScaleProxy.InsertData(this.dg.GetDataList<BarScaleData>(), this.cbBPartNo.comboBox.Text))
            {
                SysUIAssistor.ShowPromptWithOffset("保存成功"); 
            }
            else
            {
                SysUIAssistor.ShowPromptWithOffset("保存失败，请刷新重试");
            }
        }
        #endregion

        #region 数据

        /// <summary>
        /// 获取电子秤类型
        /// </summary>
        /// <returns></returns>
        private List<string> GetBarscaleName()
        {
            // Each entry starts with a one-character code before the colon.
            // ComboBox_SelectedValueChanged and Download read only that character, so a new entry
            // needs a unique leading code.
            return new List<string>()
            {
                "1:顶尖LS2X系列",
                "2:寺岗SM - 80 / SM - 81",
                "3:石田 BC-3000",
                "4:托利多系列",
                "I:托利多(新)(支持 RL00 & BCOM)",
                "5:寺岗 - 2",
                "6:寺岗 - execl文件接口",
                "8:寺冈SM - 80XP系列(TOP2000)",
                "7:太航",
                "9:大华TM系列",
                "F:大华TM15A",
                "A:石田 Astra XT",
                "K:迪宝清风系列",
                "M:碧彩 SCII型号",
                "N: 碧彩BIZERBR BC(新)",
                "R: 太航FBa"
            };
        }

        /// <summary>
        /// 获取部门Of电子秤
        /// </summary>
        /// <returns></returns>
        private List<string> GetPartNos()
        {
            List<string> list=new List<string>();
            // Builds department numbers zero-padded to two digits; for example, i = 5 gives "05",
            // and the list runs from "01" to "28".
            for (int i = 1; i <= 28; i++)
            {
                list.Add(i.ToString("00"));
            }
            return list;
        }
        #endregion
       #region 格式转换

            /// <summary>
            /// 转换为电子称类型
            /// </summary>
            /// <param name="itemData"></param>
            /// <returns></returns>
            private List<BarScaleData> ToBarScaleData(List<ItemData> itemData)
            {
                // Turns items chosen in the selection dialog into scale rows stamped with the
                // logged-in tenant, branch and the current department.
                List<BarScaleData> barScaleDatas = new List<BarScaleData>();
                // Counts every item, including those whose code comes from elsewhere. With the box
                // unchecked and three items where only the second has BarSacleid "77", the ids are
                // "1", "77" and "3".
                int index = 1; 
                foreach (ItemData item in itemData)
                {
                    BarScaleData data = new BarScaleData()
                    {
                        bartype ="",
                        tenantid = (long)SysEnvironment.LoginData.OperatorData.TenantId,
                        branchid = (long)SysEnvironment.LoginData.OperatorData.BranchId,
                        branch_no = SysEnvironment.LoginData.OperatorData.BranchCode,
                        partno = this.cbBPartNo.comboBox.Text,
                        weighing = "Y",
                        id = this.cBxPlu2.Checked ? item.ItemCode : (string.IsNullOrEmpty(item.BarSacleid) ? index.ToString() : item.BarSacleid),
                        item_no = item.ItemCode,
                        usedate = "",
                        tare = 0m,
                        packweight = 0m,
                    };
                    barScaleDatas.Add(data);
                    index++;
                }
                return barScaleDatas;
            }
        #endregion

        #region 菜品


            /// <summary>
            /// 选择菜品
            /// </summary>
            private void ShowItemView()
            {
                FrmSet_SelectItems frm = new FrmSet_SelectItems();

                // The dialog gets the trimmed item numbers already in the grid plus a copy of the
                // current rows.
                frm.Item_no = (this.dg.DataSource as List<BarScaleData>).Select(f => f.item_no.Trim()).ToList();
                frm.barScaleData = (this.dg.DataSource as List<BarScaleData>).ToList();
                // InsertData runs only when the dialog returns OK, because && stops at a false
                // first operand. The grid reloads only when the insert also succeeds.
                if (SysUIAssistor.ShowMaskFlatDialog(frm) == DialogResult.OK&& frmSet_BarScale.BarScaleProxy.InsertData(ToBarScaleData(frm.ItemDatas), this.cbBPartNo.comboBox.Text))
                {
                    // Reloaded from the proxy rather than appended, so the new rows arrive with
                    // their stored flow values and the same sort as SetdgData.
                    var list= frmSet_BarScale.BarScaleProxy.GetData(this.cbBPartNo.comboBox.Text).OrderBy(f => f.flow).ToList();
                    this.dg.DataSource =list;
                }
            }
        /// <summary>
        /// list转换成datatable，以便于后面取值
        /// </summary>
        /// <param name="barScaleDatas">要转换成datatable的List&lt;T&gt;</param>
        /// <returns>已经转换完成的datatable</returns>
        private DataTable ToDataTable(List<BarScaleData> barScaleDatas)
        {
            // Builds 27 columns whose names are those the proxy's line writer reads; the columns
            // have no explicit type, so they default to string.
            DataTable dt = new DataTable("table");
            dt.Columns.Add(new DataColumn("flow"));
            dt.Columns.Add(new DataColumn("id"));
            dt.Columns.Add(new DataColumn("weighing"));
            dt.Columns.Add(new DataColumn("partno"));
            dt.Columns.Add(new DataColumn("item_no"));            
            dt.Columns.Add(new DataColumn("usedate"));
            dt.Columns.Add(new DataColumn("bartype"));
            dt.Columns.Add(new DataColumn("unit"));
            dt.Columns.Add(new DataColumn("tare"));
            dt.Columns.Add(new DataColumn("packtype"));
            dt.Columns.Add(new DataColumn("packweight"));
            dt.Columns.Add(new DataColumn("packerror"));
            dt.Columns.Add(new DataColumn("account"));
            dt.Columns.Add(new DataColumn("other1"));
            dt.Columns.Add(new DataColumn("other2"));
            dt.Columns.Add(new DataColumn("other3"));
            dt.Columns.Add(new DataColumn("other4"));
            dt.Columns.Add(new DataColumn("other5"));
            dt.Columns.Add(new DataColumn("other6"));
            dt.Columns.Add(new DataColumn("other7"));
            dt.Columns.Add(new DataColumn("other8"));
            dt.Columns.Add(new DataColumn("item_name"));
            dt.Columns.Add(new DataColumn("sale_price"));
            dt.Columns.Add(new DataColumn("item_subno"));
            dt.Columns.Add(new DataColumn("branch_no"));
            dt.Columns.Add(new DataColumn("Discounted"));
            dt.Columns.Add(new DataColumn("IsDiscount"));
            foreach (BarScaleData data in barScaleDatas)
            {
                // Values are positional and must stay in column order. item_subno is always empty,
                // Discounted is always "Y", and ItemName and SalePrice fill item_name and
                // sale_price.
                dt.Rows.Add(data.flow, data.id, data.weighing,data.partno, data.item_no, data.usedate,
                    data.bartype, data.unit, data.tare, data.packtype, data.packweight, data.packerror, data.account,
                    data.other1, data.other2, data.other3, data.other4, data.other5, data.other6, data.other7, data.other8,
                    data.ItemName, data.SalePrice,"",data.branch_no,"Y",data.IsDiscount);
            }


            return dt;
        }

        #endregion
    }
}
