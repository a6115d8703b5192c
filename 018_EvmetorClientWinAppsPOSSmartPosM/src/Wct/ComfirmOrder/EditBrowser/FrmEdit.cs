/*
 * Borderless, always-on-top dialog that shows a web page in an embedded Miniblink browser and can
 * be dragged by its background. The address lives in the static Url. OpenUrl followed by
 * ShowDialog therefore loads the page right away and again in FrmEdit_Load. The transparent
 * btnClose panel closes and disposes the form.
 */
using Evmetor.Client.WinApps.POS.SmartLog;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Wct.ComfirmOrder.EditBrowser
{
    public partial class FrmEdit : Form
    {
        /// <summary>
        /// Cursor offset inside the form at the last mouse press; OnMouseMove uses it to keep that
        /// point under the cursor.
        /// </summary>
        private Point mousePoint = new Point();
        public FrmEdit()
        {
            InitializeComponent();
            btnClose.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Static, so every FrmEdit instance shares one address and the last OpenUrl wins.
        /// </summary>
        public static string Url { get; set; }

        #region window event
        //窗体拖动
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            mousePoint.X = e.X;
            mousePoint.Y = e.Y;
        }
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Screen cursor minus press offset: a press at (10, 20) with the cursor now at
                // screen (500, 300) puts the form at Left 490, Top 280.
                this.Top = MousePosition.Y - mousePoint.Y;
                this.Left = MousePosition.X - mousePoint.X;
            }
        }

        #endregion

        private void buttons_click(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "EditBrowser.FrmEdit", (sender as Control).Name, (sender as Control).Text), GLogEnum.ButtonClick);
            string name = (sender as Control).Name;
            switch (name)
            {
                case "btnClose":
                    CloseForm();
                    break;
            }
        }

        public void OpenUrl(string url)
        {
            Url = url;
            miniBrowser1.LoadUri(Url);
        }

        private void FrmEdit_Load(object sender, EventArgs e)
        {
            miniBrowser1.LoadUri(Url);
        }

        private void CloseForm()
        {
            Close();
            Dispose();
        }

    }
}
