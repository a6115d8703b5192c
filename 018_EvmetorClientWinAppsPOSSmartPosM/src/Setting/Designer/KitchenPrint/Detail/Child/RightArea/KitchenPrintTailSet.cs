using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default.CheckBoxList;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.PrintPreView;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail.Child.RightArea
{
    /// <summary>
    /// Edits the tail part of the kitchen ticket template: order number, print time, operator,
    /// their font size and bold flag, and the blank rows after the tail.
    /// </summary>
    public class KitchenPrintTailSet : UserControl
    {
        private Label lblTitle = new Label();
        private SelectItem thcFontSize = new SelectItem();
        private CheckBoxEx cbBold = new CheckBoxEx();
        private CheckBoxEx cbOrderNo = new CheckBoxEx();
        private CheckBoxEx cbCurrentDate = new CheckBoxEx();
        private CheckBoxEx cbOper = new CheckBoxEx();
        private SelectNum snBlankRowCount = new SelectNum();

        public KitchenPrintTailSet()
        {
            this.BackColor = Color.White;
            lblTitle.Text = "尾部";
            lblTitle.BackColor = Color.FromArgb(255, 195, 0);
            lblTitle.SetBounds(0, 0, 72, 31);
            thcFontSize.StringSource = "小号,中号,大号";
            thcFontSize.SetBounds(163, 0, 200, 34);
            cbBold.Text = "加粗";
            cbOrderNo.Text = "单号";
            cbCurrentDate.Text = "打印时间";
            cbOper.Text = "操作员";
            int top = 40;
            foreach (CheckBoxEx cb in new[] { cbBold, cbOrderNo, cbCurrentDate, cbOper })
            {
                cb.SetBounds(15, top, 160, 30);
                top += 36;
            }
            var lblBlank = new Label() { Text = "尾部空行", TextAlign = ContentAlignment.MiddleLeft };
            lblBlank.SetBounds(15, top, 90, 30);
            snBlankRowCount.NumFrom = 0;
            snBlankRowCount.numTo = 10;
            snBlankRowCount.SetBounds(110, top, 200, 30);
            this.Controls.AddRange(new Control[] { lblTitle, thcFontSize, cbBold, cbOrderNo, cbCurrentDate, cbOper, lblBlank, snBlankRowCount });
            this.Size = new Size(370, top + 40);
        }

        public void ShowData(KitchenMoreModel data)
        {
            cbOrderNo.Checked = data.IsKitPrintOrderNo;
            cbCurrentDate.Checked = data.IsKitPrintCurrentDate;
            cbOper.Checked = data.IsKitPrintOper;
            cbBold.Checked = data.IsBoldKitPrintTail;
            thcFontSize.SelectText = data.KitPrintTailFontSize;
            snBlankRowCount.Num = data.KitPrintTailBlankRowCount;
        }

        /// <summary>
        /// Returns false after showing the error, as the head and detail parts do.
        /// </summary>
        public bool SaveData(KitchenMoreModel data)
        {
            try
            {
                data.IsKitPrintOrderNo = cbOrderNo.Checked;
                data.IsKitPrintCurrentDate = cbCurrentDate.Checked;
                data.IsKitPrintOper = cbOper.Checked;
                data.IsBoldKitPrintTail = cbBold.Checked;
                data.KitPrintTailFontSize = thcFontSize.SelectText;
                data.KitPrintTailBlankRowCount = snBlankRowCount.Num;
            }
            catch (Exception e)
            {
                SysUIAssistor.ShowErrorMessage("保存厨打模板尾部数据异常:" + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Changes only the controls, with the loader's defaults (small font, no bold, no rows).
        /// </summary>
        public void ReSet()
        {
            cbOrderNo.Checked = false;
            cbCurrentDate.Checked = false;
            cbOper.Checked = false;
            cbBold.Checked = false;
            thcFontSize.SelectText = "小号";
            snBlankRowCount.Num = 0;
        }
    }
}
