using System.Data;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;
using SelectClsPpEventArgs = EVMETOR.Renbenor.Client.FormCommon.SelectClsPpEventArgs;

namespace EVMETOR.FOOD.Client.FormCommon
{
    /// <summary>
    /// 多选查询帮助窗（类别、品牌）：确定后把选中的行交给 SelectClsCallback。
    /// </summary>
    public class FrmSearchCodeNew : FrmSearchCode
    {
        public delegate void SelectClsCallbackHandler(object sender, SelectClsPpEventArgs e);

        /// <summary>
        /// 确定选中后
        /// </summary>
        public event SelectClsCallbackHandler SelectClsCallback;

        public FrmSearchCodeNew(SearchCodeFlag searchFlag, string title)
            : base(searchFlag, title, true, null)
        {
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (Value != "" && SelectClsCallback != null)
            {
                DataTable dt = dgvData.DataSource as DataTable;
                SelectClsCallback(this, new SelectClsPpEventArgs(Value, dt == null ? null : dt.DefaultView, dgvData.SelectedRows));
            }
            base.OnFormClosed(e);
        }
    }
}
