using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.AutoOrder.Forms
{
    /// <summary>
    /// The look the kiosk's small dialogs share: a borderless centred box with a title, a body
    /// panel and a row of buttons at the bottom.
    /// </summary>
    internal static class KioskDialog
    {
        private static readonly Font TextFont = new Font("微软雅黑", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));

        public static FlowLayoutPanel Setup(Form form, string title, Size size)
        {
            form.FormBorderStyle = FormBorderStyle.None;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowInTaskbar = false;
            form.BackColor = Color.White;
            form.ClientSize = size;
            form.Font = TextFont;

            var body = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(20, 10, 20, 10),
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                AutoScroll = true
            };
            var buttons = new FlowLayoutPanel
            {
                Name = "pnlButtons",
                Dock = DockStyle.Bottom,
                Height = 80,
                FlowDirection = FlowDirection.RightToLeft,
                Padding = new Padding(10)
            };
            var lblTitle = new Label
            {
                Text = title,
                Dock = DockStyle.Top,
                Height = 56,
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = Color.White,
                BackColor = Color.FromArgb(18, 150, 219),
                Font = new Font("微软雅黑", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)))
            };
            form.Controls.Add(body);
            form.Controls.Add(buttons);
            form.Controls.Add(lblTitle);
            return body;
        }

        public static Button AddButton(Form form, string text, EventHandler click)
        {
            var btn = CreateButton(text, new Size(140, 56));
            btn.Click += click;
            form.Controls["pnlButtons"].Controls.Add(btn);
            return btn;
        }

        public static Button CreateButton(string text, Size size)
        {
            return new Button
            {
                Text = text,
                Size = size,
                FlatStyle = FlatStyle.Flat,
                BackColor = Color.FromArgb(18, 150, 219),
                ForeColor = Color.White,
                Margin = new Padding(8)
            };
        }

        public static Label AddLine(Control body, string text)
        {
            var lbl = new Label { Text = text, AutoSize = true, Margin = new Padding(0, 6, 0, 6) };
            body.Controls.Add(lbl);
            return lbl;
        }
    }
}
