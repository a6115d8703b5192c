/*
 * Loads, saves and tests the settings for a serial scale, a label printer and a pdj device, moving
 * values between the form's controls and stored parameters. Scale settings round-trip through
 * GetParmValue and SaveValueForPos. Tare and test actions copy the serial settings on the form
 * into static BalanceFatory properties before calling GetEnums and then SetWieght or GetData, so
 * those properties must be set first. SaveParm checks an edit permission and then chains every
 * section's save method with &&. The pdj section builds an empty item grid whose columns follow
 * the selected download type, fills it from the item catalogue or an item picker, and hands it to
 * a device-specific writer.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client.Modules;
using EVMETOR.FOOD.Device.Balance;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmMivotorSettingForDevice : FormBase.FrmSetting
    {
        /// <summary>
        /// Column layout for the scale item grid: each entry gives a field name, a header and a
        /// width, and the longer forms also fix alignment, format type, price grant and two flags.
        /// The last two entries have an empty header and zero width.
        /// </summary>
        public List<object> GetBalanceItemColums()
        {
            return new List<object>
            {
                new DataColumnParm("flow", "流水号", 60, AlignmentMethod.MiddleCenter, false, GlobalFormatType.Int, PriceGrantType.NoGrant, true, true),
                new DataColumnParm("partno", "部门号", 60),
                new DataColumnParm("id", "商品称内码", 90, AlignmentMethod.MiddleCenter, false, GlobalFormatType.String, PriceGrantType.NoGrant, true, false),
                new DataColumnParm("item_no", "货号", 150, AlignmentMethod.MiddleCenter, false, GlobalFormatType.String, PriceGrantType.NoGrant, true, true),
                new DataColumnParm("item_name", "品名", 150),
                new DataColumnParm("item_subno", "自定义码", 150),
                new DataColumnParm("item_subname", "商品简称", 150),
                new DataColumnParm("price", "进价", 80, AlignmentMethod.MiddleCenter, false, GlobalFormatType.String, PriceGrantType.NoGrant, true, true),
                new DataColumnParm("sale_price", "零售价", 80, AlignmentMethod.MiddleCenter, false, GlobalFormatType.String, PriceGrantType.NoGrant, true, true),
                new DataColumnParm("usedate", "保质期", 100, AlignmentMethod.MiddleCenter, false, GlobalFormatType.String, PriceGrantType.NoGrant, true, true),
                new DataColumnParm("weighing", "称重方式", 60),
                new DataColumnParm("bartype", "条码类型", 100, AlignmentMethod.MiddleCenter, false, GlobalFormatType.String, PriceGrantType.NoGrant, true, true),
                new DataColumnParm("unit", "称重单位", 90),
                new DataColumnParm("tare", "皮重", 60, AlignmentMethod.MiddleCenter, false, GlobalFormatType.String, PriceGrantType.NoGrant, true, true),
                new DataColumnParm("packtype", "包装类型", 90, AlignmentMethod.MiddleCenter, false, GlobalFormatType.String, PriceGrantType.NoGrant, true, true),
                new DataColumnParm("packweight", "包装重量", 100, AlignmentMethod.MiddleCenter, false, GlobalFormatType.String, PriceGrantType.NoGrant, true, true),
                new DataColumnParm("packerror", "包装误差", 90, AlignmentMethod.MiddleCenter, false, GlobalFormatType.String, PriceGrantType.NoGrant, true, true),
                new DataColumnParm("account", "会计信息", 90),
                new DataColumnParm("other1", "石田秤码长标识", 150),
                new DataColumnParm("other2", "石田秤日期打印", 150),
                new DataColumnParm("other3", "其它3", 60),
                new DataColumnParm("other4", "其它4", 60),
                new DataColumnParm("other5", "其它5", 60),
                new DataColumnParm("other6", "其它6", 60),
                new DataColumnParm("other7", "其它7", 60),
                new DataColumnParm("other8", "其它8", 60),
                new DataColumnParm("change_price", "", 0, false),
                 new DataColumnParm("en_dis", "", 0, false)
            };
        }
        /// <summary>
        /// Left-pads souceStr with nums spaces, then keeps the rightmost characters so the result
        /// fits cutNum bytes under Encoding.Default. lens is the byte count minus the character
        /// count of the whole padded string, so each character that takes extra bytes shortens the
        /// result by those bytes. Example: nums 3, "ab", cutNum 4 gives "   ab", where lens is 0
        /// for single-byte text, so Substring(1, 4) returns "  ab". Substring throws
        /// ArgumentOutOfRangeException when ff.Length - cutNum + lens is negative, that is, when
        /// the padded text is too short for cutNum.
        /// </summary>
        private string SpaceN(int nums, int cutNum, string souceStr)
        {
            string ff = "";
            for (int i = 0; i < nums; i++)
            {
                ff += " ";
            }
            ff += souceStr;
            Encoding.Default.GetByteCount(ff);
            int lens = Encoding.Default.GetByteCount(ff) - ff.Length; ;
            ff = ff.Substring(ff.Length - cutNum + lens, cutNum - lens);
            return ff;
        }

        /// <summary>
        /// Returns a string of nums spaces. Zero or a negative count returns an empty string.
        /// </summary>
        private string SpaceN(int nums)
        {
            string ff = "";
            for (int i = 0; i < nums; i++)
            {
                ff += " ";
            }
            return ff;
        }
        /// <summary>
        /// 初始化称信息
        /// </summary>
        public bool InitScale()
        {
            try
            {

                // The checkbox is ticked when the stored value is "1". Because the default is "1",
                // it is also ticked when nothing has been saved yet.
                this.cbbGetweight.Checked = (this.GetParmValue("device", "scale_getweight", "1") == "1");

                this.cbbScale.Items.Clear();
                string[] Getys = EVMETOR.FOOD.Device.Balance.BalanceFatory.GetListName();
                foreach (string ys in Getys)
                {
                    // While IsShowMS is false, names starting with this prefix are left out by the
                    // empty branch. Every other name goes on to the hardware check.
                    if (ys.StartsWith("安仕达") && IsShowMS == false)
                    {
                    }
                    else
                    {
                        // On hardware type L every remaining name is listed. On any other hardware
                        // only "NONE" and names containing AppInfo.HardName are added.
                        if (AppInfo.HardFlag == HardType.L)
                        {
                            this.cbbScale.Items.Add(ys);
                        }
                        else
                        {
                            if (ys == "NONE")
                            {
                                this.cbbScale.Items.Add(ys);
                            }
                            else if (ys.Contains(AppInfo.HardName))
                            {
                                this.cbbScale.Items.Add(ys);
                            }
                        }
                    }
                }


                // Each stored value is applied only if the combo already holds it as an item.
                // Otherwise the first item is selected, so a stale or unknown saved value quietly
                // falls back to index 0.
                _strValue = this.GetParmValue("device", "scale_name", "NONE");
                if (this.cbbScale.Items.Contains(_strValue)) this.cbbScale.Text = _strValue;
                else this.cbbScale.SelectedIndex = 0;

                _strValue = this.GetParmValue("device", "scale_port", "COM1");
                if (this.cbbScalePort.Items.Contains(_strValue)) this.cbbScalePort.Text = _strValue;
                else this.cbbScalePort.SelectedIndex = 0;

                _strValue = this.GetParmValue("device", "scale_databit", "8");
                if (this.cbbScaledatabit.Items.Contains(_strValue)) this.cbbScaledatabit.Text = _strValue;
                else this.cbbScaledatabit.SelectedIndex = 0;

                _strValue = this.GetParmValue("device", "scale_bond", "9600");
                if (this.cbbScalebond.Items.Contains(_strValue)) this.cbbScalebond.Text = _strValue;
                else this.cbbScalebond.SelectedIndex = 0;

                _strValue = this.GetParmValue("device", "scale_stopbit", "1");
                if (this.cbbScalestopbit.Items.Contains(_strValue)) this.cbbScalestopbit.Text = _strValue;
                else this.cbbScalestopbit.SelectedIndex = 0;

                _strValue = this.GetParmValue("device", "scale_check", "N");
                if (this.cbbScalecheck.Items.Contains(_strValue)) this.cbbScalecheck.Text = _strValue;
                else this.cbbScalecheck.SelectedIndex = 0;

                _strValue = this.GetParmValue("device", "scale_buf", "1024");
                if (this.cbbScalebuf.Items.Contains(_strValue)) this.cbbScalebuf.Text = _strValue;
                else this.cbbScalebuf.SelectedIndex = 0;
            }
            catch (Exception exp)
            {
                // Any failure while filling the controls is passed up to the caller instead of
                // returning false.
                throw exp;
            }
            return true;
        }

        /// <summary>
        /// Writes the current control texts without validation and always returns true. This lets
        /// SaveParm's &amp;&amp; chain continue to SavePCScalesType.
        /// </summary>
        public bool SaveScale()
        {
            this.SaveValueForPos("device", "scale_getweight", this.cbbGetweight.Checked ? "1" : "0");
            this.SaveValueForPos("device", "scale_name", this.cbbScale.Text);
            this.SaveValueForPos("device", "scale_port", this.cbbScalePort.Text);
            this.SaveValueForPos("device", "scale_databit", this.cbbScaledatabit.Text);
            this.SaveValueForPos("device", "scale_bond", this.cbbScalebond.Text);
            this.SaveValueForPos("device", "scale_stopbit", this.cbbScalestopbit.Text);
            this.SaveValueForPos("device", "scale_check", this.cbbScalecheck.Text);
            this.SaveValueForPos("device", "scale_buf", this.cbbScalebuf.Text);

            // This flag goes to zmbal3.ini in the application's startup folder, through SIIniFile
            // rather than the SaveValueForPos store used above.
            SIIniFile.SetLocalSysParam("pos", "isWeightUnitKg", this.cbIsWeightUnitKg.Checked ? "1" : "0", Application.StartupPath + @"\zmbal3.ini");

            return true;
        }




        //称设备相关


        /// <summary>
        /// 称去皮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelWgt_Click(object sender, EventArgs e)
        {
            try
            {
                // The serial settings are taken from the form rather than the saved values, so
                // unsaved edits can be tried out. Convert.ToByte and Convert.ToChar throw on text
                // that does not fit. For example, parity "N" becomes 'N', but a longer text
                // throws, and the catch reports that as a tare failure.
                BalanceFatory.PrinterPort = this.cbbScalePort.Text;
                BalanceFatory.ByteSize = Convert.ToByte(this.cbbScaledatabit.Text);
                BalanceFatory.BaudRate = SIString.TryInt(this.cbbScalebond.Text);

                BalanceFatory.StopBits = Convert.ToByte(this.cbbScalestopbit.Text);
                BalanceFatory.Cparity = Convert.ToChar(this.cbbScalecheck.Text);

                BalanceType type = BalanceFatory.GetEnums(this.cbbScale.Text);
                // BalanceType.None means no usable scale is selected, so the click does nothing
                // and shows no message.
                if (type == BalanceType.None) { return; }
                string msg = string.Empty;

                // SetWieght fills msg through ref, and the text is shown whatever the outcome.
                BalanceFatory.SetWieght(type, ref msg);
                MsgBox.Show(msg);
            }
            catch (Exception ex)
            {
                MsgBox.Show("去皮失败！" + ex.Message);
            }
        }

        private void btnScaleTest_Click(object sender, EventArgs e)
        {
            // If a list entry is selected whose type_id is neither 99 nor 7, the test goes to
            // TestPcSet, and the serial settings below are never touched.
            DataRowView dr = this.lstPCSet.SelectedItem as DataRowView;
            if (dr != null && dr.Row["type_id"].ToString().Trim() != "99" && dr.Row["type_id"].ToString().Trim() != "7")
            {
                TestPcSet(dr.Row["type_id"].ToString().Trim(), "ScaleTest");
                return;
            }

            try
            {
                BalanceFatory.PrinterPort = this.cbbScalePort.Text;
                BalanceFatory.ByteSize = Convert.ToByte(this.cbbScaledatabit.Text);
                BalanceFatory.BaudRate = SIString.TryInt(this.cbbScalebond.Text);
                BalanceFatory.StopBits = Convert.ToByte(this.cbbScalestopbit.Text);
                BalanceFatory.Cparity = Convert.ToChar(this.cbbScalecheck.Text);

                BalanceType type = BalanceFatory.GetEnums(this.cbbScale.Text);

                if (type == BalanceType.None) { return; }
                decimal wght = 0;

                // Both ps1xd flags follow the "pos_ps1xd_com" system parameter. The test flag is
                // cleared again after the try/catch, once GetData has run.
                if (GCommonBll.GetSysParm("pos_ps1xd_com") == "1")
                {
                    BalanceFatory.Isps1xdCom = true;
                    BalanceFatory.Isps1xdTest = true;
                }
                else
                {
                    BalanceFatory.Isps1xdCom = false;
                    BalanceFatory.Isps1xdTest = false;
                }

                // GetData reports success and writes the reading into wght through ref, and that
                // value is shown in the success message.
                if (BalanceFatory.GetData(type, ref wght))
                {
                    MsgBox.Show("测试成功！输出： " + wght.ToString());
                }
                else
                {
                    MsgBox.Show("测试失败！");
                }
            }
            catch (Exception)
            {
                // Any exception, including a bad conversion of a serial setting, ends in the same
                // failure message. Execution then continues to the flag reset below.
                MsgBox.Show("测试失败！");
            }

            // Reached on success, failure and caught exceptions alike, so the test flag does not
            // stay set after a test.
            BalanceFatory.Isps1xdTest = false;


        }


        protected override bool SaveParm()
        {
            // The grant string for function "4104" must have "1" as its second character (index
            // 1). Substring(1, 1) throws if the string is shorter than two characters.
            if (GCommonBll.GetOperatorFunctionGrant(GOper.FuncGrantData, "4104").Substring(1, 1) != "1")
            {
                MsgBox.Show("没有编辑权限！");
                return false;
            }
            // && stops at the first save that returns false. Sections earlier in the chain have
            // already been written by then, while later ones are skipped. The label printer checks
            // come first, so an invalid label value stops the save before any other section is
            // stored.
            return this.SaveLabelPrinterSetting() && SavePDJ() && this.SavePinter() && this.SavaCashBox() && this.SavaDisplayer() && this.SaveReader() && this.SaveScale()
                && this.SavePCScalesType()
                && this.SaveUnionPaySetting();
        }

        private bool SaveLabelPrinterSetting()
        {
            //获取所选的打印机名称
            string labelprinter_name = txtPrinterName.Text.Trim();
            //端口
            string labelprinter_port = cboLabelPrinterPort.Text.Trim();
            //标签器高度
            string labelprint_height = txtLabelPrintHeight.Text.Trim();
            //标签纸宽度
            string labelprint_width = txtLabelPrintHeight.Text.Trim();
            //行距
            string label_print_rowheight = txtLabelPrintHeight.Text.Trim();
            //条码高
            string label_print_codeheight = txtLabelPrintHeight.Text.Trim();

            // A USB label printer needs a driver name. Any other port may have an empty name.
            if (labelprinter_port.Equals("USB") && string.IsNullOrEmpty(labelprinter_name))
            {
                MsgBox.Show("请设置USB口打印机的驱动名称!");
                return false;
            }

            // Each field only has to parse as a decimal. The parsed number is thrown away, and the
            // trimmed text is what gets stored below.
            bool b = true;
            decimal d = 0;
            b = decimal.TryParse(txtLabelPrintHeight.Text.Trim(), out d);
            if (!b)
            {
                MsgBox.Show("标签纸高度不是正确的数字!");
                return false;
            }

            b = decimal.TryParse(txtLabelPrintWidth.Text.Trim(), out d);
            if (!b)
            {
                MsgBox.Show("标签纸宽度不是正确的数字!");
                return false;
            }
            b = decimal.TryParse(txtRowHeight.Text.Trim(), out d);
            if (!b)
            {
                MsgBox.Show("打印字体行高不是正确的数字!");
                return false;
            }
            b = decimal.TryParse(txtCodeHeight.Text.Trim(), out d);
            if (!b)
            {
                MsgBox.Show("打印条码高度不是正确的数字!");
                return false;
            }

            // Reached only after all four numeric checks pass, so these fields are stored together
            // or not at all.
            this.SetLocalSysParam("device", "label_printer_name", this.txtPrinterName.Text.Trim());
            this.SetLocalSysParam("device", "label_printer_model", this.cboLabelPrinterModel.Text.Trim());
            this.SetLocalSysParam("device", "label_printer_port", this.cboLabelPrinterPort.Text.Trim());
            this.SetLocalSysParam("device", "label_print_height", this.txtLabelPrintHeight.Text.Trim());
            this.SetLocalSysParam("device", "label_print_width", this.txtLabelPrintWidth.Text.Trim());
            this.SetLocalSysParam("device", "label_print_rowheight", this.txtRowHeight.Text.Trim());
            this.SetLocalSysParam("device", "label_print_codeheight", this.txtCodeHeight.Text.Trim());

            return true;
        }

        protected override void btnDefault_Click(object sender, System.EventArgs e)
        {
            // Loads default POS data for _pos_id. An empty table stops here with a message.
            SYSSystemBll bll = new SYSSystemBll();
            DataTable dt = bll.GetDefaultPOS(_pos_id);
            if (dt.Rows.Count <= 0)
            {
                MsgBox.Show("当前暂无默认信息！");
                return;
            }

            //获得POS号
            FrmSearchCode frmSearchCode = new FrmSearchCode(SearchCodeFlag.POSNo, "POS编码:");
            // An empty Value from the POS code dialog leaves everything unchanged. Any other code
            // loads that POS's system data into _sysData, sets isDefault and calls InitControl to
            // refill every control.
            frmSearchCode.ShowDialog();
            if (frmSearchCode.Value != "")
            {
                _sysData = bll.GetSystemData(frmSearchCode.Value, string.Empty);
                this.isDefault = true;
                InitControl();
                MsgBox.Show("获取默认信息成功！");
            }
        }

        #region  盘点机参数配置

        /// <summary>
        /// Builds an empty table that serves as the grid's schema. With isInit true the columns
        /// depend on the download type: FullDown gives the nine item columns that match
        /// GetBalanceItemColums2 and the item picker callback, and any other type gives only "no"
        /// and "name". With isInit false the price, unit and quantity columns use other names
        /// (item_unit, in_price, ref_nqty).
        /// </summary>
        private DataTable GetDataTable(bool isInit)
        {
            DataTable dt = new DataTable();

            if (isInit)
            {
                PdjDownType downType;
                // SelectedValue is null before the combo is bound or when nothing is selected, and
                // that case is treated as FullDown.
                if (this.cmbDownType.SelectedValue != null)
                {
                    downType = (PdjDownType)this.cmbDownType.SelectedValue;
                }
                else
                {
                    downType = PdjDownType.FullDown;
                }

                if (downType.Equals(PdjDownType.FullDown))
                {
                    dt.Columns.Add("item_no", typeof(string));
                    dt.Columns.Add("item_subno", typeof(string));
                    dt.Columns.Add("item_clsno", typeof(string));
                    dt.Columns.Add("item_name", typeof(string));
                    dt.Columns.Add("item_size", typeof(string));
                    dt.Columns.Add("unit_no", typeof(string));//扫描 单位
                    dt.Columns.Add("sale_price", typeof(decimal));
                    dt.Columns.Add("price", typeof(decimal));
                    dt.Columns.Add("qty", typeof(decimal));
                }
                else
                {
                    dt.Columns.Add("no", typeof(string));
                    dt.Columns.Add("name", typeof(string));
                }
            }
            else
            {
                dt.Columns.Add("item_no", typeof(string));
                dt.Columns.Add("item_subno", typeof(string));
                dt.Columns.Add("item_clsno", typeof(string));
                dt.Columns.Add("item_name", typeof(string));
                dt.Columns.Add("item_size", typeof(string));
                dt.Columns.Add("item_unit", typeof(string));
                dt.Columns.Add("sale_price", typeof(decimal));
                dt.Columns.Add("in_price", typeof(decimal));
                dt.Columns.Add("ref_nqty", typeof(decimal));
            }

            return dt;
        }


        /// <summary>
        /// Grid columns for the pdj item list. The field names match the FullDown columns from
        /// GetDataTable(true) and the fields written by frmItemSelect_SelectItemsCallback1.
        /// </summary>
        public List<object> GetBalanceItemColums2()
        {
            return new List<object>
            {             
                new DataColumnParm("item_clsno", "类别编码", 60, AlignmentMethod.MiddleCenter, false, GlobalFormatType.String, PriceGrantType.NoGrant, true, false),
                new DataColumnParm("item_no", "货号", 150, AlignmentMethod.MiddleCenter, false, GlobalFormatType.String, PriceGrantType.NoGrant, true, false),
                new DataColumnParm("item_subno", "自定义码", 150),
                new DataColumnParm("item_name", "品名", 150),
                new DataColumnParm("item_size", "规格", 60),
                new DataColumnParm("unit_no", "单位", 90),
                new DataColumnParm("sale_price", "零售价", 80, AlignmentMethod.MiddleCenter, false, GlobalFormatType.String, PriceGrantType.NoGrant, true, false),
                new DataColumnParm("price", "进价", 80, AlignmentMethod.MiddleCenter, false, GlobalFormatType.String, PriceGrantType.NoGrant, true, false),
                new DataColumnParm("qty", "数量", 150)
            };
        }


        private void initDg()
        {
            // Binding the data source can raise cmbDownType_SelectedValueChanged. That handler
            // returns early while isInit is true.
            this.cmbDownType.DataSource = BLL.GCommonBll.GetCombData("DOWNLOADTYPE");
            this.cmbDownType.DisplayMember = "text";
            this.cmbDownType.ValueMember = "value";

            comboBox1.SelectedItem = GetLocalSysParam("app_env", "pdj_name", "NONE");
            comboBox2.SelectedItem = GetLocalSysParam("app_env", "pdj_port", "NONE");
            tbxBaudrate.Text = GetLocalSysParam("app_env", "pdj_baud", "57600").Trim();
            textBox1.Text = GetLocalSysParam("app_env", "pdj_sn", "0").Trim();

            // These three flags are read from an empty section name, unlike the "app_env" keys
            // above. SavePDJ writes them back to the same empty section.
            this.checkBox2.Checked = GetLocalSysParam("", "pdj_sale_price", "0") == "1";
            this.checkBox1.Checked = GetLocalSysParam("", "pdj_price", "0") == "1";
            this.checkBox3.Checked = GetLocalSysParam("", "pdj_stock_qty", "0") == "1";

            string pdj_down_type = GetLocalSysParam("app_env", "pdj_down_type", "");

            // Only SX3700 lets the user choose a download type, and only for it is the stored type
            // restored. Convert.ToInt32 throws if the stored text is not a number. Every other
            // device is forced to type 0 and the combo is disabled.
            if (comboBox1.Text.ToUpper().Equals("SX3700"))
            {
                if (string.IsNullOrEmpty(pdj_down_type))
                {
                    this.cmbDownType.SelectedValue = 0;
                }
                else
                {
                    this.cmbDownType.SelectedValue = Convert.ToInt32(pdj_down_type);
                }
                this.cmbDownType.Enabled = true;
            }
            else
            {
                this.cmbDownType.SelectedValue = 0;
                this.cmbDownType.Enabled = false;
            }

            // The columns are set before the empty table is bound, so the grid starts empty with
            // the layout of the current download type.
            dataGridViewEx1.ListColumn = GetBalanceItemColums2();
            dataGridViewEx1.SetDataGridViewColumns();
            dataGridViewEx1.DtSource = GetDataTable(true);
            dataGridViewEx1.DataBind();

            // Cleared last, so that change events raised by the assignments above are ignored, and
            // only later user changes reset the download type or rebuild the grid.
            isInit = false;
        }

        private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            // SetSX3700 runs on every change, including changes made while isInit is still true.
            SetSX3700(comboBox1.Text);

            if (isInit)
            {
                return;
            }
            // After initialisation, choosing another device resets the download type to 0 and
            // selects radioButton1. For SX3700 it also shows radioButton3 and calls
            // btn_setting_Click with null arguments.
            this.cmbDownType.SelectedValue = 0;
            radioButton1.Checked = true;
            if (comboBox1.Text.ToUpper().Equals("SX3700"))
            {
                this.cmbDownType.Enabled = true;
                this.radioButton3.Visible = true;
                this.btn_setting_Click(null, null);
            }
            else
            {
                this.cmbDownType.Enabled = false;
                this.radioButton3.Visible = false;
            }
        }


        /// <summary>
        /// Rebuilding binds a new empty table, so any items already in the grid are discarded when
        /// the download type changes.
        /// </summary>
        private void cmbDownType_SelectedValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                return;
            }
            dataGridViewEx1.ListColumn = GetBalanceItemColums2();
            dataGridViewEx1.SetDataGridViewColumns();
            dataGridViewEx1.DtSource = GetDataTable(true);
            dataGridViewEx1.DataBind();
        }

        /// <summary>
        /// Replaces the grid contents with every item for GVar.StockNo, filtered only by the
        /// operator's data, brand and class grants. There is no WHERE text and multi-selection is
        /// allowed.
        /// </summary>
        private void buttonEx14_Click(object sender, EventArgs e)
        {
            t_bd_item_info_select m = new t_bd_item_info_select()
            {
                StrSelect = string.Empty,
                IsSelectWhere = false,
                StrWhere = "",
                DataGrantType = GOper.DataGrantType,
                ItemBrandDataGrant=GOper.ItemBrandDataGrant,
                ItemClsDataGrant=GOper.ItemClsDataGrant,
                IsSelectSingle = false
            };

            var bll = new BDItemInfoBll();

            dataGridViewEx1.DtSource = null;


            DataTable dt = bll.GetItemInfoByBas(GVar.StockNo, m);
            dataGridViewEx1.DtSource = dt;
            dataGridViewEx1.DataBind();
        }

        private void buttonEx13_Click(object sender, EventArgs e)
        {
            // Selected items arrive through the callback while the dialog is open. The using block
            // disposes the dialog once ShowDialog returns.
            using (FrmItemSelect frmSelect = new FrmItemSelect(SheetTransNo.None, null, FilterMode.Cls, string.Empty, false))
            {
                frmSelect.SelectItemsCallback += new FrmItemSelect.SelectItemsCallbackHandler(frmItemSelect_SelectItemsCallback1);
                frmSelect.ShowDialog();
            }
        }

        private void frmItemSelect_SelectItemsCallback1(object sender, SelectItemEventArgs e)
        {
            // An empty selection leaves the grid untouched.
            if (e.DataGridViewRows.Count <= 0) return;

            // A last row with an empty item_no is removed before new items are appended. Its
            // position comes from the grid's row count and is used as an index into DtSource, so
            // the grid rows and the table rows are expected to line up.
            if (dataGridViewEx1.Rows.Count > 0)
            {
                if (dataGridViewEx1.DtSource.Rows[dataGridViewEx1.Rows.Count - 1]["item_no"].ToString() == "")
                {
                    dataGridViewEx1.DtSource.Rows.RemoveAt(dataGridViewEx1.Rows.Count - 1);
                    dataGridViewEx1.DtSource.AcceptChanges();
                }
            }


            string item_no = string.Empty;
            for (int i = 0; i < e.DataGridViewRows.Count; i++)
            {
                item_no = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                // Items whose item_no is already in the table are skipped. Quotes are doubled for
                // the filter expression, so O'Neil is matched as 'O''Neil'.
                if (dataGridViewEx1.DtSource.Select(string.Format(" item_no = '{0}'", item_no.Replace("'", "''"))).Length <= 0)
                {
                    DataRow dr = dataGridViewEx1.DtSource.NewRow();


                    dr = dataGridViewEx1.DtSource.NewRow();
                    dr["item_clsno"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_clsno"].Value);
                    dr["item_no"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_no"].Value);
                    dr["item_subno"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_subno"].Value);
                    dr["item_name"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_name"].Value);
                    dr["item_size"] = SIString.TryStr(e.DataGridViewRows[i].Cells["item_size"].Value);
                    dr["unit_no"] = SIString.TryStr(e.DataGridViewRows[i].Cells["unit_no"].Value);

                    dr["sale_price"] = SIString.TryDec(e.DataGridViewRows[i].Cells["sale_price"].Value);
                    dr["price"] = SIString.TryDec(e.DataGridViewRows[i].Cells["price"].Value);
                    // The grid's qty column is filled from the picker's stock_qty cell.
                    dr["qty"] = SIString.TryDec(e.DataGridViewRows[i].Cells["stock_qty"].Value);
                    dataGridViewEx1.DtSource.Rows.Add(dr);
                }
            }
            // AcceptChanges marks every row as unchanged, and the grid is then rebound to show the
            // added rows.
            dataGridViewEx1.DtSource.AcceptChanges();
            dataGridViewEx1.DataBind();
        }

        /// <summary>
        /// Stores the pdj settings and always returns true. A non-numeric baud rate is saved as
        /// 57600. A non-numeric serial number is saved as 0, because int.TryParse sets its output
        /// to 0 on failure.
        /// </summary>
        private bool SavePDJ()
        {
            SetLocalSysParam("app_env", "pdj_name", comboBox1.Text);
            SetLocalSysParam("app_env", "pdj_port", comboBox2.Text);
            int nBaud;
            if (!int.TryParse(tbxBaudrate.Text, out nBaud))
            {
                nBaud = 57600;
            }
            SetLocalSysParam("app_env", "pdj_baud", nBaud.ToString());
            int m_nSn = 0;
            int.TryParse(textBox1.Text, out m_nSn);
            SetLocalSysParam("app_env", "pdj_sn", m_nSn.ToString());

            // The download type is stored only when something is selected, so a previous saved
            // value stays when SelectedValue is null.
            if (this.cmbDownType.SelectedValue != null)
            {
                SetLocalSysParam("app_env", "pdj_down_type", this.cmbDownType.SelectedValue.ToString());
            }

            SetLocalSysParam("", "pdj_sale_price", checkBox2.Checked ? "1" : "0");
            SetLocalSysParam("", "pdj_price", checkBox1.Checked ? "1" : "0");
            SetLocalSysParam("", "pdj_stock_qty", checkBox3.Checked ? "1" : "0");
            return true;
        }

        private void buttonEx10_Click(object sender, EventArgs e)
        {
            string pdj = comboBox1.Text;
            string port = comboBox2.Text;
            // Sending needs both a device type and a port other than "NONE".
            if (port == "NONE" || pdj == "NONE")
            {
                MsgBox.Show("请设置好盘点机类型和通讯端口后再下传！");
                return;
            }
            // The waiting indicator is hidden again in finally, whichever path the send takes.
            waiting1.Visible = true;
            string com = port;
            try
            {
                // long.Parse and int.Parse throw on text that is not a number. The catch below
                // reports that to the user.
                long nBaud = string.IsNullOrEmpty(this.tbxBaudrate.Text.Trim()) ? 57600 : long.Parse(this.tbxBaudrate.Text.Trim());
                int nSn = string.IsNullOrEmpty(this.textBox1.Text.Trim()) ? 0 : int.Parse(this.textBox1.Text.Trim());

                // Sends by device name: SX3300 and SX3500 each go to their own writer with the
                // port, baud rate and serial number. Exceptions other than the two caught below
                // are not handled here and pass up to the caller after finally runs.
                switch (pdj)
                {
                    case "SX3700":
                        break;
                    case "SX3300":
                        this.wirte_data_to_sx3300(com, nBaud, nSn, "SX3300");
                        break;
                    case "SX3500":
                        write_data_to_sx3500(com, nBaud, nSn, "SX3500");
                        break;
                    default:
                        break;
                }
            }
            catch (FormatException)
            {
                MsgBox.Show("波特率或序号不是正确的数字!");
            }
            catch (OverflowException)
            {
                MsgBox.Show("波特率或序号不是正确的数字!");
            }
            finally
            {
                waiting1.Visible = false;
            }
        }
        #endregion

    }
}
