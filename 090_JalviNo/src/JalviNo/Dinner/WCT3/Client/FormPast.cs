using System.Drawing;
using System.Windows.Forms;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;

namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// 到期提醒: the account's service ends within ten days (or has ended).
    /// </summary>
    public class FormPast : Form
    {
        public FormPast()
        {
            Text = "到期提醒";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(320, 120);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label { Text = "您的服务即将到期，请及时续费。到期时间：" + ClientContext.Current.EndTime?.ToString("yyyy-MM-dd"), Location = new Point(20, 20), Size = new Size(280, 50) });
            var btnOk = new Button { Text = "确定", Location = new Point(120, 80), Width = 80 };
            btnOk.Click += (s, e) => Close();
            Controls.Add(btnOk);
        }
    }
}
