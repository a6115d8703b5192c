/*
 * Shows the stock-operations flow diagram of function icons joined by arrows, built in the
 * designer part; when GVar.Is_Tg_Branch is set, the constructor hides some icons and their arrows.
 */
using System.Windows.Forms;
using EVMETOR.Renbenor.Common.Global;

namespace EVMETOR.Renbenor.Client.UControl.FlowDiagram
{
    /// <summary>
    /// 库存操作
    /// </summary>
    public partial class UCFlowForStm : System.Windows.Forms.UserControl
    {
       

        public UCFlowForStm()
        {
           
            InitializeComponent();
            // This check must follow InitializeComponent, because the fields stay null until it
            // creates them.
            if (GVar.Is_Tg_Branch)
            {
                fic7105.Visible = false;
                flowArrow1.Visible=false;
                fic7107.Visible = false;
                flowArrow4.Visible = false;
                flowArrow7.Visible = false;
                ucFunctionICO2.Visible=false;
                flowArrow6.Visible=false;

            }
        }



    }
}
