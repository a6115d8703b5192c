/*
 * Configures a stock-count device (model, port, baud rate, serial number and three "do not
 * download" flags) and sends a chosen list of items to it. The constructor binds the grid to the
 * empty weighterSet1 table. Items enter the grid from the full item query (buttonEx1) or the
 * picker dialog (buttonEx2 through frmItemSelect_SelectItemsCallback), and buttonEx3 removes the
 * current row. Save writes the settings through SetLocalSysParam, and FrmPDJset_Load reads the
 * same keys back. The download (buttonEx5) uses the saved settings, not the on-screen values,
 * checks the device model with Test, then wirte_data_from_longfly writes the grid rows to a dbf
 * file and hands that file to Win32Uility.ExFPut.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.IO;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Device.pdj;
using EVMETOR.FOOD.Device.Comm;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.Client.FormBase;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmPDJset : FrmSetting
    {
        #region 初始化

        /// <summary>
        /// InitializeComponent must run first so the controls exist before initDg binds the grid.
        /// Index 0 is "NONE" in both combo boxes; FrmPDJset_Load later replaces these with the
        /// saved values.
        /// </summary>
        public FrmPDJset()
        {
            InitializeComponent();
            this.InitData();
            initDg();
            comboBox1.SelectedIndex = 0;
            comboBox2.SelectedIndex = 0;
        }
        /// <summary>
        /// 初始化明细数据表
        /// </summary>
        void initDg()
        {
            // The column list must be assigned before SetDataGridViewColumns builds the columns.
            // These names also appear in weighterSet1, the picker callback and the download loop,
            // so renaming one means renaming all of them.
            dgv1.ListColumn = GetBalanceItemColums();
            dgv1.SetDataGridViewColumns();
            dgv1.DtSource = weighterSet1;
            dgv1.DataBind();
        }
        /// <summary>
        /// 盘点机商品列
        /// </summary>
        /// <returns></returns>
        public List<object> GetBalanceItemColums()
        {
            // The first two columns and the two price columns use the long DataColumnParm form;
            // the rest pass only field, caption and width.
            return new List<object>()
            {
                new DataColumnParm("item_clsno", "类别编码",60, AlignmentMethod.Left, false, GlobalFormatType.None, PriceGrantType.None, true, false), 
                new DataColumnParm("item_no", "货号",150, AlignmentMethod.Left, false, GlobalFormatType.None, PriceGrantType.None, true, false), 
                new DataColumnParm("item_subno", "自定义码",150), 
                new DataColumnParm("item_name", "品名",150), 
                new DataColumnParm("item_size", "规格",60),  
                new DataColumnParm("unit_no", "单位",90),                     
                new DataColumnParm("sale_price", "零售价",80, AlignmentMethod.Left, false, GlobalFormatType.None, PriceGrantType.None, true, false), 
                new DataColumnParm("price", "进价",80, AlignmentMethod.Left, false, GlobalFormatType.None, PriceGrantType.None, true, false), 
                new DataColumnParm("qty", "数量",150), 
            };
        }

        #endregion

        #region 事件

        /// <summary>
        /// 查询全部
        /// </summary>
        private void buttonEx1_Click(object sender, EventArgs e)
        {
            // The query has an empty select string and no where clause, and it carries the
            // operator's data-grant fields from GOper, so the result depends on those grants.
            t_bd_item_info_select mItemVo = new t_bd_item_info_select();
            mItemVo.StrSelect = string.Empty; //查询字段
            mItemVo.IsSelectWhere = false; //是否有查询条件
            mItemVo.StrWhere = ""; //查询条件
            mItemVo.DataGrantType = GOper.DataGrantType;
            mItemVo.ItemBrandDataGrant = GOper.ItemBrandDataGrant;
            mItemVo.ItemClsDataGrant = GOper.ItemClsDataGrant;
            mItemVo.IsSelectSingle = false; //是否是关联查询 
            BDItemInfoBll mItemBll = new BDItemInfoBll();
            dgv1.DtSource = null;
            DataTable dtItem = mItemBll.GetItemInfoByBas(GVar.StockNo, mItemVo);
            // The query result replaces weighterSet1 as the grid source, so later adds, removals
            // and downloads work on this table. The download reads item_clsno, item_no,
            // item_subno, item_name, item_size, unit_no, price, sale_price and qty by name, so
            // this table must contain those columns.
            dgv1.DtSource = dtItem;
            dgv1.DataBind();
        }

        /// <summary>
        /// 商品
        /// </summary>
        private void buttonEx2_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog after ShowDialog returns.
            using (FrmItemSelect frm = new FrmItemSelect(SheetTransNo.None, null, FilterMode.Cls, string.Empty, false))
            {
                // The handler is subscribed before ShowDialog so that selections made in the
                // dialog reach frmItemSelect_SelectItemsCallback.
                frm.SelectItemsCallback += new FrmItemSelect.SelectItemsCallbackHandler(frmItemSelect_SelectItemsCallback);
                frm.ShowDialog();
            }
        }

        private void frmItemSelect_SelectItemsCallback(object sender, SelectItemEventArgs e)
        {
            // An empty selection leaves the grid unchanged.
            if (e.DataGridViewRows.Count <= 0)
            {
                return;
            }
            // A trailing row with an empty item_no is dropped before new rows are added. The grid
            // row count is used as an index into DtSource, which assumes that grid rows and table
            // rows line up one to one.
            if (dgv1.Rows.Count > 0 && dgv1.DtSource.Rows[dgv1.Rows.Count - 1]["item_no"].ToString() == "")
            {
                dgv1.DtSource.Rows.RemoveAt(dgv1.Rows.Count - 1);
                dgv1.DtSource.AcceptChanges();
            }
            this.dgv1.DataBind();
            for (int i = 0; i < e.DataGridViewRows.Count; i++)
            {
                // Single quotes are doubled so the value is a valid literal in the Select filter;
                // for example, A'1 becomes A''1. An item_no that is already in the table is
                // skipped, so picking the same item twice adds only one row.
                string mUq_item = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value).Replace("'", "''");
                if (dgv1.DtSource.Select(string.Format(" item_no = '{0}'", mUq_item)).Length <= 0)
                {
                    DataRow _dr = dgv1.DtSource.NewRow();
                    _dr = dgv1.DtSource.NewRow();
                    _dr["item_clsno"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_clsno"].Value);
                    _dr["item_no"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                    _dr["item_subno"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_subno"].Value);
                    _dr["item_name"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_name"].Value);
                    _dr["item_size"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_size"].Value);
                    _dr["unit_no"] = SIString.TryStr(e.DataGridViewRows[i].Cells["unit_no"].Value);
                    _dr["sale_price"] = SIString.TryDec(e.DataGridViewRows[i].Cells["sale_price"].Value);
                    _dr["price"] = SIString.TryDec(e.DataGridViewRows[i].Cells["price"].Value);
                    // The dialog's stock_qty column fills the grid's qty column.
                    _dr["qty"] = SIString.TryDec(e.DataGridViewRows[i].Cells["stock_qty"].Value);
                    dgv1.DtSource.Rows.Add(_dr);
                }
            }
            // AcceptChanges commits the added rows before the grid is rebound.
            dgv1.DtSource.AcceptChanges();
            dgv1.DataBind();
        }

        /// <summary>
        /// Both the hidden btnSave and buttonEx6 call this handler. The device and port are stored
        /// under the "app_env" section, and the three flags are stored under an empty section as
        /// "1" or "0". FrmPDJset_Load reads the same keys back.
        /// </summary>
        private void btnSave_Click_1(object sender, EventArgs e)
        {
            SetLocalSysParam("app_env", "pdj_name", comboBox1.Text);
            SetLocalSysParam("app_env", "pdj_port", comboBox2.Text);
            int temp;
            if (!int.TryParse(tbxBaudrate.Text, out temp))
            {
                // A baud text that is not an integer, for example "abc", is saved as 57600.
                temp = 57600;
            }
            SetLocalSysParam("app_env", "pdj_baud", temp.ToString());
            int pdj_sn = 0;
            // If parsing fails, TryParse sets pdj_sn to 0, so an entry such as "x" is saved as
            // "0".
            int.TryParse(textBox1.Text, out pdj_sn);
            SetLocalSysParam("app_env", "pdj_sn", pdj_sn.ToString());
            SetLocalSysParam("", "pdj_sale_price", checkBox2.Checked ? "1" : "0");
            SetLocalSysParam("", "pdj_price", checkBox1.Checked ? "1" : "0");
            SetLocalSysParam("", "pdj_stock_qty", checkBox3.Checked ? "1" : "0");
            MsgBox.Show("保存成功");
        }

        /// <summary>
        /// Removes the row at the grid's current index from the bound table; nothing happens when
        /// no row is current.
        /// </summary>
        private void buttonEx3_Click(object sender, EventArgs e)
        {
            DataTable _dt = dgv1.DataSource as DataTable;
            if (dgv1.CurrentRow != null)
            {
                _dt.Rows.Remove(_dt.Rows[dgv1.CurrentRow.Index]);
            }
        }

        private void buttonEx4_Click(object sender, EventArgs e)
        {

        }

        private void buttonEx5_Click(object sender, EventArgs e)
        {
            // The device type and port are read from the saved settings.
            String strpdjtype = GetLocalSysParam("app_env", "pdj_name", "NONE");
            // If either setting is "NONE", the method returns before any device call.
            String strPort = GetLocalSysParam("app_env", "pdj_port", "NONE");
            if (strPort == "NONE" || strpdjtype == "NONE")
            {
                MsgBox.Show("请设置好盘点机类型和通讯端口后再下传！");
                return;
            }
            String mpdjtype;
            // Only "SX3300" leads to a download; any other saved name falls to default and returns
            // without a message.
            switch (strpdjtype)
            {
                case "SX3300":
                    {
                        // The model text returned by Test is accepted if it is either "33SX" or
                        // "SX3300".
                        mpdjtype = this.Test();
                        if (mpdjtype != "33SX" && mpdjtype != "SX3300")
                        {
                            MsgBox.Show("非SX3300盘点机，请联系购买厂商！");
                            return;
                        }
                        wirte_data_from_longfly();
                        break;
                    }
                default:
                    break;
            }
        }

        #endregion

        #region 事件方法

        /// <summary>
        /// Passes two empty StringBuilders and 0 to Win32Uility.Usb_HTMessage and returns the text
        /// left in the second one, which buttonEx5_Click compares against the model names.
        /// </summary>
        private string Test()
        {
            StringBuilder mID = new StringBuilder();
            StringBuilder strPR = new StringBuilder();
            Win32Uility.Usb_HTMessage(mID, strPR, 0);
            return strPR.ToString();
        }

        #region pdj数据源
        /// <summary>
        /// Backing field for weighterSet, which is created on first access. Its columns, in the
        /// order item_no, item_subno, item_clsno, item_name, item_size, item_unit, sale_price,
        /// in_price, ref_nqty, set the order of each row's ItemArray passed to
        /// DBFUility.WriteRowData, so reordering them changes what is written.
        /// </summary>
        private System.Data.DataTable mWeighterSet;

        /// <summary>
        ///  盘点机数据源
        /// </summary>
        private System.Data.DataTable weighterSet
        {
            get
            {
                if (mWeighterSet == null)
                {
                    mWeighterSet = new DataTable();
                    mWeighterSet.Columns.Add("item_no", typeof(string));
                    mWeighterSet.Columns.Add("item_subno", typeof(string));
                    mWeighterSet.Columns.Add("item_clsno", typeof(string));
                    mWeighterSet.Columns.Add("item_name", typeof(string));
                    mWeighterSet.Columns.Add("item_size", typeof(string));
                    mWeighterSet.Columns.Add("item_unit", typeof(string));
                    mWeighterSet.Columns.Add("sale_price", typeof(string));
                    mWeighterSet.Columns.Add("in_price", typeof(decimal));
                    mWeighterSet.Columns.Add("ref_nqty", typeof(string));
                }
                return mWeighterSet;
            }
        }
        /// <summary>
        /// Backing field for weighterSet1, the initial empty grid source, created on first access.
        /// Its column names match GetBalanceItemColums.
        /// </summary>
        private System.Data.DataTable mWeighterSet1;
        /// <summary>
        ///  盘点机商品明细数据源
        /// </summary>
        private System.Data.DataTable weighterSet1
        {
            get
            {
                if (mWeighterSet1 == null)
                {
                    mWeighterSet1 = new DataTable();
                    mWeighterSet1.Columns.Add("item_no", typeof(string));
                    mWeighterSet1.Columns.Add("item_subno", typeof(string));
                    mWeighterSet1.Columns.Add("item_clsno", typeof(string));
                    mWeighterSet1.Columns.Add("item_name", typeof(string));
                    mWeighterSet1.Columns.Add("item_size", typeof(string));
                    mWeighterSet1.Columns.Add("unit_no", typeof(string));
                    mWeighterSet1.Columns.Add("sale_price", typeof(string));
                    mWeighterSet1.Columns.Add("price", typeof(decimal));
                    mWeighterSet1.Columns.Add("qty", typeof(string));
                }
                return mWeighterSet1;
            }
        }
        #endregion

        #region pdj下传
        /// <summary>
        /// The port, baud and serial number come from the saved settings. long.Parse and int.Parse
        /// throw on a non-numeric stored value, while btnSave_Click_1 stores only integers for
        /// both.
        /// </summary>
        private void wirte_data_from_longfly()
        {
            String sissli_port;
            long sissll_baud;
            int pdj_sn;
            this.GetLocalSysParam("app_env", "pdj_port", "NONE");
            sissli_port = this.GetLocalSysParam("app_env", "pdj_port", "NONE");
            sissll_baud = long.Parse(this.GetLocalSysParam("app_env", "pdj_baud", "57600").Trim());
            pdj_sn = int.Parse(this.GetLocalSysParam("app_env", "pdj_sn", "0").Trim());
            // Clearing the table first means a second download does not resend the rows of the
            // first one.
            this.weighterSet.Rows.Clear();

            foreach (DataRow _itemRow in this.dgv1.DtSource.Rows)
            {
                // Rows whose item_no is blank after trimming are not sent.
                String barCode = SIString.TryStr(_itemRow["item_no"]).Trim();
                if (barCode.Length == 0)
                {
                    continue;
                }
                String itemsubno = SIString.TryStr(_itemRow["item_subno"]).Trim();
                DataRow _dr = this.weighterSet.NewRow();
                _dr["item_clsno"] = SIString.TryStr(_itemRow["item_clsno"]);
                _dr["item_no"] = barCode;
                _dr["item_subno"] = itemsubno;
                _dr["item_name"] = SIString.TryStr(_itemRow["item_name"]);
                _dr["item_size"] = SIString.TryStr(_itemRow["item_size"]);
                _dr["item_unit"] = SIString.TryStr(_itemRow["unit_no"]);
                // checkBox1 sends in_price as 0 and checkBox2 sends sale_price as 0; otherwise the
                // grid values are parsed with TryDec.
                if (checkBox1.Checked)
                {
                    _dr["in_price"] = 0m;
                }
                else
                {
                    _dr["in_price"] = SIString.TryDec(_itemRow["price"]);
                }
                if (checkBox2.Checked)
                {
                    _dr["sale_price"] = 0m;
                }
                else
                {
                    _dr["sale_price"] = SIString.TryDec(_itemRow["sale_price"]);
                }
                // checkBox3 means "do not download quantity", so ref_nqty is sent as 0.
                if (checkBox3.Checked)
                {
                    _dr["ref_nqty"] = 0m;
                }
                else
                {
                    _dr["ref_nqty"] = SIString.TryDec(_itemRow["qty"]);
                }
                weighterSet.Rows.Add(_dr);
            }
            // The file sits in the application base folder: rkd.dbf when radioButton1 is checked,
            // otherwise ckd.dbf.
            string mPath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            if (radioButton1.Checked)
            {
                mPath += "rkd.dbf";
            }
            else
            {
                mPath += "ckd.dbf";
            }
            // Rows are written in item_no order through the sorted DefaultView; because item_no is
            // a string column, "200", "100", "1000" are written as "100", "1000", "200".
            weighterSet.DefaultView.Sort = "item_no";
            if (!File.Exists(mPath))
            {
                // File.Create is closed at once so the file handle is released before WriteRowData
                // opens the path.
                File.Create(mPath).Close();
            }
            foreach (DataRowView dr in weighterSet.DefaultView)
            {
                DBFUility.WriteRowData(mPath, dr.Row.ItemArray);
            }
            // The send is labelled "入库盘点" (in-stock count) or "出库盘点" (out-stock count) to match
            // the selected option.
            this.wirte_data_from_longfly(radioButton1.Checked ? "入库盘点" : "出库盘点", sissli_port, sissll_baud, pdj_sn, mPath);
        }

        /// <summary>
        /// Puts the source path in m1 and a target file name, chosen by name, in m2, then calls
        /// Win32Uility.ExFPut with the port index, baud and serial. A result of 0 returns the
        /// source path with no message. Any other result shows a MessageBox and returns the code as
        /// a string. The caller ignores the return value.
        /// </summary>
        private string wirte_data_from_longfly(String name, String sissli_port, long sissll_baud,
                   int sissgi_pdj_sn, String initFile)
        {
            StringBuilder m1 = new StringBuilder();
            StringBuilder m2 = new StringBuilder();
            string strformName = "";
            int li_port = 0;
            // The port index is the trailing digits of the port name minus one, for example "COM3"
            // gives 3 - 1 = 2. "NONE" has no trailing digits, so the index stays 0.
            if (int.TryParse(sissli_port.Substring(sissli_port.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9').Length), out li_port))
            {
                li_port--;
            }
            // A name that matches no case leaves m2 empty. This form passes only "入库盘点" or "出库盘点".
            switch (name)
            {
                case "库存盘点":
                    {
                        m2.Append("pdd.dbf");
                        break;
                    }
                case "入库盘点":
                    {
                        m2.Append("rkd.dbf");
                        break;
                    }
                case "出库盘点":
                    {
                        m2.Append("chkd.dbf");
                        break;
                    }
            }
            m1.Append(initFile);
            int m3 = Win32Uility.ExFPut(m1, m2, li_port, sissll_baud, sissgi_pdj_sn);
            // Codes -1 to -6 each map to a fixed message. Any other non-zero code is shown with
            // its number, for example "错误代码：-9".
            switch (m3)
            {
                case 0:
                    {
                        // On success the message text is set, but the method returns before the
                        // MessageBox, so nothing is shown.
                        strformName = "下传成功！";
                        return m1.ToString();
                    }
                case -1:
                    {
                        strformName = "通讯超时！";
                        break;
                    }
                case -2:
                    {
                        strformName = "链路错误!";
                        break;
                    }
                case -3:
                    {
                        strformName = "数据包过长!";
                        break;
                    }
                case -4:
                    {
                        strformName = "通讯口未打开!";
                        break;
                    }
                case -5:
                    {
                        strformName = "非法波特率！";
                        break;
                    }
                case -6:
                    {
                        strformName = "通讯被取消";
                        break;
                    }
                default:
                    {
                        strformName = "错误代码：" + m3.ToString() + "\n\n下传失败！";
                        break;
                    }
            }
            MessageBox.Show(strformName);
            return m3.ToString();
        }

        /// <summary>
        /// Fills the controls from the same keys that btnSave_Click_1 writes. A checkbox is checked
        /// only when its stored value is exactly "1", and a missing key gives "0".
        /// </summary>
        private void FrmPDJset_Load(object sender, EventArgs e)
        {
            comboBox1.SelectedItem = GetLocalSysParam("app_env", "pdj_name", "NONE");
            comboBox2.SelectedItem = GetLocalSysParam("app_env", "pdj_port", "NONE");
            tbxBaudrate.Text = GetLocalSysParam("app_env", "pdj_baud", "57600").Trim();
            textBox1.Text = GetLocalSysParam("app_env", "pdj_sn", "0").Trim();
            checkBox2.Checked = GetLocalSysParam("", "pdj_sale_price", "0") == "1";
            checkBox1.Checked = GetLocalSysParam("", "pdj_price", "0") == "1";
            checkBox3.Checked = GetLocalSysParam("", "pdj_stock_qty", "0") == "1";
        }
        #endregion
        #endregion
    }
}
