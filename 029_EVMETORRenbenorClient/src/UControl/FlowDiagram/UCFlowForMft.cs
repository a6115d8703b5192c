/*
 * Shows six function tiles and two right-pointing arrows at fixed positions.
 */
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.UControl.FlowDiagram
{
    public partial class UCFlowForMft : UserControl
    {
        public UCFlowForMft()
        {
            InitializeComponent();
        }
    }
}
