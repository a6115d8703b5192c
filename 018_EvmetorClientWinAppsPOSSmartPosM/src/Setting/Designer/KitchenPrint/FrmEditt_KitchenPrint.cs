/*
 * Hosts the dialog for editing one kitchen-print scheme, which holds two groups of kitchen and
 * manufacture printer settings that map to a KitPrintSchemesData and its nested KitData1. The
 * caller assigns KitchenPrintSchemes before showing the form. OnLoad then runs InitFace, which
 * docks four setting panels into the designer group boxes, fills them through InitData and greys
 * out switched-off sections with SetEnabled. On confirm, SaveData validates the first group and
 * writes it straight into the assigned object, then SaveKitData validates the second-group panels
 * and stores them in KitData1. The form closes only when both steps succeed, and validation
 * reports the first problem it finds in the red notice label.
 */
using System;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintKitchen;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System.Collections.Generic;
using Microsoft.Common.ShareModel;
using System.Linq.Expressions;
using Microsoft.WinControls.Default;
using KeyBoard = Microsoft.WinControls.Default.KeyBoard;
using System.Runtime.Remoting.Messaging;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint
{
    public partial class FrmEditt_KitchenPrint : Microsoft.WinControls.Base.FlatMaskBase
    {
        /// <summary>
        /// Only builds the designer controls. The setting panels are created later in InitFace
        /// during load, so the panel fields stay null until the form has loaded, and calling
        /// InitData or SetEnabled before then would dereference null panels.
        /// </summary>
        public FrmEditt_KitchenPrint()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Scheme being edited. SaveData writes into this same object rather than a copy, so the
        /// caller sees confirmed changes through its own reference. It must be non-null before load
        /// for InitData to fill anything, and before confirm for saving to succeed.
        /// </summary>
        private SmartPosPro.LocalMode.PrintKitchen.KitPrintSchemesData _kitchenPrintSchemes;
        public SmartPosPro.LocalMode.PrintKitchen.KitPrintSchemesData KitchenPrintSchemes
        {
            get => _kitchenPrintSchemes;
            set => _kitchenPrintSchemes = value;
        }

        /// <summary>
        /// Runs InitFace after the base load handling, so KitchenPrintSchemes has to be assigned
        /// before the form is shown. Assigning it later changes nothing on screen unless InitData
        /// is called again.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }

        /// <summary>
        /// Escape sets DialogResult to Cancel, which closes a modal dialog the same way the cancel
        /// button does.
        /// </summary>
        private void frm_keyUp(object sender, KeyEventArgs e)
        {
            Keys temp_key = e.KeyCode;
            switch (temp_key)
            {
                case Keys.Return:
                    break;

                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }


        /// <summary>
        /// The plain fields hold the panels fed from KitchenPrintSchemes itself; the fields ending
        /// in 1 hold the panels fed from and saved to KitData1.
        /// </summary>
        FrmSet_KitchenPrintSetting kitchenPrintSetting;
        FrmSet_KitchenPrintSetting kitchenPrintSetting1;
        FrmSet_KitchenPrintFontSetting m_kitchenPrintFontSetting;

        FrmSet_ManufacturePrintSetting manufacturePrintSetting;
        FrmSet_ManufacturePrintSetting manufacturePrintSetting1;
        FrmSet_KitchenPrintFontSetting m_manufacturePrintFontSetting;

        #region 样式初始化

        /// <summary>
        /// Delegates keyboard styling to SysUIAssistor, passing the keyboard cast to
        /// KeyBoardDefault with as, so a keyboard of any other type arrives there as null.
        /// </summary>
        public void SetKeyBoardStyleHandler(KeyBoard.KeyBoardIcon _keyBoardIcon, KeyBoard.KeyBoardBase _keyBoard)
        {
            SysUIAssistor.SetDefaultKeyboardStyle(_keyBoard as KeyBoard.KeyBoardDefault, true);
        }

        private bool keyBoard_keyPress(Microsoft.WinControls.Default.KeyBoard.KeyBoardBase _keyboard, object _key, string _keyCode)
        {
            bool result = false;
            if (_keyCode == "enter")
            {
                string controlName = _keyboard.LinkControl.Name;
            }
            return result;
        }

        #endregion

        #region 事件处理
        /// <summary>
        /// 按钮单击事件处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttons_click(object sender, EventArgs e)
        {

            // Logs the module tag, control name and caption. The format string puts argument 0
            // last, so a confirm click logs as "点击[btnConfirm]按钮[确定]:KitchenPrint".
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "KitchenPrint", (sender as Control).Name, (sender as Control).Text), GLogEnum.View);
            // Dispatches on the control Name set in the designer. Renaming either button without
            // updating these strings leaves its click doing nothing but the log and SetEnabled.
            switch ((sender as Control).Name)
            {
                case "btnConfirm":
                    #region 保存
                    SaveData();
                    #endregion
                    break;

                case "btnCancel":
                    #region 取消
                    {
                        DialogResult = DialogResult.Cancel;
                    }
                    #endregion
                    break;
            }
            // Runs after either button, including after a failed save, so panels whose switch is
            // off are greyed again.
            SetEnabled();
        }

        #endregion

        #region 初始化操作

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitFace()
        {

            // Each first-group panel gets this form and 0. The order matters because InitData
            // writes into these panels and SetEnabled reads all four, so both calls must come
            // after every panel exists.
            kitchenPrintSetting = new FrmSet_KitchenPrintSetting(this, 0);
            kitchenPrintSetting.Dock = DockStyle.Fill;
            this.gbKitchenPrintSetting.Controls.Add(kitchenPrintSetting);

            // Second-group kitchen panel, created with 1 and filled from KitData1.
            kitchenPrintSetting1 = new FrmSet_KitchenPrintSetting(this, 1);
            kitchenPrintSetting1.Dock = DockStyle.Fill;
            this.gbKitchenPrintSetting1.Controls.Add(kitchenPrintSetting1);



            // The manufacture panels mirror the kitchen ones, with 0 for the first group and 1 for
            // the second.
            manufacturePrintSetting = new FrmSet_ManufacturePrintSetting(this, 0);
            manufacturePrintSetting.Dock = DockStyle.Fill;
            this.gbManufacturePrintSetting.Controls.Add(manufacturePrintSetting);

            manufacturePrintSetting1 = new FrmSet_ManufacturePrintSetting(this, 1);
            manufacturePrintSetting1.Dock = DockStyle.Fill;
            this.gbManufacturePrintSetting1.Controls.Add(manufacturePrintSetting1);
            // InitData already ends with SetEnabled, so the following call repeats the same
            // greying.
            InitData();
            SetEnabled();

        }




        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData()
        {
            // With no scheme assigned, every control keeps its designer or panel default and only
            // SetEnabled runs.
            if (KitchenPrintSchemes != null)
            {//厨打方案第一组
                // The scheme number goes into a disabled, hidden, read-only NumericUpDown, yet
                // ValidataInput still requires its Text to be non-empty.
                this.txtKitPrintSchemeNo.Text = KitchenPrintSchemes.KitPrintSchemeNo;
                this.txtKitPrintSchemeName.Text = KitchenPrintSchemes.KitPrintSchemeName;


                // Flags are stored as integers and only the value 1 turns a switch on; 0, 2 or any
                // other value leaves it off.
                this.kitchenPrintSetting.swReceiptOpen.Checked = KitchenPrintSchemes.IsEnableKitPrint == 1 ? true : false;
                this.kitchenPrintSetting.chkPrintItemUnit.Checked = KitchenPrintSchemes.IsKitPrintItemUnit == 1 ? true : false;
                this.kitchenPrintSetting.numprinterNoteCount.Value = KitchenPrintSchemes.KitPrintCopies;

                // SetCurrentItem is passed true as its second argument for both paper width and
                // printer type. printerType is also set directly because ValidataInput and
                // SaveData branch on that field rather than on the selector.
                this.kitchenPrintSetting.thcReceiptPrintSize.SetCurrentItem(KitchenPrintSchemes.KitPrintPaperWidth, true);
                this.kitchenPrintSetting.thcReceiptPrintType.SetCurrentItem(KitchenPrintSchemes.KitPrinterTypeValue, true);
                this.kitchenPrintSetting.printerType = KitchenPrintSchemes.KitPrinterType;
                // The first group selects its bill type by matching the enum's integer, as a
                // string, against the combo's ComItemData values. For example, an enum value of 2
                // selects the item whose Value is "2". The second group sets SelectedValue
                // directly in kitPrintinitData instead.
                SetComboBoxKitPrintBillType(kitchenPrintSetting.cmbPrintBillType, ((int)KitchenPrintSchemes.KitPrintBillType).ToString());
                this.manufacturePrintSetting.swReceiptOpen.Checked = KitchenPrintSchemes.IsEnableManuf == 1 ? true : false;
                this.manufacturePrintSetting.chkPrintItemUnit.Checked = KitchenPrintSchemes.IsManufPrintItemUnit == 1 ? true : false;
                this.manufacturePrintSetting.numprinterNoteCount.Value = KitchenPrintSchemes.ManufCopies;

                this.manufacturePrintSetting.thcReceiptPrintSize.SetCurrentItem(KitchenPrintSchemes.ManufPaperWidth, true);
                this.manufacturePrintSetting.thcReceiptPrintType.SetCurrentItem(KitchenPrintSchemes.ManufPrinterTypeValue, true);
                this.manufacturePrintSetting.printerType = KitchenPrintSchemes.ManufPrinterType;
                SetComboBoxKitPrintBillType(manufacturePrintSetting.cmbPrintBillType, ((int)KitchenPrintSchemes.ManufBillType).ToString());
                // Only TCP fills the IP and port fields. WIN and every other printer type fall
                // through default into the Windows printer name and print-model fields, so the
                // fields of the branch not taken keep whatever the panel set up.
                switch (KitchenPrintSchemes.KitPrinterType)
                {
                    case PrinterTypeEnum.TCP:
                        kitchenPrintSetting.mtbIp.Text = KitchenPrintSchemes.KitPrinterIP;
                        kitchenPrintSetting.cmbPricingScalePort.comboBox.Text = KitchenPrintSchemes.KitPrinterPort;
                        break;
                    case PrinterTypeEnum.WIN:
                    default:
                        kitchenPrintSetting.cmbReceiptPrintName.comboBox.Text = KitchenPrintSchemes.KitPrinter;
                        kitchenPrintSetting.WinPrintType.comboBox.Text = KitchenPrintSchemes.KitPrintWinPrintModelValue;
                        break;
                }
                // Same split for the manufacture printer, chosen independently of the kitchen
                // printer type.
                switch (KitchenPrintSchemes.ManufPrinterType)
                {
                    case PrinterTypeEnum.TCP:
                        manufacturePrintSetting.mtbIp.Text = KitchenPrintSchemes.ManufPrinterIP;
                        manufacturePrintSetting.cmbPricingScalePort.comboBox.Text = KitchenPrintSchemes.ManufPrinterPort;
                        break;
                    case PrinterTypeEnum.WIN:
                    default:
                        manufacturePrintSetting.cmbReceiptPrintName.comboBox.Text = KitchenPrintSchemes.ManufPrinter;
                        manufacturePrintSetting.WinPrintType.comboBox.Text = KitchenPrintSchemes.ManufWinPrintModelValue;
                        break;
                }



                //厨打方案第二组
                if (KitchenPrintSchemes.KitData1 != null)
                {
                    // The second-group panels are filled only when KitData1 exists. Otherwise they
                    // keep their defaults, and SaveKitData later creates a new KitData1 from them.
                    kitPrintinitData(KitchenPrintSchemes.KitData1, kitchenPrintSetting1, manufacturePrintSetting1);
                }
            }


            SetEnabled();
        }



        /// <summary>
        /// Fills one kitchen panel and one manufacture panel from any scheme object, and does
        /// nothing on null. Unlike the first-group code in InitData, it also sets PrintSize from
        /// the stored paper widths. SaveKitData reads PrintSize back, so an unchanged width is
        /// written back as it was.
        /// </summary>
        public void kitPrintinitData(SmartPosPro.LocalMode.PrintKitchen.KitPrintSchemesData kitPrintSchemesData, FrmSet_KitchenPrintSetting kitchenPrintSetting, FrmSet_ManufacturePrintSetting manufacturePrintSetting)
        {
            if (kitPrintSchemesData != null)
            {



                kitchenPrintSetting.swReceiptOpen.Checked = kitPrintSchemesData.IsEnableKitPrint == 1 ? true : false;
                kitchenPrintSetting.chkPrintItemUnit.Checked = kitPrintSchemesData.IsKitPrintItemUnit == 1 ? true : false;
                kitchenPrintSetting.numprinterNoteCount.Value = kitPrintSchemesData.KitPrintCopies;

                kitchenPrintSetting.thcReceiptPrintSize.SetCurrentItem(kitPrintSchemesData.KitPrintPaperWidth, true);
                kitchenPrintSetting.thcReceiptPrintType.SetCurrentItem(kitPrintSchemesData.KitPrinterTypeValue, true);
                kitchenPrintSetting.printerType = kitPrintSchemesData.KitPrinterType;
                kitchenPrintSetting.cmbPrintBillType.comboBox.SelectedValue = (int)kitPrintSchemesData.KitPrintBillType;

                //初始设置打印数控制打印
                kitchenPrintSetting.PrintSize = kitPrintSchemesData.KitPrintPaperWidth;
                // The manufacture panel takes the same kinds of values from the Manuf fields, with
                // the same rule that only 1 turns a switch on.
                manufacturePrintSetting.swReceiptOpen.Checked = kitPrintSchemesData.IsEnableManuf == 1 ? true : false;
                manufacturePrintSetting.chkPrintItemUnit.Checked = kitPrintSchemesData.IsManufPrintItemUnit == 1 ? true : false;
                manufacturePrintSetting.numprinterNoteCount.Value = kitPrintSchemesData.ManufCopies;

                manufacturePrintSetting.thcReceiptPrintSize.SetCurrentItem(kitPrintSchemesData.ManufPaperWidth, true);
                manufacturePrintSetting.thcReceiptPrintType.SetCurrentItem(kitPrintSchemesData.ManufPrinterTypeValue, true);
                manufacturePrintSetting.printerType = kitPrintSchemesData.ManufPrinterType;
                manufacturePrintSetting.cmbPrintBillType.comboBox.SelectedValue = (int)kitPrintSchemesData.ManufBillType;
                manufacturePrintSetting.PrintSize = kitPrintSchemesData.ManufPaperWidth;
                //厨打
                switch (kitPrintSchemesData.KitPrinterType)
                {
                    case PrinterTypeEnum.TCP:
                        kitchenPrintSetting.mtbIp.Text = kitPrintSchemesData.KitPrinterIP;
                        kitchenPrintSetting.cmbPricingScalePort.comboBox.Text = kitPrintSchemesData.KitPrinterPort;
                        break;
                    case PrinterTypeEnum.WIN:
                    default:
                        kitchenPrintSetting.cmbReceiptPrintName.comboBox.Text = kitPrintSchemesData.KitPrinter;
                        kitchenPrintSetting.WinPrintType.comboBox.Text = kitPrintSchemesData.KitPrintWinPrintModelValue;
                        break;
                }
                //出品
                switch (kitPrintSchemesData.ManufPrinterType)
                {
                    case PrinterTypeEnum.TCP:
                        manufacturePrintSetting.mtbIp.Text = kitPrintSchemesData.ManufPrinterIP;
                        manufacturePrintSetting.cmbPricingScalePort.comboBox.Text = kitPrintSchemesData.ManufPrinterPort;
                        break;
                    case PrinterTypeEnum.WIN:
                    default:
                        manufacturePrintSetting.cmbReceiptPrintName.comboBox.Text = kitPrintSchemesData.ManufPrinter;
                        manufacturePrintSetting.WinPrintType.comboBox.Text = kitPrintSchemesData.ManufWinPrintModelValue;
                        break;
                }
            }

        }

        /// <summary>
        /// 控制内容输入
        /// </summary>
        private bool ValidataInput()
        {
            // Checks run in a fixed order and stop at the first failure, which sets the notice
            // text, shows the label and usually moves focus. The scheme number and name are
            // checked only here and are shared with the second group.
            if (string.IsNullOrEmpty(this.txtKitPrintSchemeNo.Text))
            {
                lblNotise.Text = "请输入方案编号";
                lblNotise.Visible = true;
                this.txtKitPrintSchemeNo.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(this.txtKitPrintSchemeName.Text))
            {
                lblNotise.Text = "请输入方案名称";
                lblNotise.Visible = true;
                this.txtKitPrintSchemeName.Focus();
                return false;
            }
            // Printer checks apply only to sections whose switch is on, so a switched-off section
            // may hold an empty or malformed IP and still pass.
            if (kitchenPrintSetting.swReceiptOpen.Checked)
            {
                // A TCP printer needs a non-empty IP that passes IPCheck and then a port that
                // passes PortCheck. A WIN printer only needs a selected printer name, and any
                // other printerType value passes with no printer checks.
                if (kitchenPrintSetting.printerType == PrinterTypeEnum.TCP)
                {
                    if (string.IsNullOrEmpty(kitchenPrintSetting.mtbIp.Text))
                    {
                        lblNotise.Text = "请输入厨打打印机IP地址";
                        lblNotise.Visible = true;
                        kitchenPrintSetting.mtbIp.Focus();
                        return false;
                    }
                    if (IPCheck(kitchenPrintSetting.mtbIp.Text) == false)
                    {
                        lblNotise.Text = "IP地址不正确";
                        lblNotise.Visible = true;
                        kitchenPrintSetting.mtbIp.Focus();
                        return false;
                    }
                    if (PortCheck(kitchenPrintSetting.cmbPricingScalePort.comboBox.Text) == false)
                    {
                        lblNotise.Text = "端口正确的取值范围是1024-65535";
                        lblNotise.Visible = true;
                        kitchenPrintSetting.mtbIp.Focus();
                        return false;
                    }
                }
                if (kitchenPrintSetting.printerType == PrinterTypeEnum.WIN)
                {
                    if (string.IsNullOrEmpty(kitchenPrintSetting.cmbReceiptPrintName.comboBox.Text))
                    {
                        lblNotise.Text = "请选择厨打打印机";
                        lblNotise.Visible = true;
                        return false;
                    }
                }
            }
            // The manufacture section runs the same checks, using its own switch and printer type.
            if (manufacturePrintSetting.swReceiptOpen.Checked)
            {
                if (manufacturePrintSetting.printerType == PrinterTypeEnum.TCP)
                {
                    if (string.IsNullOrEmpty(manufacturePrintSetting.mtbIp.Text))
                    {
                        lblNotise.Text = "请输入厨打打印机IP地址";
                        lblNotise.Visible = true;
                        manufacturePrintSetting.mtbIp.Focus();
                        return false;
                    }
                    if (IPCheck(manufacturePrintSetting.mtbIp.Text) == false)
                    {
                        lblNotise.Text = "IP地址不正确";
                        lblNotise.Visible = true;
                        manufacturePrintSetting.mtbIp.Focus();
                        return false;
                    }
                    if (PortCheck(manufacturePrintSetting.cmbPricingScalePort.comboBox.Text) == false)
                    {
                        lblNotise.Text = "端口正确的取值范围是1024-65535";
                        lblNotise.Visible = true;
                        manufacturePrintSetting.mtbIp.Focus();
                        return false;
                    }
                }
                if (manufacturePrintSetting.printerType == PrinterTypeEnum.WIN)
                {
                    if (string.IsNullOrEmpty(manufacturePrintSetting.cmbReceiptPrintName.comboBox.Text))
                    {
                        lblNotise.Text = "请选择出品打印机";
                        lblNotise.Visible = true;
                        return false;
                    }
                }
            }


            return true;
        }

        /// <summary>
        /// 控制内容输入
        /// </summary>
        /// <returns></returns>
        private bool ValidataInput(FrmSet_KitchenPrintSetting frmSet_KitchenPrintSetting, FrmSet_ManufacturePrintSetting frmSet_ManufacturePrintSetting)
        {


            // Repeats the printer checks for a given panel pair but skips the scheme number and
            // name, which the parameterless overload has already checked. SaveKitData calls it for
            // the second group.
            if (frmSet_KitchenPrintSetting.swReceiptOpen.Checked)
            {
                if (frmSet_KitchenPrintSetting.printerType == PrinterTypeEnum.TCP)
                {
                    if (string.IsNullOrEmpty(frmSet_KitchenPrintSetting.mtbIp.Text))
                    {
                        lblNotise.Text = "请输入厨打打印机IP地址";
                        lblNotise.Visible = true;
                        frmSet_KitchenPrintSetting.mtbIp.Focus();
                        return false;
                    }
                    if (IPCheck(frmSet_KitchenPrintSetting.mtbIp.Text) == false)
                    {
                        lblNotise.Text = "IP地址不正确";
                        lblNotise.Visible = true;
                        frmSet_KitchenPrintSetting.mtbIp.Focus();
                        return false;
                    }
                    if (PortCheck(frmSet_KitchenPrintSetting.cmbPricingScalePort.comboBox.Text) == false)
                    {
                        lblNotise.Text = "端口正确的取值范围是1024-65535";
                        lblNotise.Visible = true;
                        frmSet_KitchenPrintSetting.mtbIp.Focus();
                        return false;
                    }
                }
                if (frmSet_KitchenPrintSetting.printerType == PrinterTypeEnum.WIN)
                {
                    if (string.IsNullOrEmpty(frmSet_KitchenPrintSetting.cmbReceiptPrintName.comboBox.Text))
                    {
                        lblNotise.Text = "请选择厨打打印机";
                        lblNotise.Visible = true;
                        return false;
                    }
                }
            }
            if (frmSet_ManufacturePrintSetting.swReceiptOpen.Checked)
            {
                if (frmSet_ManufacturePrintSetting.printerType == PrinterTypeEnum.TCP)
                {
                    if (string.IsNullOrEmpty(frmSet_ManufacturePrintSetting.mtbIp.Text))
                    {
                        lblNotise.Text = "请输入厨打打印机IP地址";
                        lblNotise.Visible = true;
                        frmSet_ManufacturePrintSetting.mtbIp.Focus();
                        return false;
                    }
                    if (IPCheck(frmSet_ManufacturePrintSetting.mtbIp.Text) == false)
                    {
                        lblNotise.Text = "IP地址不正确";
                        lblNotise.Visible = true;
                        frmSet_ManufacturePrintSetting.mtbIp.Focus();
                        return false;
                    }
                    if (PortCheck(frmSet_ManufacturePrintSetting.cmbPricingScalePort.comboBox.Text) == false)
                    {
                        lblNotise.Text = "端口正确的取值范围是1024-65535";
                        lblNotise.Visible = true;
                        frmSet_ManufacturePrintSetting.mtbIp.Focus();
                        return false;
                    }
                }
                if (frmSet_ManufacturePrintSetting.printerType == PrinterTypeEnum.WIN)
                {
                    if (string.IsNullOrEmpty(frmSet_ManufacturePrintSetting.cmbReceiptPrintName.comboBox.Text))
                    {
                        lblNotise.Text = "请选择出品打印机";
                        lblNotise.Visible = true;
                        return false;
                    }
                }
            }



            return true;
        }

        /// <summary>
        /// 判断IP地址
        /// </summary>
        /// <param name="IP"></param>
        /// <returns></returns>
        private bool IPCheck(string IP)
        {
            if (!string.IsNullOrEmpty(IP) && System.Text.RegularExpressions.Regex.IsMatch(IP, @"^((?:(?:25[0-5]|2[0-4]\d|((1\d{2})|([1-9]?\d)))\.){3}(?:25[0-5]|2[0-4]\d|((1\d{2})|([1-9]?\d))))$"))
                return true;
            return false;
        }

        private bool PortCheck(string Port)
        {
            int n = 0;
            // Accepts only whole numbers from 1024 to 65535 that int.TryParse can read. For
            // example, "9100" passes, while "80", "70000" and "abc" fail; the lower bound rejects
            // every port below 1024.
            if (string.IsNullOrEmpty(Port) || !int.TryParse(Port, out n) || n < 1024 || n > 65535)
            { return false; }

            return true;
        }

        /// <summary>
        /// 保存信息
        /// </summary>
        private void SaveData()
        {
            // One try block covers validation and both groups. Any exception, including the one
            // raised when KitchenPrintSchemes is null, is shown as a save-failed prompt and leaves
            // the form open.
            try
            {
                if (!ValidataInput())
                {
                    return;
                }

                // This is the caller's object itself, so every assignment below is visible to the
                // caller immediately, before the second group is validated. If SaveKitData then
                // fails, the first group's values stay written while the dialog remains open.
                Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintKitchen.KitPrintSchemesData data = KitchenPrintSchemes;

                data.KitPrintSchemeNo = txtKitPrintSchemeNo.Text;
                data.KitPrintSchemeName = txtKitPrintSchemeName.Text;

                data.IsEnableKitPrint = kitchenPrintSetting.swReceiptOpen.Checked ? 1 : 0;
                data.IsKitPrintItemUnit = kitchenPrintSetting.chkPrintItemUnit.Checked ? 1 : 0;
                data.KitPrinterType = kitchenPrintSetting.printerType;
                // An empty PrintSize keeps the width already stored on the scheme, so a panel that
                // reports no size does not blank the stored width.
                data.KitPrintPaperWidth = kitchenPrintSetting.PrintSize == "" ? data.KitPrintPaperWidth : kitchenPrintSetting.PrintSize;
                data.KitPrintCopies = kitchenPrintSetting.numprinterNoteCount.Value;
                //新增单据类型
                data.KitPrintBillType = GetComboBoxBillType(kitchenPrintSetting.cmbPrintBillType) ?? data.KitPrintBillType;

                // Only the fields of the chosen connection are overwritten. Switching from TCP to
                // WIN leaves the old IP and port on the object, and switching the other way leaves
                // the old printer name.
                if (kitchenPrintSetting.printerType == PrinterTypeEnum.TCP)
                {
                    data.KitPrinterIP = kitchenPrintSetting.mtbIp.Text;
                    data.KitPrinterPort = kitchenPrintSetting.cmbPricingScalePort.comboBox.Text;
                }
                else if (kitchenPrintSetting.printerType == PrinterTypeEnum.WIN)
                {
                    // The print model is saved as the value GetWinPrintTypeValue maps from the
                    // trimmed combo text, while loading fills the combo from
                    // KitPrintWinPrintModelValue.
                    data.KitPrintWinPrintModel = kitchenPrintSetting.GetWinPrintTypeValue(kitchenPrintSetting.WinPrintType.comboBox.Text.Trim());
                    data.KitPrinter = kitchenPrintSetting.cmbReceiptPrintName.comboBox.Text;
                }

                // Manufacture settings are copied under the same switch, copies, bill-type and
                // connection rules as the kitchen ones above.
                data.IsEnableManuf = manufacturePrintSetting.swReceiptOpen.Checked ? 1 : 0;
                data.IsManufPrintItemUnit = manufacturePrintSetting.chkPrintItemUnit.Checked ? 1 : 0;
                data.ManufPrinterType = manufacturePrintSetting.printerType;
                data.ManufPaperWidth = manufacturePrintSetting.PrintSize == "" ? data.KitPrintPaperWidth : manufacturePrintSetting.PrintSize;
                data.ManufCopies = manufacturePrintSetting.numprinterNoteCount.Value;
                //新增单据类型
                data.ManufBillType = GetComboBoxBillType(manufacturePrintSetting.cmbPrintBillType) ?? data.ManufBillType;

                if (manufacturePrintSetting.printerType == PrinterTypeEnum.TCP)
                {
                    data.ManufPrinterIP = manufacturePrintSetting.mtbIp.Text;
                    data.ManufPrinterPort = manufacturePrintSetting.cmbPricingScalePort.comboBox.Text;
                }
                else if (manufacturePrintSetting.printerType == PrinterTypeEnum.WIN)
                {
                    data.ManufWinPrintModel = manufacturePrintSetting.GetWinPrintTypeValue(manufacturePrintSetting.WinPrintType.comboBox.Text.Trim());
                    data.ManufPrinter = manufacturePrintSetting.cmbReceiptPrintName.comboBox.Text;
                }

                // The dialog closes only when the second group also validates and saves. Success
                // sets DialogResult to Cancel, the same result the cancel button and Escape
                // produce.
                if (SaveKitData(kitchenPrintSetting1, manufacturePrintSetting1))
                {
                    DialogResult = DialogResult.Cancel;
                }
            }
            catch (Exception err)
            {
                SysUIAssistor.ShowPrompt("保存失败", err.Message);
            }
        }

        /// <summary>
        /// Returns false on failed validation, or on an exception, which it reports itself. A true
        /// result means KitData1 now holds the second-group values.
        /// </summary>
        private bool SaveKitData(FrmSet_KitchenPrintSetting frmSet_KitchenPrintSetting, FrmSet_ManufacturePrintSetting frmSet_ManufacturePrintSetting)
        {
            try
            {
                if (!ValidataInput(frmSet_KitchenPrintSetting, frmSet_ManufacturePrintSetting))
                {
                    return false;
                }

                // Reuses the existing KitData1 or starts a new one, so the first save of a scheme
                // without a second group creates it. A new object supplies its own defaults for
                // the fields kept by the empty-PrintSize and null-bill-type fallbacks.
                Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintKitchen.KitPrintSchemesData data = this.KitchenPrintSchemes.KitData1 ?? new SmartPosPro.LocalMode.PrintKitchen.KitPrintSchemesData();

                // Both groups take the scheme number and name from the same pair of text boxes.
                data.KitPrintSchemeNo = txtKitPrintSchemeNo.Text;
                data.KitPrintSchemeName = txtKitPrintSchemeName.Text;

                data.IsEnableKitPrint = frmSet_KitchenPrintSetting.swReceiptOpen.Checked ? 1 : 0;
                data.IsKitPrintItemUnit = frmSet_KitchenPrintSetting.chkPrintItemUnit.Checked ? 1 : 0;
                data.KitPrinterType = frmSet_KitchenPrintSetting.printerType;
                data.KitPrintPaperWidth = frmSet_KitchenPrintSetting.PrintSize == "" ? data.KitPrintPaperWidth : frmSet_KitchenPrintSetting.PrintSize;
                data.KitPrintCopies = frmSet_KitchenPrintSetting.numprinterNoteCount.Value;
                //新增单据类型
                data.KitPrintBillType = GetComboBoxBillType(frmSet_KitchenPrintSetting.cmbPrintBillType) ?? data.KitPrintBillType;

                if (frmSet_KitchenPrintSetting.printerType == PrinterTypeEnum.TCP)
                {
                    data.KitPrinterIP = frmSet_KitchenPrintSetting.mtbIp.Text;
                    data.KitPrinterPort = frmSet_KitchenPrintSetting.cmbPricingScalePort.comboBox.Text;
                }
                else if (frmSet_KitchenPrintSetting.printerType == PrinterTypeEnum.WIN)
                {
                    data.KitPrintWinPrintModel = frmSet_KitchenPrintSetting.GetWinPrintTypeValue(frmSet_KitchenPrintSetting.WinPrintType.comboBox.Text.Trim());
                    data.KitPrinter = frmSet_KitchenPrintSetting.cmbReceiptPrintName.comboBox.Text;
                }

                data.IsEnableManuf = frmSet_ManufacturePrintSetting.swReceiptOpen.Checked ? 1 : 0;
                data.IsManufPrintItemUnit = frmSet_ManufacturePrintSetting.chkPrintItemUnit.Checked ? 1 : 0;
                data.ManufPrinterType = frmSet_ManufacturePrintSetting.printerType;
                data.ManufPaperWidth = frmSet_ManufacturePrintSetting.PrintSize == "" ? data.KitPrintPaperWidth : frmSet_ManufacturePrintSetting.PrintSize;
                data.ManufCopies = frmSet_ManufacturePrintSetting.numprinterNoteCount.Value;
                //新增单据类型
                data.ManufBillType = GetComboBoxBillType(frmSet_ManufacturePrintSetting.cmbPrintBillType) ?? data.ManufBillType;

                if (frmSet_ManufacturePrintSetting.printerType == PrinterTypeEnum.TCP)
                {
                    data.ManufPrinterIP = frmSet_ManufacturePrintSetting.mtbIp.Text;
                    data.ManufPrinterPort = frmSet_ManufacturePrintSetting.cmbPricingScalePort.comboBox.Text;
                }
                else if (frmSet_ManufacturePrintSetting.printerType == PrinterTypeEnum.WIN)
                {
                    data.ManufWinPrintModel = frmSet_ManufacturePrintSetting.GetWinPrintTypeValue(frmSet_ManufacturePrintSetting.WinPrintType.comboBox.Text.Trim());
                    data.ManufPrinter = frmSet_ManufacturePrintSetting.cmbReceiptPrintName.comboBox.Text;
                }

                // The assignment is what attaches a newly created object; for an existing KitData1
                // it stores the same reference already edited above.
                this.KitchenPrintSchemes.KitData1 = data;

                return true;
            }
            catch (Exception err)
            {
                SysUIAssistor.ShowPrompt("保存失败", err.Message);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// 设置厨打厨打机设置区域样式
        /// </summary>
        public void SetEnabled()
        {
            // Each block only sets Enabled to false when its switch is off. Nothing here turns
            // controls back on when a switch is on.
            if (!kitchenPrintSetting.swReceiptOpen.Checked)
            {
                kitchenPrintSetting.thcReceiptPrintType.Enabled = false;
                kitchenPrintSetting.thcReceiptPrintSize.Enabled = false;
                kitchenPrintSetting.cmbReceiptPrintName.Enabled = false;
                kitchenPrintSetting.WinPrintType.Enabled = false;
                kitchenPrintSetting.mtbIp.Enabled = false;
                kitchenPrintSetting.cmbPricingScalePort.Enabled = false;
                kitchenPrintSetting.cmbPrintBillType.Enabled = false;
                kitchenPrintSetting.numprinterNoteCount.Enabled = false;
            }
            if (!manufacturePrintSetting.swReceiptOpen.Checked)
            {
                manufacturePrintSetting.thcReceiptPrintType.Enabled = false;
                manufacturePrintSetting.thcReceiptPrintSize.Enabled = false;
                manufacturePrintSetting.cmbReceiptPrintName.Enabled = false;
                manufacturePrintSetting.WinPrintType.Enabled = false;
                manufacturePrintSetting.mtbIp.Enabled = false;
                manufacturePrintSetting.cmbPricingScalePort.Enabled = false;
                manufacturePrintSetting.cmbPrintBillType.Enabled = false;
                manufacturePrintSetting.numprinterNoteCount.Enabled = false;
            }
            if (!kitchenPrintSetting1.swReceiptOpen.Checked)
            {
                kitchenPrintSetting1.thcReceiptPrintType.Enabled = false;
                kitchenPrintSetting1.thcReceiptPrintSize.Enabled = false;
                kitchenPrintSetting1.cmbReceiptPrintName.Enabled = false;
                kitchenPrintSetting1.WinPrintType.Enabled = false;
                kitchenPrintSetting1.mtbIp.Enabled = false;
                kitchenPrintSetting1.cmbPricingScalePort.Enabled = false;
                kitchenPrintSetting1.cmbPrintBillType.Enabled = false;
                kitchenPrintSetting1.numprinterNoteCount.Enabled = false;
            }
            if (!manufacturePrintSetting1.swReceiptOpen.Checked)
            {
                manufacturePrintSetting1.thcReceiptPrintType.Enabled = false;
                manufacturePrintSetting1.thcReceiptPrintSize.Enabled = false;
                manufacturePrintSetting1.cmbReceiptPrintName.Enabled = false;
                manufacturePrintSetting1.WinPrintType.Enabled = false;
                manufacturePrintSetting1.mtbIp.Enabled = false;
                manufacturePrintSetting1.cmbPricingScalePort.Enabled = false;
                manufacturePrintSetting1.cmbPrintBillType.Enabled = false;
                manufacturePrintSetting1.numprinterNoteCount.Enabled = false;
            }
            GC.Collect();
        }


        private KitPrintBillType? GetComboBoxBillType(ComboBoxUC comboBoxUC)
        {
            // A missing combo or an empty selection yields null, which the callers treat as "keep
            // the stored value".
            if (comboBoxUC.comboBox?.SelectedValue == null)
            {
                return null;
            }
            // Order is the fallback when the selected value does not parse as an integer. For
            // example, "abc" yields Order, while "2" yields the enum member with value 2.
            KitPrintBillType kitPrintBillType = KitPrintBillType.Order;
            try
            {
                if (int.TryParse(comboBoxUC.comboBox.SelectedValue.ToString(), out int sel_type))
                {
                    kitPrintBillType = (KitPrintBillType)sel_type;
                }
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowErrorMessage("获取厨打单据类型异常:" + ex.Message);
            }
            return kitPrintBillType;
        }

        /// <summary>
        /// Selects the first item whose ComItemData.Value equals the given string. It returns true
        /// whether or not a match is found. It leaves the current selection unchanged when there is
        /// no match or when the data source is not a List of ComItemData.
        /// </summary>
        private bool SetComboBoxKitPrintBillType(ComboBoxUC comboBoxUC, string value)
        {

            try
            {
                if (comboBoxUC.comboBox.DataSource != null)
                {
                    List<ComItemData> comItemDataList = comboBoxUC.comboBox.DataSource as List<ComItemData>;
                    if (comItemDataList != null)
                    {
                        for (int i = 0; i < comItemDataList.Count; i++)
                        {
                            if (comItemDataList[i].Value == value)
                            {
                                comboBoxUC.comboBox.SelectedIndex = i;
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown as a message instead of propagating, so InitData keeps loading
                // after a failure here.
                SysUIAssistor.ShowErrorMessage("设置厨打单据类型异常:" + ex.Message);
            }
            return true;
        }
    }
}
