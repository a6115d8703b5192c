/*
 * Shows a fixed diagram of function icons joined by arrows, laid out by InitializeComponent.
 */
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.UControl.FlowDiagram
{
    public partial class UCFlowForWsm : UserControl
    {
        public UCFlowForWsm()
        {
            InitializeComponent();
        }
    }
}
