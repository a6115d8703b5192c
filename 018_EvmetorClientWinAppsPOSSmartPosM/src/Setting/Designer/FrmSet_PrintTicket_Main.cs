using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Windows.Forms;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.CheckBoxList;
using Microsoft.WinControls.Default.TabHeader;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    /// <summary>
    /// 小票打印设置的基本信息页（FrmSet_PrintTicket 的第一页）：开关、打印方式与端口、纸张、份数、字体。
    /// 点选的打印方式在 printerType、纸张在 PrintSize（未点选时为 NONE / 空，保存时沿用原值）。
    /// </summary>
    public class FrmSet_PrintTicket_Main : UserControl
    {
        private FrmSet_PrintTicket mainForm;
        private int m_top = 10;

        public CheckBoxEx swReceiptOpen = new CheckBoxEx();
        public CheckBoxEx swPrintBillList = new CheckBoxEx();
        public CheckBoxEx swMergeSameItem = new CheckBoxEx();
        public TabHeaderControl thcReceiptPrintType;
        public ComboBoxUC cmbReceiptPrintName = new ComboBoxUC();
        public TextBox mtbIp = new TextBox();
        public ComboBoxUC cmbPricingScalePort = new ComboBoxUC();
        public TextBox BaudRate = new TextBox();
        public ComboBoxUC Parity = new ComboBoxUC();
        public TextBox ByteSize = new TextBox();
        public TextBox StopBits = new TextBox();
        public ComboBoxUC WinPrintType = new ComboBoxUC();
        public TabHeaderControl thcReceiptPrintSize;
        public SelectNumber numprinterNoteCount = new SelectNumber();
        public SelectNumber numTotalprinterNoteCount = new SelectNumber();
        public SelectNumber numprinterNoteSleep = new SelectNumber();
        public TabHeaderControl thcReceiptTitleFontSize;
        public TabHeaderControl thcReceiptContentFontSize;
        public TabHeaderControl thcReceiptMemoFontSize;
        public TabHeaderControl thcReceiptCardNoFontSize;
        public TabHeaderControl WinThcReceiptTitleFontSize;
        public TabHeaderControl WinThcReceiptContentFontSize;
        public TabHeaderControl WinThcReceiptMemoFontSize;
        public TabHeaderControl WinThcReceiptCardNoFontSize;

        /// <summary>
        /// 点选的打印方式（未点选为 NONE）
        /// </summary>
        public PrinterType printerType = PrinterType.NONE;

        /// <summary>
        /// 点选的纸张（未点选为空）
        /// </summary>
        public string PrintSize = "";

        public FrmSet_PrintTicket_Main(FrmSet_PrintTicket _mainForm)
        {
            mainForm = _mainForm;
            this.AutoScroll = true;
            this.BackColor = Color.White;

            AddRow("小票打印", swReceiptOpen);
            AddRow("打印账单明细", swPrintBillList);
            AddRow("合并相同菜品", swMergeSameItem);
            thcReceiptPrintType = AddTabs("打印方式", "驱动", "网口", "串口", "并口");
            thcReceiptPrintType.ItemClick += (s, e) => printerType = ToPrinterType(((TabHeaderBar)s).Text);
            AddRow("打印机", cmbReceiptPrintName);
            foreach (string name in PrinterSettings.InstalledPrinters)
                cmbReceiptPrintName.comboBox.Items.Add(name);
            AddRow("IP地址", mtbIp);
            AddRow("端口", cmbPricingScalePort);
            cmbPricingScalePort.comboBox.Items.Add("NONE");
            cmbPricingScalePort.comboBox.Items.AddRange(SerialPort.GetPortNames());
            cmbPricingScalePort.comboBox.Items.AddRange(new object[] { "LPT1", "LPT2", "9100" });
            AddRow("波特率", BaudRate);
            AddRow("校验位", Parity);
            Parity.comboBox.Items.AddRange(new object[] { "None", "Odd", "Even", "Mark", "Space" });
            AddRow("数据位", ByteSize);
            AddRow("停止位", StopBits);
            AddRow("驱动打印方式", WinPrintType);
            WinPrintType.comboBox.Items.AddRange(new object[] { GetWinPrintTypeName(WinPrintModel.COMMAND), GetWinPrintTypeName(WinPrintModel.DOCUMENT) });
            thcReceiptPrintSize = AddTabs("纸张", "58mm", "76mm", "80mm(小)", "80mm");
            thcReceiptPrintSize.ItemClick += (s, e) => PrintSize = ((TabHeaderBar)s).Text;
            AddRow("打印份数", numprinterNoteCount);
            AddRow("总单份数", numTotalprinterNoteCount);
            AddRow("打印间隔", numprinterNoteSleep);
            thcReceiptTitleFontSize = AddTabs("标题字体", "小", "倍高", "倍宽", "大");
            thcReceiptContentFontSize = AddTabs("内容字体", "小", "倍高", "倍宽", "大");
            thcReceiptMemoFontSize = AddTabs("备注字体", "小", "倍高", "倍宽", "大");
            thcReceiptCardNoFontSize = AddTabs("牌号字体", "小", "倍高", "倍宽", "大");
            WinThcReceiptTitleFontSize = AddTabs("标题字体(驱动)", "小号", "中号", "大号");
            WinThcReceiptContentFontSize = AddTabs("内容字体(驱动)", "小号", "中号", "大号");
            WinThcReceiptMemoFontSize = AddTabs("备注字体(驱动)", "小号", "中号", "大号");
            WinThcReceiptCardNoFontSize = AddTabs("牌号字体(驱动)", "小号", "中号", "大号");
        }

        /// <summary>
        /// 驱动打印方式的名称
        /// </summary>
        public string GetWinPrintTypeName(WinPrintModel _model)
        {
            return _model == WinPrintModel.DOCUMENT ? "文档打印" : "指令打印";
        }

        /// <summary>
        /// 由名称得到驱动打印方式（其它名称为指令打印）
        /// </summary>
        public WinPrintModel GetWinPrintTypeValue(string _name)
        {
            return _name == "文档打印" ? WinPrintModel.DOCUMENT : WinPrintModel.COMMAND;
        }

        private PrinterType ToPrinterType(string _text)
        {
            switch (_text)
            {
                case "网口": return PrinterType.TCP;
                case "串口": return PrinterType.COM;
                case "并口": return PrinterType.LPT;
                case "驱动": return PrinterType.WIN;
                default: return PrinterType.NONE;
            }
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
            label.SetBounds(10, m_top, 130, 32);
            _control.SetBounds(150, m_top, 360, 32);
            this.Controls.Add(label);
            this.Controls.Add(_control);
            m_top += 40;
        }
    }
}
