/*
 * Shows a shift report as three stacked sections, each a title strip over a content panel laid out
 * by the designer. InitFace builds the summary, detail and exception-operation controls, docks
 * each to fill its panel and initialises it. ShowData then hands one TransferShiftData to all
 * three. InitFace has to run before ShowData, since the child fields stay null until then.
 */
using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Designer.FrmRpt_InSale
{
    public partial class Main : UserControl
    {
        private FrmMain mainForm;
        private Detail detail;
        private ExOperate exOperate;
        private Summary summary;

        public Main(FrmMain _mainForm)
        {
            InitializeComponent();
            mainForm = _mainForm;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Each child gets the same main form and is added to its panel before its own InitFace
        /// runs.
        /// </summary>
        public void InitFace()
        {

            summary = new Summary(mainForm);
            summary.Dock = DockStyle.Fill;
            this.bannerSummary.Controls.Add(summary);
            summary.InitFace();

            detail = new Detail(mainForm);
            detail.Dock = DockStyle.Fill;
            this.bannerDetail.Controls.Add(detail);
            detail.InitFace();

            exOperate = new ExOperate(mainForm);
            exOperate.Dock = DockStyle.Fill;
            this.bannerExOperate.Controls.Add(exOperate);
            exOperate.InitFace();
        }

        public void SetEnabled()
        {

        }

        /// <summary>营业概况: the business figures; 营业数据: the category sales; 异常操作统计: the
        /// discounted, given, free, erased and returned sales.</summary>
        public void ShowData(TransferShiftData _data)
        {
            summary.ShowData(_data);
            detail.ShowData(_data.CategorySaleDataList);
            BusinessReportData b = _data.BusinessData;
            // The exception section reuses CategorySaleData rows. TypeName carries the label, and
            // PayCount and PayAmt carry the order count and amount from BusinessData. The return
            // row sets no PayCount.
            exOperate.ShowData(new List<CategorySaleData>
            {
                new CategorySaleData { TypeName = "折扣", PayCount = b.DiscountOrderSum, PayAmt = b.DiscountAmount },
                new CategorySaleData { TypeName = "赠菜", PayCount = b.GivingOrderSum, PayAmt = b.GivingAmount },
                new CategorySaleData { TypeName = "免单", PayCount = b.FreeOrderSum, PayAmt = b.FreeAmount },
                new CategorySaleData { TypeName = "抹数", PayCount = b.EraseOrderSum, PayAmt = b.EraseAmount },
                new CategorySaleData { TypeName = "退菜", PayAmt = b.ReturnAmount },
            });
        }
    }
}
