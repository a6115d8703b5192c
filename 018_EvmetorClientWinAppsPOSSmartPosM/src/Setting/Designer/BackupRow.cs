using System;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.BackupSysParms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    /// <summary>
    /// 备份列表的一行：备份名、设备、操作员、时间，删除/覆盖/下载按钮以 RowOperationModel 为 sender 触发 EventHandler
    /// </summary>
    public class BackupRow : UserControl
    {
        private BackupSysParmsData m_data;
        private bool m_isThisFacility;
        private Label lblRemark = new Label();
        private Label lblInfo = new Label();

        public event EventHandler EventHandler;

        public BackupRow()
        {
            this.Height = 60;
            this.BackColor = Color.White;
            lblRemark.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            lblRemark.SetBounds(10, 5, 300, 26);
            lblInfo.ForeColor = Color.Gray;
            lblInfo.SetBounds(10, 33, 400, 22);
            this.Controls.Add(lblRemark);
            this.Controls.Add(lblInfo);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 240, Padding = new Padding(0, 10, 0, 0) };
            this.Controls.Add(buttons);
            foreach (string type in new[] { "删除", "覆盖", "下载" })
            {
                var button = new Button { Text = type, FlatStyle = FlatStyle.Flat, Size = new Size(70, 36) };
                button.Click += (s, e) => EventHandler?.Invoke(new RowOperationModel { Operationtype = type, Data = m_data }, e);
                buttons.Controls.Add(button);
            }
        }

        public BackupSysParmsData Data
        {
            get { return m_data; }
            set
            {
                m_data = value;
                lblRemark.Text = value.Remark;
                lblInfo.Text = string.Format("{0}  {1}  {2:yyyy-MM-dd HH:mm}", value.DeviceNo, value.OperName, value.OperDate);
            }
        }

        /// <summary>
        /// 本机的备份，名称加注“本机”
        /// </summary>
        public bool IsThisFacility
        {
            get { return m_isThisFacility; }
            set
            {
                m_isThisFacility = value;
                lblRemark.Text = (m_data == null ? string.Empty : m_data.Remark) + (value ? "（本机）" : string.Empty);
            }
        }
    }
}
