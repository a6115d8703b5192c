/*
 * Specializes FrmSheetList only through its constructor, which fixes the inherited _transNo to
 * SheetTransNo.MB.
 */
using EVMETOR.Renbenor.Client.FormBase;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common.UI;

namespace EVMETOR.Renbenor.Client.Modules.Mft
{
    /// <summary>
    /// MB单据管理
    /// </summary>
    public partial class FrmSheetListMB : FrmSheetList
    {
        /// <summary>
        /// “MB单据管理”界面
        /// </summary>
        public FrmSheetListMB()
        {
            // Assigned ahead of InitializeComponent, so the transaction type is already set while
            // the designer code runs.
            this._transNo = SheetTransNo.MB;
            InitializeComponent();
        }
    }
}
