/*
 * A label that keeps the real text apart from what it shows. Setting Text stores the value and
 * displays the version that TextFormatHelper.GetShadowText builds from DisplayFormat and
 * PassWordChar. Reading Text or RealText returns the stored value, not the displayed one.
 */
using System.Windows.Forms;

namespace EVMETOR.ExControls
{
   public class LabelShadow:Label
    {
        private System.ComponentModel.IContainer components;
        private char _passWordChar = '●';
        [System.ComponentModel.Description("密文字符")]
        [System.ComponentModel.DefaultValue("●")]
        public char PassWordChar
        {
            get { return this._passWordChar; }
            set { this._passWordChar = value; }
        }
        [System.ComponentModel.Description("文本输入框显示格式")]
        [System.ComponentModel.DefaultValue("Normal")]
        public ShadowTextDisplay DisplayFormat { get; set; }
        private string _realText;
        /// <summary>
        /// 对应于TextBox的Text
        /// </summary>
        public new string Text
        {
            get { return this._realText; }
            set
            {
                // Null is stored as an empty string, so once Text has been set it never returns
                // null.
                this._realText = value == null ? "" : value;
                // The display is computed only here. Changing PassWordChar or DisplayFormat
                // afterwards shows nothing new until Text is set again.
                base.Text = TextFormatHelper.GetShadowText(this.DisplayFormat, this._realText, this._passWordChar);
            }
        }
        
        /// <summary>
        /// 实际的文本
        /// </summary>
        public string RealText
        {
            get { return this._realText; }
        }

        public LabelShadow()
        {
            this.InitializeComponent();
            this.BackColor = System.Drawing.Color.Transparent;
        }
        /// <summary>
        /// Unlike the parameterless constructor, this one does not set a transparent background.
        /// </summary>
        public LabelShadow(System.ComponentModel.IContainer container)
        {
           
            container.Add(this);
            this.InitializeComponent();
        }
        private string _userProperty = "";
        /// <summary>
        /// 自定义属性，方便取值
        /// </summary>
        public string UserProperty
        {
            get { return _userProperty; }
            set { _userProperty = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
