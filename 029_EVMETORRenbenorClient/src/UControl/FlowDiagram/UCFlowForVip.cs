/*
 * Shows the member-functions flow diagram; the constructor only builds the designer layout, in
 * which one icon starts hidden.
 */
using System.Windows.Forms;
using EVMETOR.Renbenor.Common.Global;

namespace EVMETOR.Renbenor.Client.UControl.FlowDiagram
{
    /// <summary>
    /// 会员
    /// </summary>
    public partial class UCFlowForVip : System.Windows.Forms.UserControl
    {
      
        public UCFlowForVip()
        {
            InitializeComponent();
        }
      
    }
}
