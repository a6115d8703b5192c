/*
 * Shows and saves the self-service ordering terminal's settings for receipt printers, payment
 * methods, the ordering layout, advert pictures and face devices. On Load, InitDeviceSetting and
 * then InitDoubleScreenSetting read two local setting objects and the HidePara.ini file into the
 * controls. Save validates the controls in a fixed order, then SaveDeviceSetting and
 * SaveAutoSetting each build a fresh setting object from the controls and write it back. The
 * printer name combo box, the card-payment check box and the advert picture grid have handlers
 * that change other controls or the shared _deviceSetting and _autoSetting state while the form is
 * open. Other buttons open child dialogs or face-device setup and do not save anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Win.Controls;
using EVMETOR.Win;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Client.Common;
using System.IO;
using EVMETOR.Hardware.Printer;
using EVMETOR.Client.Common.SetModels;
using FaceRecognition;
using Newtonsoft.Json;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.AutoOrder.FaceRecognitionServices;

namespace EVMETOR.AutoOrder.Forms
{
    /// <summary>
    /// 自助点餐系统参数设置界面
    /// </summary>
    public partial class FrmSettingForAuto : FrmBase
    {
        #region 构造函数...
        
        /// <summary>
        /// Scratch holder for each stored string while InitDeviceSetting matches it against combo
        /// box items.
        /// </summary>
        private string _strValue = string.Empty;
        /// <summary>
        /// Replaced by the loaded setting in InitDeviceSetting and by a new object in
        /// SaveDeviceSetting; combPrintName_SelectedValueChanged reads its PrintIPAddress.
        /// </summary>
        private DeviceSetting _deviceSetting = new DeviceSetting();
        /// <summary>
        /// Replaced by the loaded setting in InitDoubleScreenSetting and by a new object in
        /// SaveAutoSetting; btnTechSupport_Click logs its WinFaceDeviceName.
        /// </summary>
        private AutoSetting _autoSetting = new AutoSetting();

        /// <summary>
        /// Created in the constructor and held for the life of the form.
        /// </summary>
        private ISysParameterService _parameterService;
        /// <summary>
        /// Used to fetch the receipt printer list when loading, when the printer name changes and
        /// when saving.
        /// </summary>
        private  ISysPosPrinterService _posPrinterService;
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmSettingForAuto()
        {
            // Controls must exist before the Load handler fills them, and the service proxies must
            // exist before Load runs.
            this.InitializeComponent();
            _posPrinterService = ServiceProxy.Create<ISysPosPrinterService>();
            _parameterService = ServiceProxy.Create<ISysParameterService>();
            var operatorModel = Core.Singleton<OperatorModel>.Instance;
        }

        #endregion

        #region 方法...

        #region 窗体事件...

        /// <summary>
        /// 系统参数设置界面加载
        /// </summary>
        private void FrmSettingForPOS_Load(object sender, EventArgs e)
        {
            // Device settings load first, so _deviceSetting is set before the printer name change
            // handler reads its IP address.
            this.InitDeviceSetting();
            this.InitDoubleScreenSetting();
        }

        /// <summary>
        /// 使用ESC完成窗体关闭
        /// </summary>
        private void FrmSettingForPOS_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape is usually handled earlier by ProcessCmdKey, which consumes the key and
            // closes the form.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        #endregion

        #region 退出/保存...

        /// <summary>
        /// 退出
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 确定
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            #region 验证...
            //验证IP地址
            SysPosPrinterSettingModel printModel = _posPrinterService.GetPrintList().Where(p => p.DevName.Equals(combPrintName.Text)).SingleOrDefault();
            // Only printers whose PortType is "TCP" need an IP address. SingleOrDefault throws if
            // two listed printers share the selected name.
            if (printModel != null && printModel.PortType.Equals("TCP"))
            {
                if (string.IsNullOrEmpty(txtIPAddress.Text))
                {
                    MessageBoxEX.Show("外设参数-请输入小票打印机的IP地址！");
                    txtIPAddress.Focus();
                    return;
                }
                else
                {
                    // IsValidIP shows its own message, so this branch only puts focus back on the
                    // text box.
                    if (!IsValidIP())
                    {
                        txtIPAddress.Focus();
                        txtIPAddress.SelectAll();
                        return;
                    }
                }
            }
            //支付方式至少勾选一个
            if (!chkOpenZfbPay.Checked && !chkOpenWxPay.Checked && !chkOpenVipPay.Checked && !chkOpenCardPay.Checked)
            {
                // Validation stops at the first failed rule, and nothing is saved until every rule
                // passes.
                MessageBoxEX.Show("支付方式：[支付宝、微信、微会员、实体卡会员]请至少勾选一个！");
                return;
            }
            //会员支付 与 实体卡支付 不能同时勾选
            if (chkOpenVipPay.Checked && chkOpenCardPay.Checked)
            {
                // The two member payment types exclude each other even though each one alone meets
                // the rule above.
                MessageBoxEX.Show("支付方式：[微会员、实体卡会员]不能同时勾选！");
                return;
            }
            // An empty background path is allowed. A path that is entered must name an existing
            // file.
            if (!string.IsNullOrEmpty(txtLogo2.Text.Trim()) && !File.Exists(txtLogo2.Text.Trim()))
            {
                MessageBoxEX.Show(string.Format("首页背景图片路径 文件:{0} 不存在,请检查!",txtLogo2.Text.Trim()));
                return;
            }
            #endregion
            #region 保存
            // Both saves run in order with no rollback. Each writes its own local setting, and
            // SaveAutoSetting also writes HidePara.ini.
            this.SaveDeviceSetting();
            this.SaveAutoSetting();
            #endregion
            MessageBoxEX.Show("保存成功！重新登录后生效！");
            // Yes tells the caller that settings were written.
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        #endregion
        
        #region 设备设置...
        /// <summary>
        /// Loads the stored device setting, or uses the one passed in, and fills the printer
        /// controls from it. Values that are not in a combo box's list fall back to the first item,
        /// which is "NONE" for both name and port.
        /// </summary>
        private bool InitDeviceSetting(DeviceSetting setting=null)
        {
            try
            {
                if(setting==null)
                {
                    // The empty instance created with the field supplies only the LocalSettingName
                    // used to look up the stored object.
                    _deviceSetting = ClientConfig.Current.GetLocalSetting(_deviceSetting.LocalSettingName) as DeviceSetting;
                }
                else
                {
                    _deviceSetting = setting;
                }
                combWinPriner.Items.Clear();
                try
                {
                    // If listing installed printers throws, the driver printer list stays empty
                    // and loading goes on.
                    foreach (string printName in PrinterSettings.InstalledPrinters)
                    {
                        combWinPriner.Items.Add(printName);
                    }
                }
                catch(System.Exception ex)
                {
                   
                }
                //外设参数
                this.combPrintName.Items.Add("NONE");
                // GetListPrinter clears the list and adds "NONE" again, so the list is set before
                // the stored name is matched.
                this.GetListPrinter();
                this._strValue = _deviceSetting.PrintName;
                if (this.combPrintName.Items.Contains(this._strValue))
                {
                    // Setting Text fires combPrintName_SelectedValueChanged, which may swap in the
                    // IP controls and fill them from _deviceSetting.
                    this.combPrintName.Text = this._strValue;
                }
                else
                {
                    this.combPrintName.SelectedIndex = 0;
                }

                this._strValue = _deviceSetting.PrintPort;
                if (this.combPrintPort.Items.Contains(this._strValue))
                {
                    this.combPrintPort.Text = this._strValue;
                }
                else
                {
                    this.combPrintPort.SelectedIndex = 0;
                }
                this.chkHZ.Checked = this._deviceSetting.IfChinesePrint;
                this.chkWinPriner.Checked = this._deviceSetting.SelectWinPrint;
                // Keeps the driver printer combo box in step with its check box at load time.
                // chkWinPriner_CheckedChanged keeps it in step afterwards.
                this.combWinPriner.Enabled = this.chkWinPriner.Checked;
          
                this._strValue = _deviceSetting.WinPrintFontSize;
                decimal fontSize = 9;
                // The parsed font size is not applied to any control in this method.
                decimal.TryParse(_strValue, out fontSize);
                if (fontSize <= 0)
                {
                    fontSize = 9;
                }
                //外设参数 小票打印机
                this._strValue = this._deviceSetting.WinPrintName;
                // A stored driver printer name is selected only if that printer is still
                // installed; otherwise the combo box keeps its empty state.
                if (this.combWinPriner.Items.Contains(this._strValue))
                {
                    this.combWinPriner.Text = this._strValue;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }
        /// <summary>
        /// 获取所有小票打印机列表
        /// </summary>
        private void GetListPrinter()
        {
            // Rebuilds the receipt printer name list from the service with "NONE" at index 0. Two
            // particular model names are left out, and the other names are trimmed.
            var PosPrinterList = _posPrinterService.GetPrintList();
            combPrintName.Items.Clear();
            combPrintName.Items.Add("NONE");
            if (PosPrinterList.Count > 0)
            {
                foreach (var cy in PosPrinterList)
                {
                    if (!cy.DevName.Equals("中科英泰ACS-S363") && !cy.DevName.Equals("中科英泰ACS-S313"))
                    {
                        combPrintName.Items.Add(cy.DevName.ToString().Trim());
                    }
                }
            }
        }

        /// <summary>
        /// 测试打印
        /// </summary>
        private void btnPrinterTest_Click(object sender, System.EventArgs e)
        {
            // An empty name or "NONE" means no printer is chosen. Only this name is checked; the
            // printer calls below take no other values from the form.
            if (this.combPrintName.Text == "" || this.combPrintName.Text == "NONE")
            {
                MessageBoxEX.Show("请选择打印机后，再做修改!");
                return;
            }
            GPosDevice.InitPrinter(false, false, false);
            List<PrintString> list = new List<PrintString>();
            // Test ticket: a heading, a line of letters and digits, a rule line and three blank
            // lines.
            list.Add(new PrintString("打印测试:\r\n"));
            list.Add(new PrintString("ABCDEFG1234567890\r\n"));
            list.Add(new PrintString("*===================*\r\n"));
            list.Add(new PrintString("\r\n"));
            list.Add(new PrintString("\r\n"));
            list.Add(new PrintString("\r\n"));

            GPosDevice.PrintStrings(list);
        }

        /// <summary>
        /// 使用打印机驱动改变
        /// </summary>
        private void chkWinPriner_CheckedChanged(object sender, EventArgs e)
        {
            combWinPriner.Enabled = this.chkWinPriner.Checked;
        }

        //小票打印机型号 改变
        private void combPrintName_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // Runs on every selection change, including the programmatic one in InitDeviceSetting.
            if (!string.IsNullOrEmpty(this.combPrintName.Text))
            {
                if (this.combPrintName.Text.Trim().Equals("天宝TBOX", StringComparison.CurrentCultureIgnoreCase))
                {
                    // For one specific model, the port is fixed at index 4, which is "COM4" in the
                    // designer list (after NONE, COM1, COM2 and COM3). The port combo box is
                    // locked and driver printing is turned off.
                    this.combPrintPort.SelectedIndex = 4;
                    this.combPrintPort.Enabled = false;
                    this.chkWinPriner.Checked = false;
                }
                else
                {
                    this.combPrintPort.Enabled = true;
                }
                // For TCP printers, the IP label and box take the place of the port label and
                // combo box. For other printers the IP text is cleared, so SaveDeviceSetting
                // stores no IP address for them.
                SysPosPrinterSettingModel printModel = _posPrinterService.GetPrintList().Where(p => p.DevName.Equals(combPrintName.Text)).SingleOrDefault();
                if (printModel != null && printModel.PortType.Equals("TCP"))
                {
                    this.combPrintPort.Visible = false;
                    this.label21.Visible = false;
                    this.lblIPAddress.Visible = true;
                    this.txtIPAddress.Visible = true;
                    // The IP address always comes from the loaded setting, so an address typed for
                    // another printer is replaced here.
                    txtIPAddress.Text = _deviceSetting.PrintIPAddress;
                }
                else
                {
                    this.combPrintPort.Visible = true;
                    this.label21.Visible = true;
                    this.lblIPAddress.Visible = false;
                    this.txtIPAddress.Visible = false;
                    this.txtIPAddress.Text = string.Empty;
                }
            }
        }
        /// <summary>
        /// 检查IP地址合法性
        /// </summary>
        private bool IsValidIP()
        {
            string strIP = txtIPAddress.Text.Trim();
            string[] arrIP = strIP.Split(new char[] { '.' });
            if (arrIP.Length != 4)
            {
                MessageBoxEX.Show("请输入正确格式的IP地址，如：192.168.10.10");
                return false;
            }
            //ip地址不能为0
            int iIPVal = 0;
            foreach (string str in arrIP)
            {
                if (str != "0")
                {
                    int.TryParse(str, out iIPVal);
                    if (iIPVal <= 0 || iIPVal > 255)
                    {
                        MessageBoxEX.Show("请输入正确的数字形式的IP地址，如：192.168.10.10");
                        return false;
                    }
                }
            }
            //检查是否已被占用
            CpProjectModel project = ServiceProxy.Create<ICpProjectService>().QueryCpProjectIPAddress().Where(p => p.Ipaddress.Trim().Equals(strIP)).SingleOrDefault();
            // An address already used by a kitchen printing plan is refused, and that plan's Id is
            // shown. SingleOrDefault throws if more than one plan uses the same address.
            if (project != null)
            {
                MessageBoxEX.Show(string.Format("当前IP地址已被厨打方案：【{0}】占用，请不要设置相同的通信网口！", project.Id));
                return false;
            }
            return true;
        }

        /// <summary>
        /// 保存设备设置信息
        /// </summary>
        /// <returns>成功:true 失败:false</returns>
        private bool SaveDeviceSetting()
        {
            // A new object means any DeviceSetting fields not set below take the values of a fresh
            // instance.
            this._deviceSetting = new DeviceSetting();
            _deviceSetting.PrintName = this.combPrintName.Text;
            _deviceSetting.PrintPort = this.combPrintPort.Text;
            this._deviceSetting.IfChinesePrint = chkHZ.Checked;
            this._deviceSetting.SelectWinPrint = this.chkWinPriner.Checked;
            this._deviceSetting.WinPrintName = this.combWinPriner.Text;
            // The font size is always saved as "9", whatever was stored before.
            this._deviceSetting.WinPrintFontSize = "9";

            if (!string.IsNullOrEmpty(txtIPAddress.Text.Trim()))
            {
                this._deviceSetting.PrintIPAddress = txtIPAddress.Text.Trim();
                // Any IP text overrides the port chosen in the port combo box with "TCP". The IP
                // box is emptied for non-TCP printers, so this applies only when a TCP printer is
                // selected.
                this._deviceSetting.PrintPort = "TCP";
            }
            ClientConfig.Current.SaveLocalSetting(this._deviceSetting);
            return true;
        }

        
        #endregion

        #region 双屏设置...

        /// <summary>
        /// Loads the stored auto setting, or uses the one passed in, and pushes it into the
        /// ordering, payment, layout, advert and face controls. Some values also come from
        /// HidePara.ini under the [para] section.
        /// </summary>
        private bool InitDoubleScreenSetting(AutoSetting setting=null)
        {
            if (setting == null)
            {
                try
                {
                    _autoSetting = ClientConfig.Current.GetLocalSetting(_autoSetting.LocalSettingName) as AutoSetting;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                _autoSetting = setting;
            }
            // An empty picture path defaults to "dishphoto" under the application base directory,
            // the same folder that btnDownDishPicture_Click points to after a download.
            if (string.IsNullOrEmpty(_autoSetting.SlePicturePath))
            {
                //初始化品项图片文件路径为程序执行目录下 dishphoto目录
                _autoSetting.SlePicturePath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "dishphoto");
            }

            this.chkEnableDoubleScreen.Checked = _autoSetting.EnableDoubleScreen;
            this.numTimeSpan.Text = _autoSetting.TimeSpan.ToString().Trim();
            // PayType 0 selects the terminal-scans-phone option; any other value selects the
            // phone-scans-terminal option.
            if (_autoSetting.PayType == 0)
            {
                this.rdbDCJ.Checked = true;
                this.rdbPhone.Checked = false;
            }
            else
            {
                this.rdbPhone.Checked = true;
                this.rdbDCJ.Checked = false;
            }
            // DishPosition 0 means by series and 1 means by type. Any other value selects the
            // per-dish option, which SaveAutoSetting stores as 2.
            if (_autoSetting.DishPosition == 0)
            {
                rdbDishSeries.Checked = true;
                rdbDishType.Checked = false;
                rdbDish.Checked = false;
            }
            else if (_autoSetting.DishPosition == 1)
            {
                rdbDishSeries.Checked = false;
                rdbDishType.Checked = true;
                rdbDish.Checked = false;
            }
            else
            {
                rdbDishSeries.Checked = false;
                rdbDishType.Checked = false;
                rdbDish.Checked = true;
            }
            //品项布局 - 可自定义
            string strIsSelfDefineLayout = "false";
            // If HidePara.ini is missing, IsSelfDefineLayout=false is written to it and the local
            // default "false" is used.
            if(!File.Exists(Application.StartupPath + "\\Data\\HidePara.ini"))
            {
                IniFileHelper.SetLocalSysParam("para", "IsSelfDefineLayout", "false", Application.StartupPath + "\\Data\\HidePara.ini");
            }
            else
            {
                strIsSelfDefineLayout = IniFileHelper.GetLocalSysParam("para", "IsSelfDefineLayout", "false", Application.StartupPath + "\\Data\\HidePara.ini");
            }
            // A self-defined layout forces a 2×2 grid in the in-memory setting. That grid is saved
            // on the next save, because saving reads the spin boxes.
            if (strIsSelfDefineLayout.ToLower().Equals("true"))
            {
                _autoSetting.LayoutRowCnt = 2;
                _autoSetting.LayoutColumnCnt = 2;
            }
            // Stored counts below 2 fall back to 5 rows and 4 columns, the designer defaults. The
            // designer limits rows to 2–6 and columns to 2–5.
            numRowCnt.Text = _autoSetting.LayoutRowCnt < 2 ? "5" : _autoSetting.LayoutRowCnt.ToString();
            numColumnCnt.Text = _autoSetting.LayoutColumnCnt < 2 ? "4" : _autoSetting.LayoutColumnCnt.ToString();

            numprintPaperWidth.Text = _autoSetting.PrintPaperWidth.ToString();
            this.cbkMustCheckPh.Checked = _autoSetting.MustCheckPh;
            string strPicFile = _autoSetting.AdvertPictureFileName;
            // The column name must be "fileName", because the add, save and move handlers look up
            // cells and rows by that name.
            this.SetDataToDataGridView(dgvAdvertPicture, "fileName", "文件名", strPicFile);
            this.numTimeForPic.Text = _autoSetting.MaxTimeForDoScreen.ToString().Trim();
            this.txt_sys_SlePicturePath.Text = _autoSetting.SlePicturePath;

            this.txtLogo2.Text = _autoSetting.LogoPic2;

            this.chkkitchenprint.Checked = _autoSetting.IsKitchenPrint;
            this.cbThreeInOne.Checked = _autoSetting.IsThreeInOne;
            this.chkShowHot.Checked = _autoSetting.IsShowHot;//显示热销榜
            chkOpenZfbPay.Checked = _autoSetting.IsOpenZfbPay;
            chkOpenWxPay.Checked = _autoSetting.IsOpenWxPay;
            chkOpenVipPay.Checked = _autoSetting.IsOpenVipPay;
            // Setting this fires chkOpenCardPay_CheckedChanged, so a stored true is cleared on
            // load when the IC card port or machine settings are blank.
            chkOpenCardPay.Checked = _autoSetting.IsOpenCardPay;
            string strConfigName = "issplitdish";
            string issplitdish = IniFileHelper.GetLocalSysParam("para", strConfigName, "0", System.Windows.Forms.Application.StartupPath + "\\Data\\HidePara.ini");
            // issplitdish is kept in HidePara.ini rather than in AutoSetting; only "1" checks the
            // box, and a missing key reads as "0".
            this.chkSinglePrint.Checked = (issplitdish == "1");
            string strConfigName2 = "isPrintDishTypeName";
             string val = IniFileHelper.GetLocalSysParam("para", strConfigName2, "0", System.Windows.Forms.Application.StartupPath + "\\Data\\HidePara.ini");
             this.chkSinglePrintSmallTypeNm.Checked = (val == "1");
            // A blank stored face device name shows as the designer's first item, meaning none.
            cbWinFaceDevice.Text = string.IsNullOrWhiteSpace(_autoSetting.WinFaceDeviceName)?"无":_autoSetting.WinFaceDeviceName.Trim();
            return true;
        }

        /// <summary>
        /// 保存自助点餐设置信息
        /// </summary>
        /// <returns>成功:true 失败:false</returns>
        private bool SaveAutoSetting()
        {
            // Ends any pending grid edit so the loop reads committed cell values.
            dgvAdvertPicture.EndEdit();
            // A new object means every AutoSetting field not set below takes the value of a fresh
            // instance.
            this._autoSetting = new AutoSetting();
            _autoSetting.EnableDoubleScreen = this.chkEnableDoubleScreen.Checked;
            for (int i = 0; i < dgvAdvertPicture.RowCount; i++)
            {
                if (dgvAdvertPicture.Rows[i].Cells["fileName"].Value != null && dgvAdvertPicture.Rows[i].Cells["filename"].Value.ToString() != "")
                {
                    // Builds an '&'-joined list with a trailing '&'. Starting from null, rows
                    // "a.jpg" and "b.jpg" give "a.jpg&b.jpg&". SetDataToDataGridView splits with
                    // RemoveEmptyEntries, so the trailing '&' makes no empty row.
                    _autoSetting.AdvertPictureFileName += dgvAdvertPicture.Rows[i].Cells["filename"].Value.ToString().Trim() + "&";
                }
            }
            // Convert.ToInt32 throws on non-numeric spin box text. The spin boxes normally hold
            // in-range integers.
            _autoSetting.MaxTimeForDoScreen = Convert.ToInt32(this.numTimeForPic.Text);
            _autoSetting.SlePicturePath = this.txt_sys_SlePicturePath.Text;
            _autoSetting.TimeSpan = Convert.ToInt32(this.numTimeSpan.Text);
            _autoSetting.PayType = rdbDCJ.Checked ? 0 : 1;
            // Series gives 0, per-dish gives 2, and the remaining type option gives 1, matching
            // the load mapping.
            _autoSetting.DishPosition = this.rdbDishSeries.Checked?0: this.rdbDish.Checked?2:1;
            _autoSetting.PrintPaperWidth = Convert.ToInt32(this.numprintPaperWidth.Text);
            _autoSetting.MustCheckPh = this.cbkMustCheckPh.Checked;
            _autoSetting.IsKitchenPrint = this.chkkitchenprint.Checked;
            _autoSetting.IsThreeInOne = this.cbThreeInOne.Checked;
            _autoSetting.IsShowHot = this.chkShowHot.Checked;//显示热销榜
            _autoSetting.IsOpenZfbPay = chkOpenZfbPay.Checked;
            _autoSetting.IsOpenWxPay = chkOpenWxPay.Checked;
            _autoSetting.IsOpenVipPay = chkOpenVipPay.Checked;
            _autoSetting.IsOpenCardPay = chkOpenCardPay.Checked;
            _autoSetting.LogoPic2 = this.txtLogo2.Text.Trim();
            _autoSetting.LayoutRowCnt = Convert.ToInt32(this.numRowCnt.Text);
            _autoSetting.LayoutColumnCnt = Convert.ToInt32(this.numColumnCnt.Text);
            _autoSetting.WinFaceDeviceName = cbWinFaceDevice.Text.TryStr();


            //配置文件 [para] issplitdish=1 小票一菜一打, 0 不打（默认）
            string configName = "issplitdish";
            // These two flags go to HidePara.ini and not to the AutoSetting object; "1" means on
            // and "0" means off.
            string issplitdish = this.chkSinglePrint.Checked == true ? "1" : "0";
             IniFileHelper.SetLocalSysParam("para", configName, issplitdish, System.Windows.Forms.Application.StartupPath + "\\Data\\HidePara.ini");
              string configName2 = "isPrintDishTypeName";
             string val = this.chkSinglePrintSmallTypeNm.Checked == true ? "1" : "0";
             IniFileHelper.SetLocalSysParam("para", configName2,val, System.Windows.Forms.Application.StartupPath + "\\Data\\HidePara.ini");
            // Written last, after both ini keys are set.
            ClientConfig.Current.SaveLocalSetting(this._autoSetting);
            return true;
        }


        //选择品项图片文件路径
        private void btn_sys_PicturePath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "请选择文件路径";
            // Only a confirmed folder choice replaces the read-only picture path box.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.txt_sys_SlePicturePath.Text = dialog.SelectedPath;
            }
        }
       

        //增加广告图片
        private void btnAddAdvertPicture_Click(object sender, EventArgs e)
        {
            string fileName = string.Empty;
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory;
            openFile.Filter = "All Image Files|JPG Files(*.JPG);*.JPG;GIF Files(*.GIF);*.GIF;BMP Files(*.BMP);*.BMP";
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                fileName = openFile.FileName;
                // Needs the DataTable that SetDataToDataGridView bound at load, with its
                // "fileName" column. Each chosen file's full path is added as a new row at the
                // end.
                DataTable table = this.dgvAdvertPicture.DataSource as DataTable;
                DataRow row = table.NewRow();
                row["fileName"] = openFile.FileName;
                table.Rows.Add(row);
                this.dgvAdvertPicture.DataSource = table;
                this.dgvAdvertPicture.EndEdit();
            }
        }
        //删除广告图片
        private void btnDelAdvertPicture_Click(object sender, EventArgs e)
        {
            // Removes the focused row; the same file path can appear in more than one row.
            if (this.dgvAdvertPicture.CurrentRow != null)
            {
                this.dgvAdvertPicture.Rows.Remove(this.dgvAdvertPicture.CurrentRow);
            }
            this.dgvAdvertPicture.EndEdit();
        }
        //广告图片上移
        private void btnUpAdvertPicture_Click(object sender, EventArgs e)
        {
            if (this.dgvAdvertPicture.CurrentRow == null)
            {
                return;
            }
            // The first row cannot move up, and a row with an empty file name stops the move.
            if (this.dgvAdvertPicture.Rows.IndexOf(this.dgvAdvertPicture.CurrentRow) <= 0)
            {
                return;
            }
            if (this.dgvAdvertPicture.CurrentRow.Cells["filename"].Value == null || this.dgvAdvertPicture.CurrentRow.Cells["filename"].Value.ToString() == "") //如果当前行是空则结束；
                return;
            string tempFilePath = this.dgvAdvertPicture.CurrentRow.Cells["filename"].Value.ToString();
            // Swaps the file names of the current row and the row above, then moves focus up so
            // repeated clicks keep moving the same file.
            this.dgvAdvertPicture.CurrentRow.Cells["filename"].Value = this.dgvAdvertPicture.Rows[this.dgvAdvertPicture.CurrentRow.Index - 1].Cells["filename"].Value;
            this.dgvAdvertPicture.Rows[this.dgvAdvertPicture.CurrentRow.Index - 1].Cells["filename"].Value = tempFilePath;
            this.dgvAdvertPicture.CurrentCell = this.dgvAdvertPicture[0, this.dgvAdvertPicture.CurrentRow.Index - 1];
        }
        //广告图片下移
        private void btnDownAdvertPicture_Click(object sender, EventArgs e)
        {
            if (this.dgvAdvertPicture.CurrentRow == null)
            {
                return;
            }
            // The last row cannot move down.
            if (this.dgvAdvertPicture.Rows.IndexOf(this.dgvAdvertPicture.CurrentRow) == this.dgvAdvertPicture.RowCount - 1)
            {
                return;
            }
            if (this.dgvAdvertPicture.CurrentRow.Cells["filename"].Value == null || this.dgvAdvertPicture.CurrentRow.Cells["filename"].Value.ToString() == "") //如果当前行是空则结束；
                return;
            string tempFilePath = this.dgvAdvertPicture.CurrentRow.Cells["filename"].Value.ToString();
            // Swaps the file names with the row below and moves focus down, mirroring the up
            // handler.
            this.dgvAdvertPicture.CurrentRow.Cells["filename"].Value = this.dgvAdvertPicture.Rows[this.dgvAdvertPicture.CurrentRow.Index + 1].Cells["filename"].Value;
            this.dgvAdvertPicture.Rows[this.dgvAdvertPicture.CurrentRow.Index + 1].Cells["filename"].Value = tempFilePath;
            this.dgvAdvertPicture.CurrentCell = this.dgvAdvertPicture[0, this.dgvAdvertPicture.CurrentRow.Index + 1];
        }

        /// <summary>
        /// Splits an '&amp;'-separated string into one row per non-empty entry and binds it as a
        /// DataTable. The grid's columns are replaced with a single text column named after the
        /// DataTable column, keeping the width of the old first column. A null string gives an
        /// empty table. For example, "a.jpg&amp;&amp;b.jpg&amp;" gives two rows.
        /// </summary>
        private void SetDataToDataGridView(DataGridView dgv, string name,  string headText, string content, bool isEdit = true)
        {
            if (content == null)
            {
                content = "";
            }
            string[] tempArray = content.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
            DataTable dt = new DataTable();
            dt.Columns.AddRange(new DataColumn[] { new DataColumn() { ColumnName = name, DataType = typeof(string) } });
            foreach (var s in tempArray)
            {
                DataRow row = dt.NewRow();
                row[name] = s;
                dt.Rows.Add(row);
            }
            // Read before clearing, so the grid must already have at least one column, such as the
            // designer's 630-pixel column.
            int width = dgv.Columns[0].Width;
            dgv.Columns.Clear();
            dgv.AutoGenerateColumns = false;
            dgv.Columns.AddRange(new DataGridViewColumn[] {
                                new DataGridViewTextBoxColumn(){
                                    Name = name,
                                    DataPropertyName = name,
                                    HeaderText = headText,
                                    Width=width
                                }
                            });

            dgv.DataSource = dt;
        }
        #endregion

        #endregion

        //品项定位
        private void btnDishPositioning_Click(object sender, EventArgs e)
        {
            // The per-dish option opens the dish position dialog. The series and type options both
            // open the series position dialog.
            if (this.rdbDish.Checked)
            {
                FrmDishPosition frmDish = new FrmDishPosition();
                frmDish.ShowDialog();
                return;
            }
            FrmDishSeriesPosition frm = new FrmDishSeriesPosition();
            frm.ShowDialog();
        }

        private void btnFaceSetting_Click(object sender, EventArgs e)
        {
        }

        private void btnfaceQD_Click(object sender, EventArgs e)
        {
        }

        //设备提供商选择
        private void btnTechSupport_Click(object sender, EventArgs e)
        {
            try
            {
                // The WinHasInit flag on the shared face context makes Init run only once. Later
                // clicks go straight to the provider settings.
                if (!FaceContextServices.Current.WinHasInit)
                {
                    Logger.LogFaceManager(string.Format("[01 FaceManagerExWithPay.Init()] 自助大屏，刷脸设备初始化：{0}", _autoSetting.WinFaceDeviceName));
                    FaceManagerExWithPay.Init();
                    FaceContextServices.Current.WinHasInit = true;
                }
                FaceManagerExWithPay.OpenSetting();
            }
            catch (Exception ex)
            {
                // Failures are logged and the full exception text is shown, so the settings form
                // stays open.
                Logger.ErrorLog("设备提供商选择方法调用发生异常", ex);
                MsgBox.Information(ex.ToString(), "");
            }
        }

        //会员设置
        private void btnVipCardSetting_Click(object sender, EventArgs e)
        {
            FrmVipCardSetting frm = new FrmVipCardSetting();
            frm.ShowDialog();
        }

        private void chkOpenCardPay_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkOpenCardPay.Checked)
            {
                // Card payment needs both IC card settings. Unchecking fires this handler again,
                // but it does nothing when the box is unchecked.
                string port = ClientConfig.Current.GetSetting("Member.Vip_ic_port");
                string machine = ClientConfig.Current.GetSetting("Member.Vip_ic_machine");
                if(string.IsNullOrWhiteSpace(port) || string.IsNullOrWhiteSpace(machine))
                {
                    MsgBox.Information("请先设置IC卡参数！", "提示");
                    this.chkOpenCardPay.Checked = false;
                    
                }
            }
        }

        //下载菜品图片
        private void btnDownDishPicture_Click(object sender, EventArgs e)
        {
            try
            {
                // The server replies with a JSON array of strings. An empty reply, bad JSON or an
                // empty array each show a message and stop before the download dialog.
                var resultJson = ServerBll.Current.GetDishPicFileList();
                if(string.IsNullOrEmpty(resultJson))
                {
                    MsgBox.Information(string.Format("服务器未返回数据,请稍后重试!"), "");
                    return;
                }
                List<string> result = new List<string>();
                try
                {
                    result = JsonConvert.DeserializeObject<List<string>>(resultJson);
                }
                catch(Exception ex)
                {
                    MsgBox.Information(string.Format("解析总部菜品图片信息:{0}出错,请检查数据!{1}", resultJson, ex.Message), "");
                    return;
                }
                if (result.Count == 0)
                {
                    MsgBox.Information(string.Format("未查询到总部菜品图片信息,请在总部-品项信息内维护图片后在进行下载!"), "");
                    return;
                }
                FrmDownLoadDishPic frm = new FrmDownLoadDishPic(result);
                frm.ShowDialog();
                // Only a Yes result points the picture path at the default download folder. The
                // path is written on the next save.
                if (frm.DialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    this.txt_sys_SlePicturePath.Text = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dishphoto");
                    MsgBox.Information("下载图片完成,菜品图片目录指定到系统默认下载目录", "");
                }
            }
            catch(Exception ex)
            {
                MsgBox.Information("下载图片出错:" + ex.Message, "");
            }
        }

        private void btnlogo2path_Click(object sender, EventArgs e)
        {
            // The chosen file path is copied into the box. Save checks again that the file exists.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "图片文件|*.jpg;*.png;";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.txtLogo2.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// 定义Esc为退出
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Catches Escape at the command key stage, before any control or the KeyDown handler
            // sees it, and returns true to mark it handled.
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
