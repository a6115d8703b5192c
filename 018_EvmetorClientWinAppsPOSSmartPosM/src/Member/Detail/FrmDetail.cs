using System;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Detail
{
    /// <summary>
    /// 会员界面中间的会员资料：卡号、姓名、电话、类别、余额、积分、消费、到期日与状态；无会员时各项为空
    /// </summary>
    public class FrmDetail : Form
    {
        private Form mainForm;
        private MemberData m_data;
        public TableLayoutPanel tblInfo = new TableLayoutPanel();

        private static readonly string[] Titles = { "会员卡号", "会员姓名", "手机号码", "会员类别", "卡内余额", "剩余积分", "消费次数", "消费金额", "到期日期", "会员状态" };
        private readonly Label[] m_values = new Label[Titles.Length];

        public FrmDetail(Form _mainForm)
        {
            mainForm = _mainForm;
            this.FormBorderStyle = FormBorderStyle.None;
            this.BackColor = Color.White;
            var font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            tblInfo.Dock = DockStyle.Fill;
            tblInfo.ColumnCount = 4;
            tblInfo.RowCount = (Titles.Length + 1) / 2;
            for (int i = 0; i < Titles.Length; i++)
            {
                tblInfo.Controls.Add(new Label { Text = Titles[i], Font = font, ForeColor = Color.Gray, AutoSize = true, Margin = new Padding(10, 8, 0, 8) });
                m_values[i] = new Label { Font = font, AutoSize = true, Margin = new Padding(4, 8, 10, 8) };
                tblInfo.Controls.Add(m_values[i]);
            }
            this.Controls.Add(tblInfo);
        }

        /// <summary>
        /// 显示会员；null 清空
        /// </summary>
        public void ShowData(MemberData _data)
        {
            m_data = _data;
            string[] values = _data == null ? new string[Titles.Length] : new[]
            {
                _data.MemberCode,
                _data.MemberName,
                _data.Phone,
                _data.MemberTypeData == null ? string.Empty : _data.MemberTypeData.MemberTypeName,
                _data.RemainAmount.ToString("0.00"),
                _data.RemainScore.ToString(),
                _data.ConsumeCount.ToString(),
                _data.ConsumeAmount.ToString("0.00"),
                _data.ExpireDate,
                _data.Stauts == -1 ? "锁定" : "正常"
            };
            for (int i = 0; i < m_values.Length; i++)
            {
                m_values[i].Text = values[i];
            }
            SetEnabled();
        }

        /// <summary>
        /// 无会员时资料区置灰
        /// </summary>
        public void SetEnabled()
        {
            tblInfo.Enabled = m_data != null;
        }
    }
}
