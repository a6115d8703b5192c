/*
 * Declares a private parameterless delegate type with no return value, nested in FrmPay, the
 * payment form derived from FrmPos.
 */
using System.Windows.Forms;

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;

using EVMETOR.Renbenor.Client;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Client.POS.FrmBase;

namespace EVMETOR.Renbenor.Client.POS
{
    /// <summary>
    /// 结算
    /// </summary>
    public partial class FrmPay : FrmPos
    {
        private delegate void DelegateClose();
    }
}
