/*
 * Copies the kitchen ticket header settings between a KitchenMoreModel and the on-screen controls.
 * Four PrintItemSet rows (table card, pickup number and head count, bill memo, return reason) each
 * hold an on/off flag and a font-size text. A separate selector holds the header font size.
 * ShowData fills the controls from the model, SaveData writes them back, and ReSet applies the
 * default choices.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.PrintTicket;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail.Child.RightArea.Common;
using System;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint.Detail.Child.RightArea
{
   public partial class KitchenPrintHeadSet : UserControl
    {
        public KitchenPrintHeadSet()
        {
            InitializeComponent();
        }

       

        /// <summary>
        /// 设置加载数据
        /// </summary>
        public void ShowData(KitchenMoreModel data)
        {    
            pisCardNo.Checked = data.IsKitBillCardNo;
            pisTakeNum.Checked = data.IsPrintConsumerCount;
            pisBillMemo.Checked = data.IsPrintBillMemo;
            pisReturnReason.Checked = data.IsKitBillReturnReason;

            // The text is one of the selector's listed sizes, 小号, 中号 or 大号.
            thcFontSize.SelectText = data.KitPrintHeadFontSize;
            pisCardNo.FontText=data.KitPrintCardFontSize;
            pisTakeNum.FontText=data.KitBillConsumerCountFontSize;
            pisBillMemo.FontText=data.KitBillMemoFontSize;
            pisReturnReason.FontText = data.KitBillReturnReasonFontSize;

        }

        /// <summary>
        /// 保存
        /// </summary>
        public bool SaveData(KitchenMoreModel data)
        {
            // Assignments run in order, so if one throws, the fields before it have already been
            // written to data.
            try
            {
                data.IsKitBillCardNo = pisCardNo.Checked; 
                data.IsPrintConsumerCount = pisTakeNum.Checked;
                data.IsPrintBillMemo = pisBillMemo.Checked;
                data.IsKitBillReturnReason = pisReturnReason.Checked;

                data.KitPrintHeadFontSize = thcFontSize.SelectText;
                data.KitPrintCardFontSize = pisCardNo.FontText;
                data.KitBillConsumerCountFontSize = pisTakeNum.FontText;
                data.KitBillMemoFontSize = pisBillMemo.FontText;
                data.KitBillReturnReasonFontSize = pisReturnReason.FontText;
              
            }
            catch (Exception ex)
            {
                // The user sees the exception message, and false tells the caller the save did not
                // complete.
                SysBase.Com.SysUIAssistor.ShowErrorMessage("保存厨打模板票头数据异常:" + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 重置
        /// </summary>
        public void ReSet()
        { 
            // By default only the table card row is on. The header, card and pickup-number fonts
            // are 大号; memo and return reason are 小号.
            pisCardNo.Checked = true;
            pisTakeNum.Checked =false;
            pisBillMemo.Checked = false;
            pisReturnReason.Checked =false;

            thcFontSize.SelectText = "大号";
            pisCardNo.FontText = "大号";
            pisTakeNum.FontText = "大号";
            pisBillMemo.FontText = "小号";
            pisReturnReason.FontText = "小号";
         }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // InitFace runs after the base load handling.
            InitFace();
        }

        public void InitFace()
        {
        }
    }
}
