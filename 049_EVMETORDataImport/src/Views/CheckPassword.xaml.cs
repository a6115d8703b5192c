/*
 * Dialog that asks for a special-operation password. Enter in the password box runs the OK
 * handler. A correct entry closes the dialog with DialogResult true, and Cancel closes it with
 * false.
 */
using System;
using System.Windows;
using System.Windows.Input;
using EVMETOR.Toolkit;
using System.Windows.Controls;

namespace EVMETOR.DataImport.Views
{
    public partial class CheckPassword
    {
        public CheckPassword()
        {
            this.InitializeComponent();
            this.txtPassword.Focus();
            this.txtPassword.KeyDown += (s, e) =>
            {
                if (e.Key == Key.Return)
                {
                    btnOK_Click(btnOK, new RoutedEventArgs());
                }
            };
        }

        private void txtPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var pwd = (PasswordBox)sender;
            // Runs on every password change and passes one past the current length for both
            // selection positions.
            PasswordBoxBindingHelper.SetPasswordBoxSelection(pwd, pwd.Password.Length + 1, pwd.Password.Length + 1);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            var pwd = txtPassword.Password;

            if (string.IsNullOrWhiteSpace(pwd))
            {
                this.Information("请输入特殊操作密码！");
                return;
            }

            // The accepted password is the local current date written as a four-digit year,
            // two-digit month and two-digit day with no separators. A wrong entry puts focus back
            // in the box before the message appears.
            if (!pwd.Equals(DateTime.Now.ToString("yyyyMMdd")))
            {
                txtPassword.Focus();
                this.Information("密码不正确！");
                return;
            }

            this.DialogResult = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
