/*
 * Shows a keyboard control inside a borderless, topmost popup form that stays out of the taskbar.
 * The keyboard is docked into the base contentPanel once, by InitFace, either in the constructor
 * that takes it or on load, and a flag stops a second add. Showing the form sets a property named
 * IsIn on LinkControl; activation marks KeyIcon as focused, and deactivation schedules DelayHide,
 * which hides the form only if KeyIcon is not focused and then raises AfterDeactivate. KeyBoard
 * must be set before the form loads and KeyIcon before it is first activated, since both are
 * dereferenced directly.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;

using Microsoft.WinControls;
using Microsoft.WinControls.Base;

using Microsoft.Common;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.KeyBoard
{
    public class KeyBoardForm : FlatPopupBase
    {
        public KeyBoardForm()
            : base()
        {
            InitializeComponent();

            this.TopMost = true;
            this.ShowInTaskbar = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.IsShowShadow = false;
            this.IsHideWhenDeactivate = false;
            this.Padding = new Padding(0);
            this.BackColor = Color.White;
            this.ResumeLayout(false);

        }

        public KeyBoardForm(KeyBoardBase _keyboard)
            : base()
        {
          
            InitializeComponent();
            this.TopMost = true;
            this.ShowInTaskbar = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.IsShowShadow = false;
            this.IsHideWhenDeactivate = false;
            this.Padding = new Padding(0);
            this.BackColor = Color.White; 
            // KeyBoard is set before InitFace so the keyboard is docked during construction; the
            // InitFace call from OnLoad then returns at the flag.
            this.KeyBoard = _keyboard;
            this.ResumeLayout(false);
            InitFace();

        }

        private KeyBoarType m_keyBoardType = KeyBoarType.Numeric;
        public KeyBoarType KeyBoardType
        {
            get { return m_keyBoardType; }
            set { m_keyBoardType = value; }
        }

        //键盘控件
        private Control _KeyBoard;
        public Control KeyBoard
        {
            get { return _KeyBoard; }
            set { _KeyBoard = value; }
        }

        //键盘控件背景色
        private Color _KeyBoardBackColor;
        public Color KeyBoardBackColor
        {
            get { return _KeyBoardBackColor; }
            set
            {
                _KeyBoardBackColor = value;
                if (m_isInitedKeyboard && this.KeyBoard != null)
                    this.KeyBoard.BackColor = value;
            }
        }
        //弹出按钮
        private KeyBoardIcon _KeyIcon;
        public KeyBoardIcon KeyIcon
        {
            get { return _KeyIcon; }
            set { _KeyIcon = value; }
        }

        private Control _LinkControl;
        public Control LinkControl
        { 
            get 
            {
                return _LinkControl;
            }
            set
            {
                _LinkControl = value;
            }
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }

        /// <summary>
        /// Set once by InitFace; it keeps the keyboard from being added to contentPanel twice when
        /// InitFace runs from both the constructor and OnLoad.
        /// </summary>
        private bool m_isInitedKeyboard = false;

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.Visible)
            {
                if (LinkControl != null)
                {
                    // Runs only when Visible turns true; hiding the form leaves the property as it
                    // is.
                    Entity.SetProperty(LinkControl, "IsIn", true);
                }
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            KeyIcon.IsFocused = true;
        }

        /// <summary>
        /// base.OnDeactivate is not called, so the base chain's handling, including raising the
        /// Deactivate event, does not run here; instead DelayHide is queued by name through
        /// UIAssistor.AsyncCall with 200 as its delay argument.
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            UIAssistor.AsyncCall(this, "DelayHide", null, 200);
        }

        /// <summary>
        /// 初始化键盘
        /// </summary>
        private void InitFace()
        {
            if (m_isInitedKeyboard) return;

            this.KeyBoard.Dock = DockStyle.Fill;
            this.contentPanel.Controls.Add(KeyBoard);
            // KeyBoardBackColor is applied here, and later settings are passed on by its setter.
            // While unset it is Color.Empty.
            this.KeyBoard.BackColor = KeyBoardBackColor;
            m_isInitedKeyboard = true;
        }



        private void DelayHide()
        {
            // IsFocused is read when DelayHide runs, not at deactivation, so a change to it during
            // the delay decides whether the form hides.
            if (!KeyIcon.IsFocused)
            {
                Visible = false;
            }

            // AfterDeactivate is raised whether or not the form was hidden, with null event args.
            if (AfterDeactivate != null)
                AfterDeactivate(this, null);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Padding = new System.Windows.Forms.Padding(4);
            this.contentPanel.ShadowColor = System.Drawing.Color.White;
            this.contentPanel.Size = new System.Drawing.Size(891, 250);
            // 
            // KeyBoardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(891, 250);
            this.Name = "KeyBoardForm";
            this.Text = "KeyBoardForm";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
    }
}
