/*
 * Acts as an on-screen keyboard: the constructor hooks each Label in the key grid to one click
 * handler, which sends the clicked key's text as keystrokes to whatever control has focus.
 */
using System;
using System.Windows.Forms;

namespace EVMETOR.CheckAccount.Controls
{
    public partial class UC_KeyBoard : UserControl
    {
        public UC_KeyBoard()
        {
            InitializeComponent();

            // This must follow InitializeComponent, since the labels only exist after it runs.
            foreach (Control ctrl in this.tpKey.Controls)
            {
                if (ctrl is Label)
                {
                    (ctrl as Label).Click += new EventHandler(Key_Click);
                }
            }
        }
        protected void Key_Click(object sender, EventArgs e)
        {
            Label label = sender as Label;

            if (label != null)
            {
                if (label.Text.ToString() != null)
                {
                    // The "←" key becomes Backspace; any other key text, such as "00", is sent as
                    // typed.
                    if (label.Text.ToString() == "←")
                    {
                        SendKeys.Send("{BACKSPACE}");
                    }
                    else
                    {
                        SendKeys.Send(label.Text.ToString());
                    }

                    Application.DoEvents();
                }
            }
        }
    }
}
