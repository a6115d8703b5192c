using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;

namespace Evmetor.Client.WinApps.POS.SysBase.ComDialogs
{
    /// <summary>
    /// 数据下传：按 SysDataTool 的下传清单逐表向云端取数据存入本地库（全量或增量），完成后回调调用窗体刷新
    /// </summary>
    public class FrmDown : Form
    {
        public delegate void DownLoadData(Form form);

        /// <summary>
        /// 下传完成后通知调用窗体
        /// </summary>
        public event DownLoadData DownLoadDataCallBack;

        private Form m_owner;
        /// <summary>
        /// true: 增量下传（API_INCREMENT_DOWN_*），false: 全量下传（API_DOWN_*，先清空本地表）
        /// </summary>
        private bool m_isIncremental;

        public Label lblTitle = new Label();
        public ListBox lstTables = new ListBox();
        public ProgressBar progress = new ProgressBar();
        public Label lblMessage = new Label();
        public Button btnDown = new Button();
        public Button btnClose = new Button();

        public FrmDown(Form _owner, bool _isIncremental)
        {
            m_owner = _owner;
            m_isIncremental = _isIncremental;
            var font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.BackColor = Color.White;
            this.Size = new Size(520, 460);

            lblTitle.Font = new Font("微软雅黑", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            lblTitle.Text = "数据下传";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            lblTitle.SetBounds(20, 10, 480, 40);

            lstTables.Font = font;
            lstTables.SetBounds(20, 60, 480, 250);

            progress.SetBounds(20, 320, 480, 20);

            lblMessage.ForeColor = Color.Red;
            lblMessage.SetBounds(20, 345, 480, 30);

            btnDown.Font = font;
            btnDown.Text = "开始下传";
            btnDown.FlatStyle = FlatStyle.Flat;
            btnDown.SetBounds(120, 390, 120, 46);
            btnDown.Click += new EventHandler(this.btnDown_Click);

            btnClose.Font = font;
            btnClose.Text = "关闭";
            btnClose.FlatStyle = FlatStyle.Flat;
            btnClose.SetBounds(280, 390, 120, 46);
            btnClose.Click += (s, e) => this.Close();

            this.Controls.Add(lblTitle);
            this.Controls.Add(lstTables);
            this.Controls.Add(progress);
            this.Controls.Add(lblMessage);
            this.Controls.Add(btnDown);
            this.Controls.Add(btnClose);

            var list = m_isIncremental ? SysDataTool.GetIncrementalDownlistData() : SysDataTool.GetDownlistData();
            DownList = list.Data;
            foreach (var d in DownList)
            {
                lstTables.Items.Add(d.DataName);
            }
            progress.Maximum = DownList.Count;
        }

        /// <summary>
        /// 本次下传的清单
        /// </summary>
        public List<DownListData> DownList { get; private set; }

        private void btnDown_Click(object sender, EventArgs e)
        {
            btnDown.Enabled = btnClose.Enabled = false;
            lblMessage.Text = string.Empty;
            Task.Factory.StartNew(() => DownLoad()).ContinueWith(t =>
            {
                this.BeginInvoke(new Action(() =>
                {
                    btnDown.Enabled = btnClose.Enabled = true;
                    lblMessage.Text = t.Result.Count == 0 ? "下传完成" : string.Join("；", t.Result);
                    DownLoadDataCallBack?.Invoke(m_owner);
                }));
            });
        }

        /// <summary>
        /// 逐表下传，返回失败的表及原因（空表示全部成功）
        /// </summary>
        public List<string> DownLoad()
        {
            return DownLoad(DownList, m_isIncremental, (index, err) =>
            {
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        lstTables.Items[index] = DownList[index].DataName + (string.IsNullOrEmpty(err) ? "  √" : "  ×");
                        progress.Value = index + 1;
                    }));
                }
            });
        }

        /// <summary>
        /// 逐表下传清单（主收银登录后与本窗体共用），每表完成时回调其序号与错误；记下下传日期与是否全部成功（登录时据此判断是否需要重新下传）
        /// </summary>
        public static List<string> DownLoad(List<DownListData> _list, bool _isIncremental, Action<int, string> _done)
        {
            var errors = new List<string>();
            for (int i = 0; i < _list.Count; i++)
            {
                var d = _list[i];
                string err = DownOne(d, _isIncremental);
                if (!string.IsNullOrEmpty(err))
                {
                    errors.Add(d.DataName + ":" + err);
                    GLog.Instance.WriteLog("数据下传失败 " + d.SaveTablename + ":" + err, GLogEnum.Error);
                }
                _done(i, err);
            }
            int tenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            SystemParamTool.SetValue("DownLoadDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), tenantId);
            SystemParamTool.SetValue("IsDownloadSuccess", errors.Count == 0 ? "1" : "0", tenantId);
            return errors;
        }

        /// <summary>
        /// 下传一张表：按 StartId 分页取完，全量先清空本地表再保存，增量按时间戳取变动的行并删除云端已删的行
        /// </summary>
        private static string DownOne(DownListData _down, bool _isIncremental)
        {
            var rows = new JArray();
            List<long> ids = null;
            long startId = _down.StartId;
            while (true)
            {
                var formData = new JObject
                {
                    ["StartId"] = startId,
                    ["ValueType"] = 0,
                    ["RequestCount"] = _down.RequestCount
                };
                if (_isIncremental)
                {
                    formData["Timestamp"] = DataExchangeProxy.GetMaxTimestamp(_down.SaveTablename);
                }
                RequestService.SetApiRequst(formData);
                HttpResult httpResult = SysHttpHelper.Post(_down.Url, formData.ToString());
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage))
                {
                    return httpResult.ErrorMessage;
                }
                var reply = JObject.Parse(httpResult.Data);
                if (reply["Code"] != null && reply["Code"].ToString() != "0")
                {
                    return reply["Message"]?.ToString();
                }
                var respon = reply.ToObject<DownRespon>();
                var page = respon.PartialEntityList as JArray ?? new JArray();
                foreach (var row in page)
                {
                    rows.Add(row);
                }
                if (respon.EntityIdList != null)
                {
                    ids = respon.EntityIdList;
                }
                if (page.Count == 0 || page.Count < _down.RequestCount || rows.Count >= respon.Total || page.Last()["Id"] == null)
                {
                    break;
                }
                startId = page.Last()["Id"].Value<long>();
            }

            if (_isIncremental)
            {
                var saved = DataExchangeProxy.SaveIncrementalData(rows, _down.SaveTablename);
                if (!string.IsNullOrEmpty(saved.ErrMessage))
                {
                    return saved.ErrMessage;
                }
                if (ids != null)
                {
                    return DataExchangeProxy.DeleteDataById(_down.SaveTablename, ids.ToArray()).ErrMessage;
                }
                return null;
            }
            var deleted = DataExchangeProxy.DeleteData(_down.SaveTablename);
            if (!string.IsNullOrEmpty(deleted.ErrMessage))
            {
                return deleted.ErrMessage;
            }
            return DataExchangeProxy.SaveData(rows, _down.SaveTablename).ErrMessage;
        }
    }
}
