/*
 * Hosts a fixed diagram of function icons and right-pointing arrows, all placed by designer code.
 */
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.UControl.FlowDiagram
{
    /// <summary>
    /// 收银流程图
    /// </summary>
    public partial class UCFlowForMivotor : UserControl
    {
        public UCFlowForMivotor()
        {
            InitializeComponent();
        }
    }
}
