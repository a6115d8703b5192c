using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Middleware
{
    /// <summary>
    /// Shows a failed service call: the message, and the details of the exception.
    /// </summary>
    public class ExceptionForm : Form
    {
        public ExceptionForm(string message, Exception ex)
        {
            this.Text = "错误";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Size = new Size(560, 360);
            this.MinimizeBox = false;
            this.MaximizeBox = false;

            var label = new Label { Text = message, Dock = DockStyle.Top, Height = 48, Padding = new Padding(8) };
            var details = new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Both,
                Dock = DockStyle.Fill,
                Text = ex == null ? string.Empty : ex.ToString()
            };
            var close = new Button { Text = "确定", Dock = DockStyle.Bottom, Height = 32, DialogResult = DialogResult.OK };
            this.Controls.Add(details);
            this.Controls.Add(label);
            this.Controls.Add(close);
            this.AcceptButton = close;
        }
    }
}
