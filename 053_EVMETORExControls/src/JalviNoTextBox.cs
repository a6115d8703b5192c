/*
 * Wraps a borderless TextBox and an optional caption Label inside a rounded panel, passing text,
 * font, colours and events through to the inner controls. Entering the text box switches the panel
 * to the focus border and back colours, and leaving switches back to the normal ones.
 * ResetTextBoxLocation re-centres the text box vertically and places it after the label whenever
 * the label text, the label's visibility, the font or the size changes. The public TextChanged and
 * LostFocus handlers are connected to the inner box only at Load.
 */
using System;
using System.ComponentModel;

namespace EVMETOR.ExControls
{
    public partial class JalviNoTextBox : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Normal border colour: the constructor copies it to the panel and TxtInner_Leave writes
        /// it back.
        /// </summary>
        protected System.Drawing.Color _borderColor = System.Drawing.Color.FromArgb( 209, 218, 240 );
        protected System.Drawing.Color _enterBorderColor = System.Drawing.Color.FromArgb( 28, 103, 241 );
        /// <summary>
        /// Set to White by the designer's BackColor assignment, which goes through the override
        /// below.
        /// </summary>
        protected System.Drawing.Color _backColor;
        /// <summary>
        /// Has no initialiser, so unless EnterBackColor is set, entering the box applies the
        /// default Color value.
        /// </summary>
        protected System.Drawing.Color _enterBackColor;
        protected bool _showInnerLabel;
        protected bool _enterSelectAllText = true;

        public JalviNoTextBox()
        {
            InitializeComponent();
            this.txtInner.Enter += this.TxtInner_Enter;
            this.txtInner.Leave += this.TxtInner_Leave;
            // Replaces the designer's panel border colour, and the next line replaces the
            // designer's radius of 6.
            panelInner.BorderColor = BorderColor;
            panelInner.Radius = 10;
            // Going through base skips the override, so the surface becomes transparent while
            // _backColor keeps White.
            base.BackColor = System.Drawing.Color.Transparent;
        }

        [DefaultValue( typeof( System.Drawing.Color ), "209, 218, 240" )]
        [Description( "边框颜色" )]
        public System.Drawing.Color BorderColor
        {
            get { return _borderColor; }
            set {
                _borderColor = value;
                panelInner.BorderColor = _borderColor;
                this.Invalidate();
            }
        }

        [DefaultValue( typeof( System.Drawing.Color ), "28, 103, 241" )]
        [Description( "获取焦点时边框颜色" )]
        public System.Drawing.Color EnterBorderColor
        {
            get { return _enterBorderColor; }
            set {
                // Only stored here; it takes effect the next time the text box is entered.
                _enterBorderColor = value;
                this.Invalidate();
            }
        }
        public System.Drawing.Color EnterBackColor
        {
            get { return _enterBackColor; }
            set
            {
                _enterBackColor = value;
                this.Invalidate();
            }
        }
        [DefaultValue( typeof( int ), "10" )]
        [Description( "圆角弧度大小" )]
        public int Radius {
            get { return panelInner.Radius; }
            set {
                panelInner.Radius = value;
                this.Invalidate();
            }
        }

