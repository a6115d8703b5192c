using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// Text box of the forms: TextType limits what can be typed (1 whole numbers, 4 and 6 decimal
    /// numbers such as prices and rates, other values any text), ByteCount limits the length in
    /// bytes of the system code page (a Chinese character counts two), StrDescription is a hint
    /// shown as grey text while the box is empty and unfocused, DecValue reads the text as a number.
    /// </summary>
    public partial class TextBoxEx : TextBox
    {
        private bool _showingDescription;
        private System.Drawing.Color _foreColor;

        public TextBoxEx()
        {
        }

        public TextBoxEx(IContainer container)
            : this()
        {
            container.Add(this);
        }

        [DefaultValue(0)]
        public int TextType { get; set; }

        /// <summary>
        /// TextType values by name: RealNumber is a decimal number (4)
        /// </summary>
        public static class TextInputTypeConst
        {
            public const int RealNumber = 4;
        }

        /// <summary>
        /// The text typed, as the till's query boxes read it.
        /// </summary>
        public string GetText()
        {
            return Text;
        }

        [DefaultValue(0)]
        public int ByteCount { get; set; }

        private string _strDescription = string.Empty;
        [DefaultValue("")]
        public string StrDescription
        {
            get { return _strDescription; }
            set
            {
                _strDescription = value ?? string.Empty;
                if (!Focused && (string.IsNullOrEmpty(base.Text) || _showingDescription))
                    ShowDescription();
            }
        }

        /// <summary>
        /// The text as a decimal; 0 when it is empty or no number.
        /// </summary>
        [Browsable(false)]
        public decimal DecValue
        {
            get
            {
                decimal d;
                return !_showingDescription && decimal.TryParse(base.Text, out d) ? d : 0m;
            }
        }

        private void ShowDescription()
        {
            if (string.IsNullOrEmpty(_strDescription)) return;
            if (!_showingDescription) _foreColor = ForeColor;
            _showingDescription = true;
            base.Text = _strDescription;
            base.ForeColor = System.Drawing.Color.Gray;
        }

        protected override void OnEnter(EventArgs e)
        {
            if (_showingDescription)
            {
                _showingDescription = false;
                base.Text = string.Empty;
                base.ForeColor = _foreColor;
            }
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (string.IsNullOrEmpty(base.Text))
                ShowDescription();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !ReadOnly)
            {
                string next = base.Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.KeyChar.ToString());
                if (ByteCount > 0 && Encoding.Default.GetByteCount(next) > ByteCount)
                    e.Handled = true;
                else if (TextType == 1 && !char.IsDigit(e.KeyChar))
                    e.Handled = true;
                else if ((TextType == 4 || TextType == 6) && !IsNumberPrefix(next))
                    e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        private static bool IsNumberPrefix(string s)
        {
            decimal d;
            return s == "-" || s == "." || s == "-." || decimal.TryParse(s, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out d);
        }
    }
}
