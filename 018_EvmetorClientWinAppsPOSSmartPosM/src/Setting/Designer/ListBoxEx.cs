using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    /// <summary>
    /// 选择要从备份还原的设置组，Values 为勾选的组名，以逗号分隔（BackupSysParmsProxy.ResetSettingData 的分组）
    /// </summary>
    public class ListBoxEx : Form
    {
        public CheckedListBox lstTypes = new CheckedListBox();
        public Button btnOk = new Button();
        public Button btnCancel = new Button();

        public ListBoxEx()
        {
            var font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.BackColor = Color.White;
            this.Size = new Size(320, 300);
            lstTypes.Font = font;
            lstTypes.CheckOnClick = true;
            lstTypes.SetBounds(20, 20, 280, 190);
            lstTypes.Items.AddRange(new object[] { "双屏设置", "下单数据同步", "快捷键", "计价秤", "条码秤" });
            btnOk.Font = btnCancel.Font = font;
            btnOk.FlatStyle = btnCancel.FlatStyle = FlatStyle.Flat;
            btnOk.Text = "确定";
            btnCancel.Text = "取消";
            btnOk.SetBounds(40, 230, 100, 44);
            btnCancel.SetBounds(180, 230, 100, 44);
            btnOk.Click += (s, e) =>
            {
                if (lstTypes.CheckedItems.Count == 0)
                    return;
                this.DialogResult = DialogResult.OK;
            };
            btnCancel.Click += (s, e) => this.DialogResult = DialogResult.Cancel;
            this.Controls.Add(lstTypes);
            this.Controls.Add(btnOk);
            this.Controls.Add(btnCancel);
        }

        /// <summary>
        /// 勾选的组名，逗号分隔
        /// </summary>
        public string Values
        {
            get { return string.Join(",", lstTypes.CheckedItems.Cast<object>().Select(f => f.ToString())); }
        }
    }
}
