/*
 * Shows a row of module tiles and turns a tile click into a FuncClick event whose sender is a
 * module code string, not the tile, with null event args. Every tile shares one click handler,
 * which matches the clicked tile by reference. When GVar.Is_Tg_Branch is set, the constructor
 * relabels the second and third tiles and hides the last three, and the handler switches codes to
 * match.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.UControls.FlowDiagram;

namespace EVMETOR.FOOD.Client.UControls
{
    /// <summary>
    /// 模块列表
    /// </summary>
    public partial class UCModelList : UserControl
    {
        /// <summary>
        /// 功能点击
        /// </summary>
        public event EventHandler FuncClick;

        /// <summary>
        /// 构造函数
        /// </summary>
        public UCModelList()
        {
            InitializeComponent();

            // Runs after InitializeComponent so these values replace the designer's; the tiles
            // keep their field names, so the click handler checks the same flag.
            if (GVar.Is_Tg_Branch)
            {
                ucModelWsm.ModelImg = Client.Properties.Resources.Vip;
                ucModelWsm.ModelText = "会员管理";

                ucModelVip.ModelImg = Client.Properties.Resources.Sys;
                ucModelVip.ModelText = "门店管理";

                ucModelStm.Visible = false;
                ucModelDcm.Visible = false;
                ucModelSys.Visible = false;
            }
        }

        /// <summary>
        /// 模块功能点击
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e"></param>
        private void ucModel_Click(object sender, EventArgs e)
        {
            UCModel ucModel = sender as UCModel;

            if (ucModel == null)
                return;

            if (FuncClick == null)
                return;

            if (ucModel == ucModelSale)
            {
                FuncClick("4000", null);
                return;
            }

            if (ucModel == ucModelWsm)
            {
                // In the branch layout this tile shows member management, so it sends 6000, the
                // code ucModelVip sends otherwise.
                if (GVar.Is_Tg_Branch)
                    FuncClick("6000", null);
                else
                    FuncClick("5000", null);
                return;
            }

            if (ucModel == ucModelVip)
            {
                // Relabelled as store management here, so it sends B000 like ucModelSys.
                if(GVar.Is_Tg_Branch)
                    FuncClick("B000", null);
                else
                    FuncClick("6000", null);
                return;
            }

            if (ucModel == ucModelStm)
            {
                FuncClick("7000", null);
                return;
            }

            if (ucModel == ucModelDcm)
            {
                FuncClick("8000", null);
                return;
            }

            if (ucModel == ucModelSys)
            {
                FuncClick("B000", null);
                return;
            }

        }
    }
}
