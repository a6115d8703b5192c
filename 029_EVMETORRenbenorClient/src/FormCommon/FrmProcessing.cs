using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.Client.FormCommon
{
    /// <summary>
    /// Runs a report query (the RptQueryBll method named by the report) for all rows, showing a
    /// wait message meanwhile; the rows are in dt when the dialog closes (null on failure).
    /// The list forms print through it too: "APPITEM" (the branch's new-item applications, by
    /// the list's filter) and "VIPINFOLIST" (the members under the list's conditions).
    /// </summary>
    public class FrmProcessing : Form
    {
        private readonly PagingDataModel _model;
        private readonly SheetQueryParamsEntity _where;
        private readonly string _methodName;

        private readonly Dictionary<string, string> _param;
        private readonly ListParams _listParams;

        public DataTable dt;

        public FrmProcessing(Dictionary<string, string> param, string methodName, string message)
            : this(null, (SheetQueryParamsEntity)null, methodName, message)
        {
            _param = param;
        }

        public FrmProcessing(PagingDataModel model, ListParams where, string methodName, string message)
            : this(model, (SheetQueryParamsEntity)null, methodName, message)
        {
            _listParams = where;
        }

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

        private void FrmProcessing_Shown(object sender, EventArgs e)
        {
            if (_model != null)
                _model.GeAllData = true;
            // The dialog is closed by a message posted to its own thread when the work ends, so
            // the close reaches the modal loop whichever thread the work finished on.
            Task.Run(() => Query()).ContinueWith(t => BeginInvoke(new Action(() =>
            {
                if (t.IsFaulted)
                {
                    Exception ex = t.Exception.InnerException;
                    MsgBox.ShowError("检索数据失败：" + (ex.InnerException ?? ex).Message);
                }
                else
                    dt = t.Result;
                this.DialogResult = DialogResult.OK;
                this.Close();
            })));
        }

        private DataTable Query()
        {
            switch (_methodName)
            {
                case "APPITEM":
                    object totalCount = 0;
                    return new PMSheetMasterBll().GetAppItem(_param["branchNo"], _param["itemNo"], _param["clsNo"],
                        _param["brandNo"], _param["supNo"], 0, 100000, ref totalCount, false);
                case "VIPINFOLIST":
                    return new RMVipInfoBll().Select(_listParams, _model);
                default:
                    MethodInfo mi = typeof(RptQueryBll).GetMethod(_methodName);
                    return (DataTable)mi.Invoke(new RptQueryBll(), new object[] { _where, _model });
            }
        }
    }
}
