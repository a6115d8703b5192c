using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.Common.ShareModel;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.CheckBoxList;
using Microsoft.WinControls.Default.TabHeader;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint
{
    /// <summary>
    /// 厨打方案编辑（FrmEditt_KitchenPrint）中一组厨打打印机的设置：开关、打印方式（驱动/网口）、打印机或
    /// IP与端口、驱动打印方式、纸张、份数、单据类型、打印单位。点选的打印方式在 printerType、纸张在
    /// PrintSize（未点选时为载入的值 / 空，保存时沿用原值）。
    /// </summary>
    public class FrmSet_KitchenPrintSetting : UserControl
    {
        protected FrmEditt_KitchenPrint mainForm;
        /// <summary>
        /// 方案的第几组（0 第一组，1 第二组）
        /// </summary>
        protected int m_index;
        private int m_top = 10;

        public CheckBoxEx swReceiptOpen = new CheckBoxEx();
        public CheckBoxEx chkPrintItemUnit = new CheckBoxEx();
        public TabHeaderControl thcReceiptPrintType;
        public ComboBoxUC cmbReceiptPrintName = new ComboBoxUC();
        public ComboBoxUC WinPrintType = new ComboBoxUC();
        public TextBox mtbIp = new TextBox();
        public ComboBoxUC cmbPricingScalePort = new ComboBoxUC();
        public TabHeaderControl thcReceiptPrintSize;
        public SelectNumber numprinterNoteCount = new SelectNumber();
        public ComboBoxUC cmbPrintBillType = new ComboBoxUC();

        /// <summary>
        /// 点选的打印方式
        /// </summary>
        public PrinterTypeEnum printerType = PrinterTypeEnum.WIN;

        /// <summary>
        /// 点选的纸张（未点选为空）
        /// </summary>
        public string PrintSize = "";

        public FrmSet_KitchenPrintSetting(FrmEditt_KitchenPrint _mainForm, int _index)
            : this(_mainForm, _index, "厨打")
        {
        }

        protected FrmSet_KitchenPrintSetting(FrmEditt_KitchenPrint _mainForm, int _index, string _title)
        {
            mainForm = _mainForm;
            m_index = _index;
            this.AutoScroll = true;
            this.BackColor = Color.White;

            AddRow(_title, swReceiptOpen);
            swReceiptOpen.CheckedChanged += (s, e) => SetControlsEnabled(swReceiptOpen.Checked);
            thcReceiptPrintType = AddTabs("打印方式", "驱动", "网口");
            // SetCurrentItem with a text no tab has hands on no tab: nothing is chosen then.
            thcReceiptPrintType.ItemClick += (s, e) => { if (s is TabHeaderBar bar) printerType = bar.Text == "网口" ? PrinterTypeEnum.TCP : PrinterTypeEnum.WIN; };
            AddRow("打印机", cmbReceiptPrintName);
            foreach (string name in PrinterSettings.InstalledPrinters)
                cmbReceiptPrintName.comboBox.Items.Add(name);
            AddRow("驱动打印方式", WinPrintType);
            WinPrintType.comboBox.Items.AddRange(new object[] { GetWinPrintTypeName(WinPrintModel.COMMAND), GetWinPrintTypeName(WinPrintModel.DOCUMENT) });
            AddRow("IP地址", mtbIp);
            AddRow("端口", cmbPricingScalePort);
            cmbPricingScalePort.comboBox.Items.Add("9100");
            thcReceiptPrintSize = AddTabs("纸张", "58mm", "76mm", "80mm");
            thcReceiptPrintSize.ItemClick += (s, e) => { if (s is TabHeaderBar bar) PrintSize = bar.Text; };
            AddRow("打印份数", numprinterNoteCount);
            AddRow("单据类型", cmbPrintBillType);
            var billTypes = new List<ComItemData>();
            billTypes.Add(new ComItemData() { Text = "一菜一单", Value = ((int)KitPrintBillType.OneItemOneBill).ToString() });
            billTypes.Add(new ComItemData() { Text = "一桌一单", Value = ((int)KitPrintBillType.OneTableOneBill).ToString() });
            billTypes.Add(new ComItemData() { Text = "一类一单", Value = ((int)KitPrintBillType.OneCategoryOneBill).ToString() });
            cmbPrintBillType.comboBox.DisplayMember = "Text";
            cmbPrintBillType.comboBox.ValueMember = "Value";
            cmbPrintBillType.comboBox.DataSource = billTypes;
            AddRow("打印单位", chkPrintItemUnit);
        }

        /// <summary>
        /// 驱动打印方式的名称（KitPrintSchemesData 的 *WinPrintModelValue 所显示的）
        /// </summary>
        public string GetWinPrintTypeName(WinPrintModel _model)
        {
            return _model == WinPrintModel.COMMAND ? "指令模式" : "文档模式";
        }

        /// <summary>
        /// 由名称得到驱动打印方式（其它名称为文档模式）
        /// </summary>
        public WinPrintModel GetWinPrintTypeValue(string _name)
        {
            return _name == "指令模式" ? WinPrintModel.COMMAND : WinPrintModel.DOCUMENT;
        }

        /// <summary>
        /// 开关打开时设置项可用；关闭时由 FrmEditt_KitchenPrint.SetEnabled 置为不可用
        /// </summary>
        private void SetControlsEnabled(bool _enabled)
        {
            thcReceiptPrintType.Enabled = _enabled;
            thcReceiptPrintSize.Enabled = _enabled;
            cmbReceiptPrintName.Enabled = _enabled;
            WinPrintType.Enabled = _enabled;
            mtbIp.Enabled = _enabled;
            cmbPricingScalePort.Enabled = _enabled;
            cmbPrintBillType.Enabled = _enabled;
            numprinterNoteCount.Enabled = _enabled;
        }

        private TabHeaderControl AddTabs(string _label, params string[] _texts)
        {
            var thc = new TabHeaderControl();
            foreach (string text in _texts)
                thc.Items.Add(new TabHeaderData() { Text = text, Name = text });
            AddRow(_label, thc);
            thc.Create();
            return thc;
        }

        private void AddRow(string _label, Control _control)
        {
            var label = new Label() { Text = _label, TextAlign = ContentAlignment.MiddleRight };
            label.SetBounds(10, m_top, 110, 32);
            _control.SetBounds(130, m_top, 300, 32);
            this.Controls.Add(label);
            this.Controls.Add(_control);
            m_top += 40;
        }
    }

    /// <summary>
    /// 厨打方案编辑中一组出品（划单）打印机的设置：与厨打组相同的项。
    /// </summary>
    public class FrmSet_ManufacturePrintSetting : FrmSet_KitchenPrintSetting
    {
        public FrmSet_ManufacturePrintSetting(FrmEditt_KitchenPrint _mainForm, int _index)
            : base(_mainForm, _index, "出品")
        {
        }
    }
}
