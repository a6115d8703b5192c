/*
 * Lays out eight module tiles in one row and raises FuncClick with a module code string in place
 * of the sender whenever a tile is clicked. When GVar.Is_Tg_Branch is set, the constructor
 * relabels two tiles and hides two, and the click handler sends the codes that match those new
 * labels.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common.Global;

namespace EVMETOR.Renbenor.Client.UControls
{
    public partial class UCModelList : UserControl
    {
        public event EventHandler FuncClick;
        public UCModelList()
        {
            InitializeComponent();
            // This has to run after InitializeComponent, or the designer's images and texts would
            // overwrite these changes.
            if (GVar.Is_Tg_Branch)
            {
                ucModelWsm.ModelImg = Properties.Resources.Vip;
                ucModelWsm.ModelText = "会员管理";
                ucModelVip.ModelImg = Properties.Resources.Sys;
                ucModelVip.ModelText = "门店管理";
                ucModelDcm.Visible = false;
                ucModelSys.Visible = false;
            }
        }

        private void ucModel_Click(object sender, EventArgs e)
        {
            var curControl = sender as FlowDiagram.UCModel;
            if (curControl == null) return;
            if (FuncClick == null) return;
            if (curControl == ucModelSale)
            {
                // Handlers get the code as sender and a null EventArgs, so they must cast sender
                // to string.
                FuncClick("4000", null);
            }
            else if (curControl == ucModelWsm)
            {
                // Must stay in step with the constructor's relabelling: here this tile reads
                // "会员管理" and sends 6000, the code ucModelVip sends otherwise.
                if (GVar.Is_Tg_Branch)
                    FuncClick("6000", null);
                else
                    FuncClick("5000", null);
            }
            else if (curControl == ucModelVip)
            {
                if (GVar.Is_Tg_Branch)
                    FuncClick("B000", null);
                else
                    FuncClick("6000", null);
            }
            else if (curControl == ucModelStm)
            {
                FuncClick("7000", null);
            }
            else if (curControl == ucModelDcm)
            {
                FuncClick("8000", null);
            }
            else if (curControl == ucModelSys)
            {
                FuncClick("B000", null);
            }
            else if (curControl == ucModelMft)
            {
                FuncClick("J000", null);
            }
        }
    }
}
