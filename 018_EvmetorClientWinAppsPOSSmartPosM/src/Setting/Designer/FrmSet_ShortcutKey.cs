using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.ShortcutKey;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.ShortcutKey;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    /// <summary>
    /// 快捷键设置：各功能（FunctionKeys）的按键，存于 ShortcutKeyProxy（ShortcutKeyData），收银界面按键时读取。
    /// 按键以大写文字保存（如 F8、INSERT），与收银界面比对的写法相同。
    /// </summary>
    public class FrmSet_ShortcutKey : FrmSetBase
    {
        public DataGridView dgKeys = new DataGridView();
        public Button btnSave = new Button() { Name = "btnSave", Text = "保存" };
        public Button btnDefault = new Button() { Name = "btnDefault", Text = "恢复默认" };

        public FrmSet_ShortcutKey()
        {
            var font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dgKeys.Font = btnSave.Font = btnDefault.Font = font;
            dgKeys.AllowUserToAddRows = dgKeys.AllowUserToDeleteRows = false;
            dgKeys.RowHeadersVisible = false;
            dgKeys.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgKeys.Columns.Add("Name", "功能");
            dgKeys.Columns.Add("Keys", "快捷键");
            dgKeys.Columns[0].ReadOnly = true;
            dgKeys.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgKeys.SetBounds(20, 70, this.ClientSize.Width - 40, this.ClientSize.Height - 140);
            btnSave.Anchor = btnDefault.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnSave.SetBounds(20, this.ClientSize.Height - 58, 100, 42);
            btnDefault.SetBounds(140, this.ClientSize.Height - 58, 120, 42);
            btnSave.Click += buttons_click;
            btnDefault.Click += buttons_click;
            this.Controls.AddRange(new Control[] { dgKeys, btnSave, btnDefault });
            ShowData();
        }

        private void ShowData()
        {
            dgKeys.Rows.Clear();
            foreach (ShortcutKeyData data in new ShortcutKeyProxy(true).ShortcutKeyDatas)
            {
                dgKeys.Rows.Add(data.Name, data.Keys);
            }
        }

        private void buttons_click(object sender, EventArgs e)
        {
            var proxy = new ShortcutKeyProxy(false);
            switch ((sender as Control).Name)
            {
                case "btnSave":
                    dgKeys.EndEdit();
                    for (int i = 0; i < dgKeys.Rows.Count; i++)
                    {
                        proxy.ShortcutKeyDatas[i].Keys = (Convert.ToString(dgKeys.Rows[i].Cells[1].Value) ?? "").Trim().ToUpper();
                    }
                    break;
                case "btnDefault":
                    proxy.ShortcutKeyDatas = proxy.GetDefaultData().Select(d => new ShortcutKeyData { Name = d.Name, Code = d.Code, Keys = d.Keys }).ToList();
                    break;
            }
            if (proxy.Save())
            {
                SysUIAssistor.ShowPromptWithOffset("保存成功！");
            }
            ShowData();
        }
    }
}
