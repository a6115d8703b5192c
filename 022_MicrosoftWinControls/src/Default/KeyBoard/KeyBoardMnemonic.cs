/*
 * A touch keyboard control whose key Labels, laid out by the designer part, all send their clicks
 * to one handler that turns the Label's Tag into an edit on a target control. The target is
 * LinkControl when set, otherwise the parent form's ActiveControl; each editing method finds it
 * the same way and then branches on the target's runtime type name. A click first passes the
 * BeforeKeyPress hook. ProcessClickKey then fires BeforeKeyProcess, reactivates LinkForm, focuses
 * LinkControl, sends named commands (clear, del, dot and others) to their own methods and all
 * other tags to KeybdEventSoftwareHandle, which writes the key text at the caret. RefreshFace
 * styles the keys on load and keeps each key's style in its Panel's Tag for later refreshes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.KeyBoard
{
    /// <summary>
    /// 自定义键盘-助记符
    /// </summary>
    public partial class KeyBoardMnemonic : KeyBoardBase
    {
        /// <summary>
        /// Only builds the key grid; colours, fonts and spacing are applied later by RefreshFace in
        /// OnLoad.
        /// </summary>
        public KeyBoardMnemonic()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Styling runs at load rather than in the constructor, so style properties the host
            // assigns after construction are already in place when the keys are painted.
            RefreshFace();
        }

        #region 事件
        /// <summary>
        /// Shared handler for every key Label. The designer wires both Click and DoubleClick to it,
        /// so a quick double press still counts as two key strokes.
        /// </summary>
        private void key_click(object sender, EventArgs e)
        {

            Label keyLabel = sender as Label;
            // The Tag string, such as "7", "A", "del" or "clear", is what identifies the key; a
            // BeforeKeyPress handler that returns true cancels all further processing of this
            // press.
            if (BeforeKeyPress != null && BeforeKeyPress(this, keyLabel, keyLabel.Tag.ToString()))
                return;

            // The second argument is the name of the Panel that hosts the Label, such as "key7"
            // for the 7 key.
            ProcessClickKey(keyLabel.Tag.ToString(),
               keyLabel.Parent.Name);
        }

        private void key_paint(object sender, PaintEventArgs e)
        {
            KeyPaint(sender, e);
        }
        protected void key_mouseDown(object sender, MouseEventArgs e)
        {
            keyMouseDown(sender, e);
        }
        protected void key_mouseUp(object sender, MouseEventArgs e)
        {
            keyMouseUp(sender, e);
        }
        
        #endregion

        #region 方法
        /// <summary>
        /// Central dispatcher for a key press: runs the pre-processing hook, restores focus to the
        /// linked form and control, then routes the key by its lower-cased name.
        /// </summary>
        private void ProcessClickKey(string _key, string _keyccName=null)
        {
            if (BeforeKeyProcess != null)
            {
                // The hook gets null as its second argument, so handlers can't rely on it to tell
                // which key was pressed.
                BeforeKeyProcess(this, null);
            }
            // Activating LinkForm and focusing LinkControl before the edit puts the caret and
            // selection back on the target, which the text-editing branches below read.
            if (LinkForm != null)
            {
                LinkForm.Activate();
                if (LinkControl != null)
                {
                    LinkControl.Focus();
                }
            }  

            // Lower-casing is used only for matching; the original tag goes to
            // KeybdEventSoftwareHandle unchanged, so the "A" key inserts an upper-case "A".
            switch (_key.ToLower())
            {
                case ("collapse"):
                    // Collapse hides the hosting form unless hiding has been disabled through
                    // IsDisabledHideKey.
                    if (this.ParentForm != null && !IsDisabledHideKey)
                    {
                        this.ParentForm.Visible = false;
                    }
                    break;

                case ("del"):
                case ("delete"):
                    ProcessLinkControlDel();
                    break;
                case ("clear"):
                    ClearLinkControl();
                    break;
                case ("cancel"):
                    // Cancel hides the form only when a KeyBoardIcon is attached; otherwise the
                    // press does nothing here.
                    if (this.KeyBoardIcon != null)
                    {
                        this.ParentForm.Visible = false;
                    }
                    break;
                case ("close"):
                    this.ParentForm.Visible = false;
                    break;
                case(".") :
                    ProcessLinkControlDecimalPoint();
                    break;
                default:
                    // Digits, letters and any other unmatched tag become text input.
                    KeybdEventSoftwareHandle(_key);
                    break;
            }
            // After every key, a KeyBoardForm host has its KeyIcon marked as focused.
            if (this.ParentForm is KeyBoardForm)
            {
                (this.ParentForm as KeyBoardForm).KeyIcon.IsFocused = true;
            }
        }
        /// <summary>
        /// 清除联动控件
        /// </summary>
        private void ClearLinkControl()
        {
            // Target resolution shared by all editing methods: LinkControl first, then the parent
            // form's active control; with neither, the method returns without change. ParentForm
            // is used directly here.
            Control control = LinkControl;
            if (control == null)
            {
                control = this.ParentForm.ActiveControl;
            }
            if (control == null)
                return;

            // Matching is on the exact runtime type name, so a class derived from one of these
            // controls under another name falls through to the default branch.
            switch (control.GetType().Name)
            {
                // A NumericUpDownUC is cleared by setting its Value to 0, since it has no empty
                // state.
                case ("NumericUpDownUC"):
                    (control as Microsoft.WinControls.Default.Numeric.NumericUpDownUC).Value = 0;
                    break;
                case ("TextBoxUC"):
                    (control as TextBoxUC).Text = "";
                    break;
                case ("TextBoxEx"):
                    (control as TextBoxEx).Text = "";
                    break;
                // WinSelect needs both Text and Value cleared, because it keeps them separately.
                case ("WinSelect"):
                    (control as Microsoft.WinControls.Default.SelectControl.WinSelect).Text = "";
                    (control as Microsoft.WinControls.Default.SelectControl.WinSelect).Value = "";
                    break;

                // Any other control is cleared through its Text property.
                default :
                    control.Text = "";
                    break;

                   
            }

        }
        /// <summary>
        /// 设置联动控件的值为金额值
        /// </summary>
        private void SetLinkControlMoney(decimal _val)
        {
            Control control = LinkControl;
            if (control == null)
            {
                control = this.ParentForm.ActiveControl;
            }
            if (control == null)
                return;

            string _control_type = control.GetType().Name;
            
            switch (_control_type)
            {
                case ("NumericUpDownUC"):
                   (control as Microsoft.WinControls.Default.Numeric.NumericUpDownUC).Value += _val;
                    break;
                case ("TextBoxUC"):
                    TextBoxUC control_tuc = control as TextBoxUC; 
                    if (string.IsNullOrEmpty(control_tuc.TextBox.Text))
                    {
                        control_tuc.Text = _val.ToString();
                        return;
                    }
                    decimal tuc_value;
                    if (string.IsNullOrEmpty(control_tuc.TextBox.SelectedText))
                    {
                        if (decimal.TryParse(control_tuc.Text, out tuc_value))
                        {
                            control_tuc.Text = (tuc_value + _val).ToString();
                            return;
                        }
                        else
                        {
                            control_tuc.Text = control_tuc.Text +  _val.ToString();
                            return;
                        }
                    }
                    else
                    {
                        control_tuc.Text = _val.ToString();
                        return;
                    }

                case ("TextBoxEx"):
                    TextBoxEx control_ex = control as TextBoxEx;
                    if (string.IsNullOrEmpty(control_ex.Text))
                    {
                        control_ex.Text = _val.ToString();
                        return;
                    }
                    decimal ex_value;
                    if (string.IsNullOrEmpty(control_ex.SelectedText))
                    {
                        if (decimal.TryParse(control_ex.Text, out ex_value))
                        {
                            control_ex.Text =  (ex_value + _val).ToString();
                            return;
                        }
                        else
                        {
                            control_ex.Text = control_ex.Text + _val.ToString();
                            return;
                        }
                    }
                    else
                    {
                        control_ex.Text = _val.ToString();
                        return;
                    }

                case ("WinSelect"):
                    Microsoft.WinControls.Default.SelectControl.WinSelect control_select = control as Microsoft.WinControls.Default.SelectControl.WinSelect;
                    if (string.IsNullOrEmpty(control_select.Text))
                    {
                        control_select.Value = control_select.Text = _val.ToString();
                        return;
                    }
                    decimal select_value;
                    if (string.IsNullOrEmpty(control_select.TextBox.SelectedText))
                    {
                        if (decimal.TryParse(control_select.TextBox.Text, out select_value))
                        {
                            control_select.TextBox.Text = (select_value + _val).ToString();
                            return;
                        }
                        else
                        {
                            control_select.TextBox.Text = control_select.TextBox.Text + _val.ToString();
                            return;
                        }
                    }
                    else
                    {
                        control_select.Value = _val.ToString();
                        return;
                    }

                default:
                    if (string.IsNullOrEmpty(control.Text))
                    {
                        control.Text = _val.ToString();
                        return;
                    }
                    decimal  other_value;
                    if (decimal.TryParse(control.Text, out other_value))
                    {
                        control.Text = (other_value + _val).ToString();
                        return;
                    }
                    else
                    {
                        control.Text = control.Text + _val.ToString();
                        return;
                    }


            }

        }
        /// <summary>
        /// Writes one key's text into the target at its caret, with handling chosen by the target's
        /// type name. A few command words (back, enter, confirm) are checked first and end the
        /// method early.
        /// </summary>
        private void KeybdEventSoftwareHandle(string _val)
        {

            Control control = LinkControl;
            if (control == null)
            {
                control = this.ParentForm.ActiveControl;
            }
            if (control == null)
                return;


            bool valString2Int = false;
            decimal val_int;
            // A key tag that parses as a decimal is kept as a number for numeric targets: "7"
            // gives 7, while "A" fails and leaves valString2Int false.
            if (decimal.TryParse(_val, out val_int))
            {
                valString2Int = true;
            }

            switch (_val.ToLower())
            {
                case ("collapse"):
                    if (this.ParentForm != null && !IsDisabledHideKey)
                    {
                        this.ParentForm.Visible = false;
                    }
                    break;
                case ("del"):
                case ("delete"):
                    ProcessLinkControlDel();
                    break;
                // Back empties the whole Text of the target rather than deleting a single
                // character.
                case ("back"):
                    control.Text = "";
                    return;
                // Enter and confirm don't insert text; they hand over to ProcessLinkControlEnter
                // and stop here.
                case ("enter"):
                case ("confirm"):
                    ProcessLinkControlEnter();
                    return;
                
            }

            switch (control.GetType().Name)
            {
                case ("NumericUpDownUC"):
                    // A numeric key replaces the whole Value rather than appending a digit:
                    // pressing 7 on a box that holds 12 gives 7. Non-numeric keys leave it
                    // unchanged.
                    if (valString2Int)
                    {
                        (control as Microsoft.WinControls.Default.Numeric.NumericUpDownUC).Value = val_int;
                    }
                    
                    break;
                case ("TextBoxUC"):
                    TextBoxUC control_tuc = control as TextBoxUC;
  
                    // With an empty box the key becomes the whole text and the caret moves to the
                    // end, ready for the next key.
                    if (string.IsNullOrEmpty(control_tuc.TextBox.Text))
                    {
                        control_tuc.Text = _val.ToString();
                        control_tuc.TextBox.SelectionStart = control_tuc.Text.Length;
                        return;
                    }
                    if (string.IsNullOrEmpty(control_tuc.TextBox.SelectedText))
                    {
                        // With no selection and the caret inside the text, the key is inserted at
                        // the caret: with "1234" and the caret at 2, pressing 5 gives "12534" and
                        // the caret moves to 3.
                        if (control_tuc.TextBox.SelectionStart != control_tuc.Text.Length)
                        {
                            int int_selectStart = control_tuc.TextBox.SelectionStart;
                            control_tuc.Text = control_tuc.Text.Insert(int_selectStart, _val.ToString());
                            // Setting Text resets the caret, so it is put back one place after the
                            // inserted character; the +1 matches keys whose text is a single
                            // character.
                            control_tuc.TextBox.SelectionStart = int_selectStart + 1;
                            return;
                        }
                        else
                        {
                            // When appending at the end, IsTrimTailZero is set on the TextBoxUC
                            // before Text changes, and it stays set for later edits.
                            control_tuc.IsTrimTailZero = true;
                            control_tuc.Text = control_tuc.Text +_val.ToString();
                            control_tuc.TextBox.SelectionStart = control_tuc.Text.Length;
                            return;
                        }
                    }
                    else
                    {
                        // A selection is replaced by the key text through SelectedText, so
                        // "12[34]" with 5 pressed gives "125".
                        control_tuc.TextBox.SelectedText = _val.ToString();
                        return;
                    }
      
                // TextBoxEx gets the same empty, insert, append and replace steps as TextBoxUC,
                // but on the control itself and without IsTrimTailZero.
                case ("TextBoxEx"):
                    TextBoxEx control_ex = control as TextBoxEx;
                    if (string.IsNullOrEmpty(control_ex.Text))
                    {
                        control_ex.Text = _val.ToString();
                        control_ex.SelectionStart = control_ex.Text.Length;
                        return;
                    }
                    if (string.IsNullOrEmpty(control_ex.SelectedText))
                    {
                        if (control_ex.SelectionStart != control_ex.Text.Length)
                        {
                            int int_selectStart = control_ex.SelectionStart;
                            control_ex.Text = control_ex.Text.Insert(int_selectStart, _val.ToString());
                            control_ex.SelectionStart = int_selectStart + 1;
                            return;
                        }
                        else
                        {
                            control_ex.Text = control_ex.Text +_val.ToString();
                            control_ex.SelectionStart =control_ex.Text.Length;
                            return;
                        }
                    }
                    else
                    {
                        control_ex.SelectedText = _val.ToString();
                        return;
                    }
    
                case ("WinSelect"):
                     Microsoft.WinControls.Default.SelectControl.WinSelect   control_select = control as Microsoft.WinControls.Default.SelectControl.WinSelect;
                    if (string.IsNullOrEmpty(control_select.Text))
                    {
                        // An empty WinSelect gets the key as both its Value and its Text, keeping
                        // the two in step.
                        control_select.Value = control_select.Text = _val.ToString();
                        control_select.TextBox .SelectionStart = control_select.Text.Length;
                        return;
                    }
                    if (string.IsNullOrEmpty(control_select.TextBox.SelectedText))
                    {
                        // Caret and length checks use the inner TextBox, since that is where the
                        // user types.
                        if (control_select.TextBox.SelectionStart != control_select.TextBox.Text.Length)
                        {
                            int int_selectStart = control_select.TextBox.SelectionStart;
                            control_select.TextBox.Text = control_select.TextBox.Text.Insert(int_selectStart, _val.ToString());
                            control_select.TextBox.SelectionStart = int_selectStart + 1;
                            return;
                        }
                        else
                        {
                            control_select.TextBox.Text = control_select.TextBox.Text + _val.ToString();
                            control_select.TextBox.SelectionStart = control_select.TextBox.Text.Length;
                            return;
                        }

                     }
                    else
                    {
                      // With a selection, the key is written to Value instead of replacing the
                      // selected text as the text boxes do.
                      control_select.Value = _val.ToString();
                      return;
                     }
    
                default:
                    // Other controls have no caret handling: the key text becomes the text when it
                    // is empty and is otherwise appended, for example "ab" becomes "abC".
                    if (string.IsNullOrEmpty(control.Text))
                    {
                        control.Text = _val.ToString();
                        return;
                    }
                    control.Text = control.Text + _val.ToString();
                    break;


            }
 
        }
       
        /// <summary>
        /// Delete key. Number boxes are reset to zero; for text-based targets it acts like
        /// backspace on the inner TextBox that the type switch picks.
        /// </summary>
        private void ProcessLinkControlDel()
        {
            Control control = LinkControl;
            if (control == null)
            {
                control = this.ParentForm.ActiveControl;
            }
            if (control == null)
                return;

            TextBox ctb = null;
            NumericUpDown cnc = null;
            string _control_type = control.GetType().Name;
            switch (_control_type)
            {
                case ("NumericUpDown"):
                    cnc= control as NumericUpDown;
                    break;
                case ("NumericUpDownUC"):
                    cnc = (control as Microsoft.WinControls.Default.Numeric.NumericUpDownUC).NumericBox;
                    break;
                case ("TextBoxUC"):
                    ctb = (control as TextBoxUC).TextBox;
                    break;
                case ("TextBoxEx"):
                    ctb = control as TextBox;
                    break;
                case ("WinSelect"):
                    ctb = (control as Microsoft.WinControls.Default.SelectControl.WinSelect).TextBox;
                    break;
                case ("TextBox"):
                    ctb = control as TextBox;
                    break;
                default:
                    ctb = control as TextBox;
                    break;
                 

            }
           // A NumericUpDown, or the NumericBox inside a NumericUpDownUC, is reset to 0 rather
           // than having one digit removed.
           if (cnc != null)
            {
                cnc.Value = 0;
            }
            else if (ctb != null)
            {
                if (ctb.Text.Length > 0)
                {
                    // A selection is removed as a whole: "1[23]4" becomes "14".
                    if (!string.IsNullOrEmpty(ctb.SelectedText))
                    {
                        ctb.Text = ctb.Text.Remove(ctb.SelectionStart, ctb.SelectedText.Length);
                    }
                    else
                    {
                        // With the caret at the end, the last character goes and the caret stays
                        // at the end: "123" becomes "12".
                        if (ctb.SelectionStart == ctb.Text.Length)
                        {
                            ctb.Text = ctb.Text.Remove(ctb.Text.Length - 1, 1);
                            ctb.SelectionStart = ctb.Text.Length;
                        }
                        else if (ctb.SelectionStart > 0)
                        {
                            // With the caret inside the text, the character before it goes and the
                            // caret steps back: "1234" with the caret at 2 becomes "134" with the
                            // caret at 1. A caret at 0 removes nothing.
                            int int_selectionStart = ctb.SelectionStart - 1;
                            ctb.Text = ctb.Text.Remove(int_selectionStart, 1);
                            ctb.SelectionStart = int_selectionStart;
                        }
                    }
                }
            }


        }
        /// <summary>
        /// Enter and confirm keys: the form is hidden first when a KeyBoardIcon is attached, then
        /// the key is sent as Tab or Enter depending on IsEnterAsTab.
        /// </summary>
        private void ProcessLinkControlEnter()
        {
            if (this.KeyBoardIcon != null)
            {
                this.ParentForm.Visible = false;
            }
            if (IsEnterAsTab)
            {
                SendKeyCommand("Tab");
            }
            else
            {
                SendKeyCommand("Enter");
            }
        }
        private void ProcessLinkControlNegative()
        {
            Control control = LinkControl;
            if (control == null)
            {
                control = this.ParentForm.ActiveControl;
            }
            if (control == null)
                return;

            TextBox ctb = null;
            NumericUpDown cnc = null;
            string _control_type = control.GetType().Name;
            switch (_control_type)
            {
                case ("NumericUpDown"):
                    cnc = control as NumericUpDown;
                    break;
                case ("NumericUpDownUC"):
                    cnc = (control as Microsoft.WinControls.Default.Numeric.NumericUpDownUC).NumericBox;
                    break;
                case ("TextBoxUC"):
                    ctb = (control as TextBoxUC).TextBox;
                    break;
                case ("TextBoxEx"):
                    ctb = control as TextBox;
                    break;
                case ("WinSelect"):
                    ctb = (control as Microsoft.WinControls.Default.SelectControl.WinSelect).TextBox;
                    break;
                case ("TextBox"):
                    ctb = control as TextBox;
                    break;
                default:
                    ctb = control as TextBox;
                    break;


            }
            string str = string.Empty;
            if (ctb != null)
            {
                ctb.Text = ctb.Text + "-";
                
            }
            else if (cnc != null)
            {
                str = cnc.Value.ToString();
                if (str.StartsWith("-"))
                {
                    return;
                }
                bool valString2Int = false;
                decimal val_int;
                if (decimal.TryParse(str, out val_int))
                {
                    valString2Int = true;
                }
                if (valString2Int)
                {
                    cnc.Value =cnc.Value * -1;
                }
                else
                {
                    ctb.Text = ctb.Text + "-";
                }
            }


        }
        /// <summary>
        /// Decimal-point key: inserts "." at the caret of text-based targets; number boxes are
        /// handled in the numeric branch below.
        /// </summary>
        private void ProcessLinkControlDecimalPoint()
        {
            Control control = LinkControl;
            if (control == null)
            {
                control = this.ParentForm.ActiveControl;
            }
            if (control == null)
                return;

            TextBox ctb = null;
            NumericUpDown cnc = null;
            string _control_type = control.GetType().Name;
            switch (_control_type)
            {
                case ("NumericUpDown"):
                    cnc = control as NumericUpDown;
                    break;
                case ("NumericUpDownUC"):
                    cnc = (control as Microsoft.WinControls.Default.Numeric.NumericUpDownUC).NumericBox;
                    break;
                case ("TextBoxUC"):
                    ctb = (control as TextBoxUC).TextBox;
                    break;
                case ("TextBoxEx"):
                    ctb = control as TextBox;
                    break;
                case ("WinSelect"):
                    ctb = (control as Microsoft.WinControls.Default.SelectControl.WinSelect).TextBox;
                    break;
                case ("TextBox"):
                    ctb = control as TextBox;
                    break;
                default:
                    ctb = control as TextBox;
                    break;


            }
            string str = string.Empty;
            if (ctb != null)
            {
                // The caret-at-end case also covers an empty box, where the caret and the length
                // are both 0, so "" becomes ".".
                if (ctb.SelectionStart == ctb.Text.Length)
                {
                    ctb.Text = ctb.Text + ".";
                    ctb.SelectionStart = ctb.Text.Length;
                }
                else if (ctb.SelectionStart > 0)
                {
                    // A caret inside the text gets the point inserted there: "125" with the caret
                    // at 2 becomes "12.5" with the caret at 3. A caret at 0 in non-empty text
                    // changes nothing.
                    int int_selectionStart = ctb.SelectionStart;
                    ctb.Text = ctb.Text.Insert(int_selectionStart,".");
                    ctb.SelectionStart = int_selectionStart+1;
                }
            }
            else if (cnc != null)
            {
                str = cnc.Value.ToString();
                bool valString2Int = false;

                // A number whose value string already has a point, such as "1.50", is left as it
                // is.
                if (str.IndexOf('.') >= 0)
                {
                    return;
                }
                if (valString2Int)
                {
                    cnc.Value = decimal.Parse(cnc.Value.ToString("F2"));
                }
         
            }

             
         }
        /// <summary>
        /// Applies the current colours, font, spacing and per-key style to every key Panel in the
        /// grid; OnLoad calls it, and it can run again after style properties change.
        /// </summary>
        public override void RefreshFace()
        {
            System.Windows.Forms.TableLayoutPanel[] mtabs = { tblcc};
            //设置背景色
            foreach (System.Windows.Forms.TableLayoutPanel tab in mtabs)
            {
                tab.BackColor = this.BackColor;
            }
            //设置Label样式
            foreach (System.Windows.Forms.TableLayoutPanel tab in mtabs)
            {
                foreach (Control c in tab.Controls)
                {
                    // Only Panels whose name starts with "key" and is longer than three characters
                    // are styled, so "key7" qualifies while the inner Labels are skipped.
                    if ((c is Panel) && c.Name.Length > 3 && c.Name.Substring(0, 3) == "key")
                    {
                        Panel p = c as Panel;
                        // A Panel without a Tag takes the control-wide KeyStyle and KeyBackColor;
                        // after the first refresh it reuses the TagData stored below, so per-key
                        // styles carry over to later refreshes.
                        KeyBoardStyle ks = p.Tag == null ? KeyStyle : ((TagData)p.Tag).Style ;
                        Color keyBackColor = p.Tag == null ? KeyBackColor : ((TagData)p.Tag).BackColor;
                        // Each key Panel holds exactly one Label, its first child, which gets the
                        // control's font.
                        p.Controls[0].Font = this.Font;
                        // KeySpace replaces the zero margin the designer gives each Panel, which
                        // sets the gap between keys.
                        p.Margin = new Padding(KeySpace);
                        // Panels named keydelete or keyenter get the delete or confirm style and
                        // colours. The Panels in this layout are named keyDel and keyClear, so all
                        // of them take the default branch.
                        switch (p.Name.ToLower())
                        {
                            case ("keydelete"):
                                ks = KeyDeleteStyle;
                                p.ForeColor = KeyDeleteForeColor;
                                p.Tag = new TagData() { Style = ks, BackColor = KeyDeleteBackColor };
                                break;
                            case("keyenter"):
                                ks = KeyConfirmStyle;
                                p.ForeColor = KeyConfirmForeColor;
                                p.Tag = new TagData() { Style = ks, BackColor = KeyConfirmBackColor };
                                break;
                            default:
                                p.Tag = new TagData() { Style = ks, BackColor = keyBackColor };
                                break;
                        }
                        
                        // SetKeyStyle draws the key with the style chosen above, after its TagData
                        // has been updated.
                        SetKeyStyle(p, ks);
                    }
                }
            }
        }
         #endregion
        
    }
}
