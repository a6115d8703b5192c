/*
 * Lists the saved setting backups and lets the user create, delete, overwrite or download them
 * through m_backupProxy. OnLoad calls InitFace, which wires mouse-wheel scrolling and calls
 * InitializeData to rebuild flpList with one BackupRow per record. The btnbackup button and every
 * row's EventHandler both go to button_Click: ButtonEx senders are dispatched by name, and any
 * other sender is passed to OperationData, which dispatches on the row's operation type. A
 * successful backup, delete or overwrite calls InitializeData again so the list shows the new
 * server state. Those three actions are refused while SysEnvironment.IsBreakNetwork is true;
 * Download does not check it.
 */
using Microsoft.Common;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.Buttons;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.BackupSysParms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.BackupSysParms;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer

{
    public partial class FrmSet_BackupsData : FrmSetBase
    {
        public FrmSet_BackupsData()
        {
            // Must run first, because it creates flpList, panel3 and the other controls that
            // InitFace and InitializeData use.
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }
        //滚动
        private void flpList_MouseWheel(object sender, MouseEventArgs e)
        {
            // A negative Delta moves the list down 50 pixels, capped at Maximum; with Value 100
            // and Maximum 130, 150 is not below 130, so Value becomes 130.
            if (e.Delta < 0)
            {
                if (this.flpList.VerticalScroll.Maximum > this.flpList.VerticalScroll.Value + 50)
                {
                    this.flpList.VerticalScroll.Value += 50;
                }
                else
                    this.flpList.VerticalScroll.Value = this.flpList.VerticalScroll.Maximum;
            }
            else
            {
                // Scrolling up subtracts 50, but a Value of 50 or less goes straight to 0 so it
                // never becomes negative; Value 30 becomes 0.
                if (this.flpList.VerticalScroll.Value > 50)
                {
                    this.flpList.VerticalScroll.Value -= 50;
                }
                else
                    this.flpList.VerticalScroll.Value = 0;
            }
        }
        //普通按钮事件
        private void button_Click(object sender, EventArgs e)
        {
            // A BackupRow raises its event with a non-ButtonEx sender, so that sender takes the
            // else branch to OperationData.
            ButtonEx button = sender as ButtonEx;
            //按钮事件
            if (button != null)
            {
                var name = button.Name;
                // Only the button named btnbackup starts an action; any other ButtonEx sender is
                // ignored.
                if (name == "btnbackup")
                {
                    BackupData();
                }
            }
            else //操作事件
                OperationData(sender);
        }
        #region 自定义方法
        /// <summary>
        /// 页面加载时运行
        /// </summary>
        public void InitFace()
        {
            this.flpList.AutoScroll = true;
            // AutoScroll stays on but both scroll bars are hidden, so scrolling happens only
            // through flpList_MouseWheel.
            this.flpList.VerticalScroll.Visible = false;
            this.flpList.HorizontalScroll.Visible = false;
            // The handler is attached to the form rather than to flpList, so wheel events the form
            // receives scroll the list.
            this.MouseWheel += new MouseEventHandler(this.flpList_MouseWheel);
            InitializeData();
        }
        /// <summary>
        /// 设置备份方法
        /// </summary>
        public void BackupData()
        {
            //设置备注名称
            if (!SysEnvironment.IsBreakNetwork)
            {
                // The suggested backup name is the branch name followed by the user code; the
                // input dialog may edit it through the ref argument.
                var title = SysEnvironment.LoginData.OperatorData.BranchName + SysEnvironment.LoginData.OperatorData.UserCode;
                if (SysUIAssistor.ShowInputDescription("请输入备份名称", ref title) == DialogResult.OK)
                {
                    //执行备份
                    var result = m_backupProxy.SubmitData(title, null);
                    if (!String.IsNullOrEmpty(result.ErrMessage))
                    {
                        SysUIAssistor.ShowPrompt("备份失败！", result.ErrMessage);
                        return;
                    }
                    SysUIAssistor.ShowPromptWithOffset("备份成功", "", 30, null, true);
                    InitializeData();
                }
            }
            else
                SysUIAssistor.ShowPrompt("当前为断网状态，请联网后再试！");
        }
        /// <summary>
        /// 对每行设置进行操作事件
        /// </summary>
        /// <param name="_data"></param>
        public void OperationData(object _data)
        {
            RowOperationModel data = (_data as RowOperationModel);
            if (data == null)
                return;
            // The operation type is compared with the literal Chinese labels for delete, overwrite
            // and download; any other value does nothing.
            switch (data.Operationtype)
            {
                case "删除":
                    DeleteData(data);
                    break;
                case "覆盖":
                    Coverage(data);
                    break;
                case "下载":
                    Download(data);
                    break;
            }
        }
        /// <summary>
        /// 初始化设置列表
        /// </summary>
        private void InitializeData()
        {
            var data = m_backupProxy.GetData(null);
            if (!String.IsNullOrEmpty(data.ErrMessage))
            {
                SysUIAssistor.ShowPrompt("查询备注错误", data.ErrMessage);
                return;
            }
            if (data != null && data.Data.Count > 0)
            {
                this.panel3.Visible = false;
            }
            // The loop runs backwards because disposing a control also removes it from
            // flpList.Controls, and counting down keeps the remaining indexes valid.
            for (int i = this.flpList.Controls.Count - 1; i >= 0; i--)
            {
                var ctl = this.flpList.Controls[i];
                if (ctl is BackupRow)
                    ctl.Dispose();
            }
            // Clear removes panel3 without disposing it, so the same placeholder can be added
            // again when the list is empty.
            this.flpList.Controls.Clear();
            // With zero records, the "no backup data" placeholder is the only thing shown.
            if (data.Data.Count == 0)
            {
                this.panel3.Visible = true;
                this.flpList.Controls.Add(this.panel3);
            }
            foreach (var item in data.Data)
            {
                BackupRow row = new BackupRow();
                row.Dock = DockStyle.Top;
                row.Width = this.flpList.Width - 6;
                row.Data = item;
                // A record whose DeviceNo matches this client's ClientCode is flagged as belonging
                // to this device.
                if (item.DeviceNo == SysEnvironment.LoginData.OperatorData.ClientCode)
                    row.IsThisFacility = true;
                // Row operations go through button_Click and then OperationData.
                row.EventHandler += new EventHandler(button_Click);
                this.flpList.Controls.Add(row);
            }
        }
        /// <summary>
        /// 删除备份
        /// </summary>
        /// <param name="data"></param>
        private void DeleteData(RowOperationModel data)
        {
            //执行删除
            if (!SysEnvironment.IsBreakNetwork)
            {
                // The delete request carries only the selected record's Id.
                var result = m_backupProxy.DeleteBackupData(new BackupSysParmsData { Id = data.Data.Id });
                if (!String.IsNullOrEmpty(result.ErrMessage))
                {
                    SysUIAssistor.ShowPrompt("删除失败", result.ErrMessage);
                    return;
                }
                SysUIAssistor.ShowPromptWithOffset("删除成功！", "", 30, null, true);
                InitializeData();
            }
            else
                SysUIAssistor.ShowPrompt("当前为断网状态，请联网后再试！");
        }
        /// <summary>
        /// 下载备份项
        /// </summary>
        /// <param name="data"></param>
        private void Download(RowOperationModel data)
        {
            // The user's choices in the ListBoxEx mask dialog are sent as listBox.Values together
            // with the backup record; closing the dialog with anything other than OK cancels the
            // download.
            ListBoxEx listBox = new ListBoxEx();
            //加载窗体
            if (UIAssistor.ShowMaskDialog(SysEnvironment.MaskForm, listBox) != DialogResult.OK)
                return;
            var result = m_backupProxy.ResetSettingData(data.Data, listBox.Values);
            if (String.IsNullOrEmpty(result.ErrMessage))
            {
                SysUIAssistor.ShowPromptWithOffset("下载成功！", "", 30, null, true);
                return;
            }
            SysUIAssistor.ShowPrompt("下载失败！",result.ErrMessage);
        }

        private void Coverage(RowOperationModel data)
        {
            if (!SysEnvironment.IsBreakNetwork)
            {
                // Once confirmed, the current settings are submitted with an empty title against
                // the selected record, overwriting it.
                if (SysUIAssistor.ShowConfirmWithOffset("确定要用当前设置覆盖本条备份记录吗？", "", 0, null, true) == DialogResult.OK)
                {
                    var result = m_backupProxy.SubmitData("", data.Data);
                    if (!String.IsNullOrEmpty(result.ErrMessage))
                    {
                        SysUIAssistor.ShowPrompt("覆盖失败！", result.ErrMessage);
                        return;
                    }
                    SysUIAssistor.ShowPromptWithOffset("覆盖成功！", "", 30, null, true);
                    InitializeData();
                }
            }
            else
                SysUIAssistor.ShowPrompt("当前为断网状态，请联网后再试！");
        }
        #endregion
    }
}
