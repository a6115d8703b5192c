/*
 * Base control for select-style inputs that pair a TextBoxEx with a bound data object. Text and
 * Value read through the Binder. When ListName is set, they read from the nested object it names
 * inside Data; otherwise they read from Data directly and write the result into the input box. The
 * setters write both into Data's member and into the box. The input box is not created here, so
 * InputBox must be assigned before Text, Value or BackColor are used. The SetData, refresh, focus,
 * popup and tip members are empty virtual hooks, and ReadOnly forwards to SetReadonly.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Microsoft.WinControls.Default.SelectControl
{
    #region var
    public partial class SelectControlBase : UserControl
    {
        /// <summary>
        /// Public delegate fields for callers. Nothing in this class invokes them.
        /// </summary>
        public System.Windows.Forms.KeyEventHandler AfterKeyUp;
        public System.EventHandler EnterTextChanged;
        public SelectControlDataChangedHandler ValueChanged;
        public EventHandler AfterLostFocused;

        public SelectControlShowDialogHandler BeforeShowDialog;
        public SelectControlShowDialogHandler AfterShowDialog;
        private TextBoxEx m_inputBox = null;
        /// <summary>
        /// Holds the box text as it was before the most recent Text assignment.
        /// </summary>
        private string m_lastText = "";

        private Form m_filterFrom;
        private Form m_selectForm;
        /// <summary>
        /// Starts true, but SetReadonly runs only when ReadOnly is assigned, not at construction.
        /// </summary>
        private bool m_readonly = true;


        private object data;
        private object config;
        /// <summary>
        /// Created up front so that Text and Value can read the Binder's members without first
        /// creating a config. The setter can replace it.
        /// </summary>
        private Microsoft.WinControls.ComModel.BindConfig m_binder = new Microsoft.WinControls.ComModel.BindConfig();

        #region 属性

        #region public
        /// <summary>
        /// Plain state flags. This class only stores them.
        /// </summary>
        private bool m_isSaving = false;
        private bool m_isFocused = false;
        private bool m_isIgnoreDialogSetData = false;
        #endregion

        #endregion
        #endregion

        public SelectControlBase()
        {
            InitializeComponent();
        }

        #region prop
        public TextBoxEx InputBox
        {
            get
            {
                return m_inputBox;
            }
            set
            {
                m_inputBox = value;
            }
        }
        public bool IsSaving
        {
            get
            {
                return m_isSaving;
            }
            set
            {
                m_isSaving = value;
            }
        }
        public bool IsFocused
        {
            get
            {
                return m_isFocused;
            }
            set
            {
                m_isFocused = value;
            }
        }
        
        [System.ComponentModel.Category("Custom")]
        public bool ReadOnly
        {
            get
            {
                return m_readonly;
            }
            set
            {
                m_readonly = value;
                // SetReadonly runs on every assignment, even when the value does not change.
                SetReadonly();
            }
        }
        [System.ComponentModel.Category("Custom")]
        [System.ComponentModel.Description("BackColor")]
        public Color BackColor
        {
            get
            {
                // Hides the base BackColor and forwards to the input box, so a null InputBox
                // throws here.
                return m_inputBox.BackColor;
            }
            set
            {
                m_inputBox.BackColor = value;
            }
        }
        /// <summary>
        /// With Content serialization, the designer writes the Binder's own properties rather than
        /// a new object.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public Microsoft.WinControls.ComModel.BindConfig Binder
        {
            get
            {
                return m_binder;
            }
            set
            {
                m_binder = value;
            }
        }
        public string LastText
        {
            get
            {
                return m_lastText;
            }
            set
            {
                m_lastText = value;
            }
        }
        [System.ComponentModel.Category("Custom")]
        [System.ComponentModel.Description("set control text")]
        public string Text
        {
            get
            {
                // With both ListName and DisplayMember set, the text comes from the nested object
                // and is formatted together with TailMemeber. A missing nested object yields an
                // empty string, and the box is left untouched.
                if (Data != null && !string.IsNullOrEmpty(Binder.ListName) && !string.IsNullOrEmpty(Binder.DisplayMember))
                {
                    object complexObj = Microsoft.Common.Entity.GetComplexProperty(Data, Binder.ListName);
                    if (complexObj == null) return "";

                    return Microsoft.Common.Entity.GetValueString(complexObj, Binder.DisplayMember, Binder.TailMemeber, false);
                }
                else
                {
                    // Otherwise, when Data has a DisplayMember, the box text is rebuilt on every
                    // read. For example, "Pump" with a tail of "P-01" becomes "Pump(P-01)".
                    // Without Data, the box's current text is returned as it is.
                    if (Data != null && !string.IsNullOrEmpty(Binder.DisplayMember))
                    {
                        string text = Microsoft.Common.Entity.GetProperty<string>(Data, Binder.DisplayMember, null);
                        if (!string.IsNullOrEmpty(Binder.TailMemeber))
                        {
                            string equ = Microsoft.Common.Entity.GetProperty<string>(Data, Binder.TailMemeber, null);
                            text = text + "(" + equ + ")";
                        }
                        InputBox.Text = text;
                    }
                    

                    return InputBox.Text;
                }
            }
            set
            {
                // LastText is taken before any change, so it holds the previous box text.
                LastText = InputBox.Text;

                // The new text goes into Data's DisplayMember property. The setter never uses the
                // ListName path.
                if (Data != null && !string.IsNullOrEmpty(Binder.DisplayMember))
                {
                    Microsoft.Common.Entity.SetProperty(Data, Binder.DisplayMember, value);
                }
                InputBox.Text = value;
            }
        }
        [System.ComponentModel.Description("set control value")]
        public object Value
        {
            get
            {
                // Mirrors the Text getter, but uses ValueMemeber and returns a string. It gives an
                // empty string when the nested object is null.
                if (Data != null && !string.IsNullOrEmpty(Binder.ListName) && !string.IsNullOrEmpty(Binder.ValueMemeber))
                {
                    object complexObj = Microsoft.Common.Entity.GetComplexProperty(Data, Binder.ListName);
                    if (complexObj == null) return "";

                    return Microsoft.Common.Entity.GetValueString(complexObj, Binder.ValueMemeber, null, false);
                }
                else
                {
                    if (Data != null && !string.IsNullOrEmpty(Binder.ValueMemeber))
                    {
                        // The value is kept in InputBox.Tag. When Data and ValueMemeber are set,
                        // it is refreshed from Data on each read.
                        object text = Microsoft.Common.Entity.GetProperty(Data, Binder.ValueMemeber);
                        InputBox.Tag = text;
                    }


                    return InputBox.Tag;
                }
            }
            set
            {
                // Writes into Data when it is bound, and always updates the Tag, so both sides
                // agree afterwards.
                if (Data != null && !string.IsNullOrEmpty(Binder.ValueMemeber))
                {
                    Microsoft.Common.Entity.SetProperty(Data, Binder.ValueMemeber, value);
                }
                InputBox.Tag = value;
            }
        }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("data")]
        public object Data { get { return data; } set { data = value; } }
        public object Config { get { return config; } set { config = value; } }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("select form")]
        [System.ComponentModel.Category("Custom")]
        public Form SelectForm
        {
            get { return m_selectForm; }
            set { m_selectForm = value; }
        }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Category("Custom")]
        [System.ComponentModel.Description("the search result form")]
        public Form FilterForm
        {
            get
            {
                return m_filterFrom;
            }
            set
            {
                // Assigning null is ignored, so once set, the filter form cannot be cleared
                // through this property.
                if (value == null) { return; }
                m_filterFrom = value;
            }
        }
        public bool IsIgnoreDialogSetData
        {
            get
            {
                return m_isIgnoreDialogSetData;
            }
            set
            {
                m_isIgnoreDialogSetData = value;
            }
        }
        #endregion

        #region virtual methods
        public virtual void RefreshData() { }
        /// <summary>
        /// The overloads default to not raising ValueChanged. Here they do nothing until a subclass
        /// overrides them.
        /// </summary>
        public virtual void SetData(string _text, object _value, bool _isTriggerValueChanged = false) { }
        public virtual void SetData(string _text, object _value, object _tag, bool _isTriggerValueChanged = false) { }
        public virtual void SetData(string _action, string _text, object _value, object _tag, bool _isTriggerValueChanged = false) { }

        public virtual void SetData(object _data) { }
        public virtual void RefreshContent() { }
        public virtual void SetFocus(bool _isOnlyTag = false) { }
        public virtual void HidePopupForm() { }
        public virtual void SetTip(string _tip) { }
        #region protected
        /// <summary>
        /// Walks up the parent chain and returns false if this control or any ancestor is disabled.
        /// For example, an enabled control inside a disabled panel gives false.
        /// </summary>
        protected bool GetEnabled()
        {
            Control check = this;
            while (check != null)
            {
                if (!check.Enabled) return false;
                check = check.Parent;
            }

            return true;
        }
        /// <summary>
        /// Called by the ReadOnly setter. A subclass applies m_readonly to its own controls here.
        /// </summary>
        protected virtual void SetReadonly() { }
        #endregion
        #endregion

    }
}
