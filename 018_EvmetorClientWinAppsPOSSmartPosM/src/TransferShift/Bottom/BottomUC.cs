/*
 * Backs the bottom bar of the transfer-shift screen, which has three print-option checkboxes and
 * two buttons. On load, InitFace writes "Y" for any of the three system parameters that is
 * missing, then checks each box from its stored value. Each later click on a box saves its state
 * back as "Y" or "N". Both buttons raise the single ButtonHandoverClick event, so a subscriber
 * tells them apart by the sender.
 */
using System;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Microsoft.WinControls.Default.CheckBoxList;
using EasyConfig;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;


namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.TransferShift.Bottom
{
    public partial class BottomUC : UserControl
    {
        /// <summary>
        /// Raised for both btnHandover and btnRePrint. When it is null, button clicks do nothing.
        /// </summary>
        public EventHandler ButtonHandoverClick;

        public BottomUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These read the checkboxes directly, so they return the stored settings only after OnLoad
        /// has run InitFace; before that they return the designer default, which is checked.
        /// </summary>
        public Boolean HandoverPrintCheck
        {
            get { return cklHandoverPrint.Checked; }
        }
        public Boolean CateSalePrintCheck
        {
            get { return ckICateSalePrint.Checked; }
        }
        public Boolean CategoryPrintCheck
        {
            get { return ckICategoryPrint.Checked; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();

        }

        /// <summary>
        /// The missing keys are seeded first because the reads below use .KeyValue on each GetValue
        /// result.
        /// </summary>
        void InitFace() {
            //查询当前状态
         
            //如果没有设置默认值
            if (SystemParmProxy.GetValue("cklHandoverPrintOpen") == null)
            {
                SystemParmProxy.SetValue("cklHandoverPrintOpen", "Y");
            }
            if (SystemParmProxy.GetValue("ckICateSalePrintOpen") == null)
            {
                SystemParmProxy.SetValue("ckICateSalePrintOpen", "Y");
            }
            if (SystemParmProxy.GetValue("ckICategoryPrintOpen") == null)
            {
                SystemParmProxy.SetValue("ckICategoryPrintOpen", "Y");
            }
            
                
            // Only an exact "Y" checks a box; "N" or any other text leaves it unchecked.
            cklHandoverPrint.Checked = SystemParmProxy.GetValue("cklHandoverPrintOpen").KeyValue == "Y";
            ckICateSalePrint.Checked = SystemParmProxy.GetValue("ckICateSalePrintOpen").KeyValue == "Y";
            ckICategoryPrint.Checked = SystemParmProxy.GetValue("ckICategoryPrintOpen").KeyValue == "Y";

        }


        private void buttons_click(object sender, EventArgs e)
        {
            // Dispatches on the control's Name, so renaming a button in the designer would
            // silently drop its clicks.
            string biaoqian = (sender as Control).Name;
            switch (biaoqian)
            {
                case "btnHandover":
                    if (ButtonHandoverClick != null)
                    {
                        ButtonHandoverClick(sender, e);
                    }
                    break;
                case "btnRePrint":
                    if (ButtonHandoverClick != null)
                    {
                        ButtonHandoverClick(sender, e);
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes to the same key that InitFace reads, so the choice carries over to the next load.
        /// </summary>
        private void cklHandoverPrint_MouseClick(object sender, MouseEventArgs e)
        {
            SystemParmProxy.SetValue("cklHandoverPrintOpen", cklHandoverPrint.Checked ? "Y" : "N");
        }

        private void ckICateSalePrint_MouseClick(object sender, MouseEventArgs e)
        {
            SystemParmProxy.SetValue("ckICateSalePrintOpen", ckICateSalePrint.Checked ? "Y" : "N");
        }

        private void ckICategoryPrint_MouseClick(object sender, MouseEventArgs e)
        {
            SystemParmProxy.SetValue("ckICategoryPrintOpen", ckICategoryPrint.Checked ? "Y" : "N");
        }

    }
}
