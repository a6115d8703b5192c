using System;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.UControls
{
    /// <summary>
    /// A caption (Title) and its text box (TextObj) side by side, as the member and report forms
    /// lay out their fields; Value is the box's text.
    /// </summary>
    public class UCTextView : UserControl
    {
        private readonly Label lbText = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleRight, Dock = DockStyle.Left };
        private TextBoxEx txtValue = new TextBoxEx { Dock = DockStyle.Right };

        public UCTextView()
        {
            this.Height = 21;
            this.Controls.Add(lbText);
            this.Controls.Add(txtValue);
            this.Resize += (s, e) => LayoutParts();
            LayoutParts();
        }

        private void LayoutParts()
        {
            lbText.Width = Math.Max(0, this.Width - txtValue.Width - 2);
        }

        public string Title
        {
            get { return lbText.Text; }
            set { lbText.Text = value; }
        }

        /// <summary>
        /// The width of the text box; the caption takes the rest.
        /// </summary>
        public int CtlWidth
        {
            get { return txtValue.Width; }
            set { txtValue.Width = value; LayoutParts(); }
        }

        public string Value
        {
            get { return txtValue.Text; }
            set { txtValue.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// The text box; a designer may hand in its own box (already added to Controls), which
        /// then takes the place of the built-in one.
        /// </summary>
        public TextBoxEx TextObj
        {
            get { return txtValue; }
            set
            {
                if (value == null || value == txtValue) return;
                this.Controls.Remove(txtValue);
                txtValue = value;
                LayoutParts();
            }
        }

        public int TextType
        {
            get { return txtValue.TextType; }
            set { txtValue.TextType = value; }
        }

        public int ByteCount
        {
            get { return txtValue.ByteCount; }
            set { txtValue.ByteCount = value; }
        }

        public int MaxLength
        {
            get { return txtValue.MaxLength; }
            set { txtValue.MaxLength = value; }
        }

        public char PasswordChar
        {
            get { return txtValue.PasswordChar; }
            set { txtValue.PasswordChar = value; }
        }

        public bool isReadOnly
        {
            get { return txtValue.ReadOnly; }
            set { txtValue.ReadOnly = value; }
        }

        public bool txtEnabled
        {
            get { return txtValue.Enabled; }
            set { txtValue.Enabled = value; }
        }
    }
}
