/*
 * Shows a fixed panel of function tiles and one right-pointing arrow. InitializeComponent sets
 * every tile's ID, name, image and position, and the constructor does nothing else.
 */
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.UControl.FlowDiagram
{
    /// <summary>
    /// 系统日常维护
    /// </summary>
    public partial class UCFlowForSys : System.Windows.Forms.UserControl
    {
        #region Private Property
        /// <summary>
        /// Each tile is a 116x116 UCFunctionICO. The tiles stand for function IDs B106, B203, 8203,
        /// 8204 and 9998.
        /// </summary>
        private UCFunctionICO funcB106;
        private UCFunctionICO ficB203;
        private UCFunctionICO ucFunctionICO1;
        private UCFunctionICO ucFunctionICO2;
        private UCFunctionICO ucFunctionICO3;
        private FlowArrow flowArrow1;
        #endregion

        /// <summary>
        /// 构造类
        /// </summary>
        public UCFlowForSys()
        {
            InitializeComponent();
        }


    }
}
