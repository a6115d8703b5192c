using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;

namespace EVMETOR.FOOD.Client.FormCommon
{
    /// <summary>
    /// Runs a line-B report query (the RptQueryBll method named by the report) for all rows,
    /// showing a wait message meanwhile; the rows are in dt when the dialog closes (null on
    /// failure). Line A's twin (029) runs line A's RptQueryBll.
    /// </summary>
    public class FrmProcessing : Form
    {
        private readonly PagingDataModel _model;
        private readonly SheetQueryParamsEntity _where;
        private readonly string _methodName;

        public DataTable dt;

        public FrmProcessing(PagingDataModel model, SheetQueryParamsEntity where, string methodName, string message)
        {
            _model = model;
            _where = where;
            _methodName = methodName;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(360, 80);
            this.Text = AppInfo.AppName;
            this.Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            this.Shown += FrmProcessing_Shown;
        }

        private async void FrmProcessing_Shown(object sender, EventArgs e)
        {
            try
            {
                _model.GeAllData = true;
                RptQueryBll bll = new RptQueryBll();
                MethodInfo mi = typeof(RptQueryBll).GetMethod(_methodName);
                dt = await Task.Run(() => (DataTable)mi.Invoke(bll, new object[] { _where, _model }));
            }
            catch (Exception ex)
            {
                MsgBox.ShowError("检索数据失败：" + (ex.InnerException ?? ex).Message);
            }
            this.Close();
        }
    }
}
