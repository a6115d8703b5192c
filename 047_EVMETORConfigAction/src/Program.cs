using System;
using System.Windows.Forms;

namespace EVMETOR.ConfigAction
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += (s, e) => MessageBox.Show(e.Exception.Message, "错误");
            Application.Run(new MT_Form.FrmMain());
        }
    }
}
