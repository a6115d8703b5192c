using System.Drawing;
using System.Windows.Forms;

namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// 桌台二维码 page of the main window: makes the tables' order codes (BarCodeDialog).
    /// </summary>
    public class BuildQrCode : Form
    {
        public BuildQrCode()
        {
            FormBorderStyle = FormBorderStyle.None;
            BackColor = Color.White;
            Size = new Size(640, 480);
            Controls.Add(new Label { Text = "生成各桌台的扫码点餐二维码", Location = new Point(30, 30), AutoSize = true });
            var btnBuild = new Button { Text = "生成二维码", Location = new Point(30, 70), Width = 120 };
            btnBuild.Click += (s, e) =>
            {
                using (var dlg = new BarCodeDialog())
                    dlg.ShowDialog(this);
            };
            Controls.Add(btnBuild);
        }
    }
}
