/*
 * Shows eight function tiles and four right-pointing arrows at fixed positions.
 */
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.UControl.FlowDiagram
{
    public partial class UCFlowForWsm : UserControl
    {
        public UCFlowForWsm()
        {
            InitializeComponent();
        }
    }
}