        public RoundStyle RoundeStyle {
            get { return panelInner.RoundeStyle; }
            set {
                panelInner.RoundeStyle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The getter returns the field rather than the base value, so callers see the inner colour
        /// instead of the transparent surface.
        /// </summary>
        public override System.Drawing.Color BackColor {
            get { return _backColor; }
            set {
                _backColor = value;
                panelInner.BackColor = value;
                this.txtInner.BackColor = value;
                this.Invalidate();
            }
        }

        public string LabelText {
            get {
                if( lblName == null ) {
                    return "";
                }
                return lblName.Text;
            }
            set {
                if( lblName != null ) {
                    lblName.Text = value;
                }
                // The label's width can change with its text, so the text box is placed again
                // after it.
                ResetTextBoxLocation();
                this.Invalidate();
            }
        }

        public string InputText {
            get { return this.txtInner.Text; }
            set {
                this.txtInner.Text = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Read-only is modelled by disabling the inner text box, which also stops it from taking
        /// focus.
        /// </summary>
        public bool ReadOnly {
            get {
                if( txtInner.Enabled ) {
                    return false;
                } else {
                    return true;
                }
            }
            set {
                if( value ) {
                    txtInner.Enabled = false;
                } else {
                    txtInner.Enabled = true;
                }
                this.Invalidate();
            }
        }

        public bool ShowInnerLabel {
            get { return _showInnerLabel; }
            set {
                _showInnerLabel = value;
                if( value ) {
                    lblName.Visible =true;
                } else {
                    lblName.Visible = false;
                }
                ResetTextBoxLocation();
                this.Invalidate();
            }
        }

        public override bool Focused {
            get {
                return txtInner.Focused;
            }
        }

        public override System.Drawing.Font Font {
            get { return txtInner.Font; }
            set {
                txtInner.Font = value;
                if( lblName != null ) {
                    lblName.Font = value;
                }
                this.Invalidate();
                // The font changes the heights of the label and the text box, so the layout is
                // computed again.
                ResetTextBoxLocation();
            }
        }

        public override System.Drawing.Color ForeColor {
            get { return txtInner.ForeColor; }
            set {
                txtInner.ForeColor = value;
                this.Invalidate();
            }
        }
        public bool EnterSelectAllText {
            get { return _enterSelectAllText; }
            set { _enterSelectAllText = value; }
        }



        public int SelectionStart {
            get { return txtInner.SelectionStart; }
            set { txtInner.SelectionStart = value; }
        }
        /// <summary>
        /// These events hide Control's events of the same name. A handler added after Load is never
        /// connected to the inner box and is never called.
        /// </summary>
        public event EventHandler TextChanged;
        public event EventHandler LostFocus;

        protected void JalviNoTextBox_Load(object sender, EventArgs e)
        {
            // The designer leaves the label visible, so it is hidden here unless ShowInnerLabel
            // was set to true.
            if( !this._showInnerLabel ) {
                this.lblName.Visible = false;
            }
            if( TextChanged != null ) {
                this.txtInner.TextChanged += TextChanged;
            }
            if( LostFocus != null ) {
                this.txtInner.LostFocus += LostFocus;
            }
            ResetTextBoxLocation();
        }

        /// <summary>
        /// Attaches straight to the inner box, which works at any time, unlike the TextChanged
        /// event.
        /// </summary>
        public void AddTextChangedEvent( EventHandler eventHandler )
        {
            this.txtInner.TextChanged += eventHandler;
        }

        public void AddTextKeyPressEvent( System.Windows.Forms.KeyPressEventHandler eventHandler )
        {
            this.txtInner.KeyPress += eventHandler;
        }

        protected void TxtInner_Enter( object sender, EventArgs e )
        {
            panelInner.BorderColor = _enterBorderColor;
            panelInner.BackColor = _enterBackColor;
            this.txtInner.BackColor = _enterBackColor;
            if ( _enterSelectAllText ) {
                this.txtInner.Focus();
                this.txtInner.SelectAll();
            }
        }

        public void SelectAll()
        {
            this.txtInner.SelectAll();
        }

        /// <summary>
        /// Hides Control.Focus; the result reflects whether the inner box holds focus.
        /// </summary>
        public new bool Focus()
        {
            base.Focus();
            this.txtInner.Focus();
            return this.txtInner.Focused;
        }

        protected void TxtInner_Leave( object sender, EventArgs e )
        {
            panelInner.BorderColor = _borderColor;
            panelInner.BackColor = _backColor;
            this.txtInner.BackColor = _backColor;
        }

        protected void JalviNoTextBox_SizeChanged( object sender, EventArgs e )
        {
            ResetTextBoxLocation();
        }

        protected void ResetTextBoxLocation()
        {
            // Example: Height 48 and a text box height of 29 give tY 9. A control shorter than the
            // text box is clamped to 0.
            int tY = (this.Height - txtInner.Height) / 2;
            tY = tY < 0 ? 0 : tY;
            int tMargin = lblName.Location.X;
            int tWidth = this.Width - 6;
            if( lblName.Visible ) {
                // Example: label at X 3, 79 wide, Width 318 gives a margin of 76 and a width of
                // 233. The label moves one pixel above tY, and a width of zero or less becomes 1.
                tMargin = lblName.Location.X + lblName.Width - 6;
                lblName.Location = new System.Drawing.Point( lblName.Location.X, tY - 1 );
                tWidth = this.Width - lblName.Width - 6;
                if( tWidth <= 0 ) {
                    tWidth = 1;
                }
            }
            txtInner.Location = new System.Drawing.Point( tMargin, tY );
            txtInner.Width = tWidth;
            // If the right edge would pass Width, the width is reduced so that the edge ends 2
            // pixels inside it.
            if( txtInner.Location.X + txtInner.Width > this.Width ) {
                txtInner.Width -= (txtInner.Location.X + txtInner.Width - this.Width + 2);
            }
        }
    }
}
