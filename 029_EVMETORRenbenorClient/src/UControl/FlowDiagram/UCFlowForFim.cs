/*
 * A blank, transparent 637 by 500 user control whose constructor only runs the designer layout.
 */
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.UControl.FlowDiagram
{
    /// <summary>
    /// 结算流程图
    /// </summary>
    public partial class UCFlowForFim : UserControl
    {
        public UCFlowForFim()
        {
            InitializeComponent();
        }
    }
}
