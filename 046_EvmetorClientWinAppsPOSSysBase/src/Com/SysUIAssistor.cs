/*
 * Static helpers that open the POS program's modal windows, short notices and error messages, and
 * restyle on-screen keyboards. Most dialog methods build a confirm, prompt or input form, copy
 * text, alignment, font and size options onto it, write the prompt to GLog at MsgBoxError level,
 * and pass the form to the private OpenDialog. OpenDialog either calls ShowDialog directly or
 * shows the form over a mask window through UIAssistor.ShowMaskDialog. SysEnvironment.MaskForm is
 * the shared state: it is the default mask and supplies the bounds for full-size dialogs, so it
 * must exist before these methods run. Tip and notice methods choose a display style from
 * configuration and log failures instead of throwing.
 */
using Microsoft.Common;
using Microsoft.Common.Extensoin;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.KeyBoard;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SysBase.Properties;
using Evmetor.Client.WinApps.POS.SmartLog;
using System;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SysBase.Com
{
    /// <summary>系统UI界面辅助类
    /// 主要提供调用公共界面支持API接口方法．
    /// </summary>
    public class SysUIAssistor
    {

        /// <summary>
        /// 窗体前置代码
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// 引用windowsapi查枧WINDOW句柄
        /// </summary>
        /// <param name="lpClassName"></param>
        /// <param name="lpWindowName"></param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName); //引入api函数
        /// <summary>
        /// dialog置前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Dialog_Shown(object sender, EventArgs e)
        {
            // The window is looked up by title using the form's Name, so the lookup only finds it
            // when the form's caption equals its Name; a null class name makes FindWindow match on
            // the title alone.
            Form _form = sender as Form;
            IntPtr ip = FindWindow(null, _form.Name);
            // If FindWindow found nothing, the handle passed here is IntPtr.Zero.
            SetForegroundWindow(ip);
        }
        #region 打开窗体功能

        /// <param name="_mask">遮罩窗体．为空时默认遮罩窗体为SysEnvironment.MaskForm对象</param>
        /// <param name="_form">要打开窗体</param>
        /// <param name="_backColor">背景色</param>
        /// <returns></returns>
        private static DialogResult OpenDialog(IWin32Window _mask, Form _form, bool _backColor = false)
        {
            // BringToFront, Activate and ShowInTaskbar are applied to every dialog before it is
            // shown, on both the plain and the masked path.
            _form.BringToFront();
            _form.Activate();
            _form.ShowInTaskbar = true;
            // With the background flag false, the mask argument is ignored entirely and the form
            // is shown as an ordinary modal dialog.
            if (!_backColor)
                return _form.ShowDialog();
            else
            {
                // A null mask falls back to the global mask form, so callers may pass null for win
                // when they want a background.
                IWin32Window maskForm = _mask == null ? SysEnvironment.MaskForm : _mask;
                // The cast requires the mask to be a Control; an IWin32Window that is not a
                // Control makes this line throw InvalidCastException.
                return UIAssistor.ShowMaskDialog((Control)maskForm, _form);
            }
        }

        /// <summary>直接以调用ShowDialog方式打开窗体</summary>
        /// <param name="_form">要打开窗体</param>
        /// <param name="_isReferenceTopForm">true表示打开的窗体要与主界面大小一致．</param>
        public static DialogResult ShowDialog(Form _form, bool _isReferenceTopForm = true)
        {

            // The on-screen keyboard is hidden before the modal loop starts; ShowTopDialog has the
            // same sizing code but skips this step.
            FrmKeyboard.HideKeyboard();

            // When true, the form is made to cover exactly the same screen rectangle as the mask
            // form.
            if (_isReferenceTopForm)
            {
                // Manual is needed for the Top and Left set below to be honoured; with WinForms'
                // other start positions the location is recalculated when the form is shown.
                _form.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                _form.Top = SysEnvironment.MaskForm.Top;
                _form.Left = SysEnvironment.MaskForm.Left;
                _form.Width = SysEnvironment.MaskForm.Width;
                _form.Height = SysEnvironment.MaskForm.Height;
            }

            // The mask form is used only as a size reference here; the dialog is shown with a
            // plain ShowDialog and no background mask.
            return _form.ShowDialog();
        }

        /// <summary>以遮罩方式打开模式窗体</summary>
        /// <param name="_form">要打开窗体．</param>
        /// <param name="_isReferenceTopForm">true表示打开的窗体要与主界面大小一致．</param>
        /// <param name="_referMaskForm">遮罩窗体．为空时默认遮罩窗体为SysEnvironment.MaskForm对象</param>
        /// <param name="_backColor">背景色</param>
        /// <returns>模式窗体对话框返回结果．</returns>
        public static DialogResult ShowMaskFlatDialog(Form _form, bool _isReferenceTopForm = false, Form _referMaskForm = null, bool _backColor = false)
        {
            // The keyboard is hidden first so that it does not stay above the modal form.
            FrmKeyboard.HideKeyboard();

            // Inset sizing: the form is placed at screen point (1,1) and made 2 pixels narrower
            // and shorter than the mask form, leaving a 1-pixel margin on each side; for a
            // 1024x768 mask the form becomes 1022x766.
            if (_isReferenceTopForm)
            {
                _form.Top = 1;
                _form.Left = 1;
                _form.Width = SysEnvironment.MaskForm.Width - 2;
                _form.Height = SysEnvironment.MaskForm.Height - 2;
            }

            // A null _referMaskForm is turned into SysEnvironment.MaskForm inside OpenDialog, but
            // only when _backColor is true.
            return OpenDialog(_referMaskForm, _form, _backColor);
        }

        /// <summary>以遮罩方式打开模式窗体</summary>
        /// <param name="_ctl">控件对象．如果控件与主界面一样宽，请设置_isReferenceTopForm为true.</param>
        /// <param name="_isReferenceTopForm">true表示打开的窗体要与主界面大小一致．</param>
        /// <returns>模式窗体对话框返回结果．</returns>
        public static DialogResult ShowMaskFlatDialog(Control _ctl, bool _isReferenceTopForm = false)
        {
            FrmKeyboard.HideKeyboard();

            // Wraps an arbitrary control in a new, bare Form so that it can be shown modally.
            Form _form = new Form();
            // Full-size mode takes the mask form's width and height; otherwise the form takes the
            // control's current size, read before Dock changes it.
            if (_isReferenceTopForm)
            {
                _form.Width = SysEnvironment.MaskForm.Width;
                _form.Height = SysEnvironment.MaskForm.Height;
            }
            else
            {
                _form.Width = _ctl.Width;
                _form.Height = _ctl.Height;
            }

            // Docking must follow the size reads above, because Fill makes the control track the
            // form's client area from here on.
            _ctl.Dock = DockStyle.Fill;
            // Adding the control to this form's Controls collection takes it out of any parent it
            // had before.
            _form.Controls.Add(_ctl);

            // Because the background flag stays at its default of false, OpenDialog takes the
            // plain ShowDialog path and the mask argument has no effect.
            return OpenDialog(SysEnvironment.MaskForm, _form);
        }

        /// <summary>打开确认窗体。(确认、取消按钮）</summary>
        /// <param name="_prompt">提示语</param>
        /// <param name="_width">窗体宽度</param>
        /// <param name="_height">窗体高度</param>
        /// <param name="_font">字体</param>
        /// <returns>窗体对话框结果</returns>
        public static DialogResult ShowConfirm(string _prompt, int _width = 0, int _height = 0, Font _font = null)
        {
            // Convenience form with no note, no offset and no background; it resolves to the full
            // ShowConfirm overload, which shows the dialog TopMost.
            return ShowConfirm(_prompt, "", _width, _height, _offsetTop: 0, _font: _font, _backgrooup: false);
        }

        /// <summary>打开确认窗体。(确认、取消按钮）</summary>
        /// <param name="_prompt">提示语</param>
        /// <param name="_width">窗体宽度</param>
        /// <param name="_height">窗体高度</param>
        /// <param name="_font">字体</param>
        /// <returns>窗体对话框结果</returns> 
        public static DialogResult ShowConfirm(string _prompt, string note, string note1, int _width = 0, int _height = 0, Font _font = null)
        {
            // Forwards both notes, so note1 reaches the dialog's Note1 while note fills Note.
            return ShowConfirm(_prompt, note, _width, _height, _offsetTop: 0, _font: _font, _backgrooup: false, _note1: note1);
        }

        /// <summary>打开确认窗体。(确认、取消按钮）</summary>
        /// <param name="_prompt">提示语</param>
        /// <param name="_font">字体</param>
        /// <returns>窗体对话框结果</returns>
        public static DialogResult ShowConfirmWithOffset(string _prompt, string _note = "", int _offsetTop = 0, Font _font = null, bool _backgroup = false, string note1 = "")
        {
            // Offset, font, background flag and note1 are forwarded, while the note slot is filled
            // with an empty string.
            return ShowConfirm(_prompt, "", 0, 0, _offsetTop: _offsetTop, _font: _font, _backgrooup: _backgroup, _note1: note1);
        }

        /// <summary>打开确认窗体。(确认、取消按钮）</summary>
        /// <param name="_prompt">提示语</param>
        /// <param name="_font">字体</param>
        /// <returns>窗体对话框结果</returns>
        public static DialogResult ShowConfirmNewWithOffset(string _prompt, string _note, int _offsetTop = 0, Font _font = null, bool _backgroup = false)
        {
            // Goes to ShowNewConfirm, which does not set TopMost or Note1, unlike the ShowConfirm
            // family.
            return ShowNewConfirm(_prompt, "", 0, 0, _offsetTop: _offsetTop, _font: _font, _backgroup: _backgroup);
        }

        /// <summary>打开确认窗体。(确认、取消按钮）</summary>
        /// <param name="_prompt">提示语</param>
        /// <param name="_note">备注提示</param>
        /// <param name="_width">窗体宽度</param>
        /// <param name="_height">窗体高度</param>
        /// <param name="_offsetTop">提示语偏移量</param>
        /// <param name="_font">字体</param>
        /// <returns>窗体对话框结果</returns>
        public static DialogResult ShowNewConfirm(string _prompt, string _note, int _width = 0, int _height = 0, int _offsetTop = 0, Font _font = null, bool _backgroup = false)
        {
            // A fresh dialog instance is created for every call, so no settings carry over between
            // calls.
            FrmConfirmDialog confirmDialog = new FrmConfirmDialog();
            confirmDialog.Prompt = _prompt;
            confirmDialog.Note = _note;
            confirmDialog.OffsetTop = _offsetTop;
            // A null font keeps the prompt label's own font.
            if (_font != null)
                confirmDialog.lblPrompt.Font = _font;
            // Size thresholds let 0 mean "keep the designer size": a width of 100 or less and a
            // height of 20 or less are ignored, so a width of 80 leaves the width unchanged while
            // 300 applies.
            if (_width > 100)
                confirmDialog.Width = _width;
            if (_height > 20)
                confirmDialog.Height = _height;

            // Every confirmation is logged; a note is appended in brackets, so prompt "Delete?"
            // with note "A1" is logged as "Delete?[A1]".
            if (string.IsNullOrEmpty(_note))
                GLog.Instance.WriteLog(_prompt, GLogEnum.MsgBoxError);
            else GLog.Instance.WriteLog(_prompt + "[" + _note + "]", GLogEnum.MsgBoxError);


            // The global mask form is always passed, but it only takes effect when _backgroup is
            // true.
            return OpenDialog(SysEnvironment.MaskForm, confirmDialog, _backgroup);
        }

        /// <summary>打开确认窗体。(确认、取消按钮）</summary>
        /// <returns>窗体对话框结果</returns>
        public static DialogResult ShowConfirm(string _prompt, string _note, int _width = 0, int _height = 0, int _offsetTop = 0, Font _font = null, bool _backgrooup = false, string _note1 = "", IWin32Window win = null)
        {
            // Main confirm overload that the shorter ShowConfirm and ShowConfirmWithOffset methods
            // funnel into.
            FrmConfirmDialog confirmDialog = new FrmConfirmDialog();
            confirmDialog.Prompt = _prompt;
            confirmDialog.Note = _note;
            confirmDialog.OffsetTop = _offsetTop;
            confirmDialog.Note1 = _note1;
            // TopMost keeps this confirmation above other top-level windows, including other
            // TopMost ones opened earlier.
            confirmDialog.TopMost = true;
            if (_font != null)
                confirmDialog.lblPrompt.Font = _font;
            // Same thresholds as ShowNewConfirm: widths up to 100 and heights up to 20, including
            // the default 0, keep the designer size.
            if (_width > 100)
                confirmDialog.Width = _width;
            if (_height > 20)
                confirmDialog.Height = _height;

            if (string.IsNullOrEmpty(_note))
                GLog.Instance.WriteLog(_prompt, GLogEnum.MsgBoxError);
            else GLog.Instance.WriteLog(_prompt + "[" + _note + "]", GLogEnum.MsgBoxError);

            // win may be null; with _backgrooup true, OpenDialog then substitutes the global mask
            // form, and with it false win is not used.
            return OpenDialog(win, confirmDialog, _backgrooup);
        }

        /// <summary>打开确认窗体。(确认、取消按钮）</summary>
        /// <returns>窗体对话框结果</returns>
        public static DialogResult ShowConfirmExt1(string _prompt, string _note = "", string _note1 = "", string canceltext = "取消", string confirmtext = "确认")
        {
            // Variant with custom button captions; it has no size, font or offset options.
            FrmConfirmDialog confirmDialog = new FrmConfirmDialog();
            confirmDialog.Prompt = _prompt;
            confirmDialog.Note = _note;
            confirmDialog.Note1 = _note1;
            // The caption defaults are 取消 and 确认, so passing only a prompt gives the standard two
            // buttons.
            confirmDialog.TxtCancel = canceltext;
            confirmDialog.TxtConfirm = confirmtext;

            if (string.IsNullOrEmpty(_note))
                GLog.Instance.WriteLog(_prompt, GLogEnum.MsgBoxError);
            else GLog.Instance.WriteLog(_prompt + "[" + _note + "]", GLogEnum.MsgBoxError);

            // Background is fixed to false, so this dialog is always shown with a plain
            // ShowDialog.
            return OpenDialog(SysEnvironment.MaskForm, confirmDialog, false);
        }

        /// <summary>打开YesNO窗体（否、是按钮）</summary>
        /// <param name="_prompt">提示语</param>
        /// <param name="_width">窗体宽度</param>
        /// <param name="_height">窗体高度</param>
        /// <param name="_font">字体</param>
        /// <returns>窗体对话框结果</returns>
        /// <param name="IsYesNoCancel">true 代表 yesnocancel 窗体；false 代表 yesno 窗体</param>
        public static DialogResult ShowYesNo(string _prompt, int _width = 0, int _height = 0, Font _font = null
            , ContentAlignment _promptAlign = ContentAlignment.MiddleCenter, ContentAlignment _noteAlign = ContentAlignment.MiddleCenter
            , int _indent = 0 , string note = "", string note1 = "" , string note2 = ""
            , bool IsYesNoCancel = false, string yesText = "", string noText = "")
        {
            // The flag picks the dialog class: true gives the three-button
            // FrmConfirmDialogYesNoCancel path, false the two-button FrmConfirmDialog path.
            if ( IsYesNoCancel )
            {
                // The named arguments _note and _width match only the int-based ShowYesNoCancel
                // overload; note2 is forwarded here, while yesText and noText are not.
                return SysUIAssistor.ShowYesNoCancel(
                    _container: SysEnvironment.MaskForm,
                    _prompt: _prompt,
                   _note: note,
                    _width: _width, _height: _height,
                    _offsetTop: 0,
                    _font: _font, _promptAlign: _promptAlign, _noteAlign: _noteAlign,
                    _indent: _indent,
                    note1: note1,
                    note2: note2
                    );
            }
            else
            {
                // The two-button path forwards yesText and noText; note2 has no place in that
                // overload and is dropped.
                return SysUIAssistor.ShowYesNo(
                      _container: SysEnvironment.MaskForm,
                      _prompt: _prompt,
                      _note: note, _width: _width, _height: _height,
                      _offsetTop: 0,
                      _font: _font, _promptAlign: _promptAlign, _noteAlign: _noteAlign,
                      _indent: _indent, note1: note1, yesText: yesText, noText: noText);
            }
               
        }

        /// <summary>打开YesNO窗体（否、是按钮）</summary>
        /// <param name="_prompt">提示语</param>
        /// <param name="_width">窗体宽度</param>
        /// <param name="_height">窗体高度</param>
        /// <param name="_font">字体</param>
        /// <returns>窗体对话框结果</returns>
        public static DialogResult ShowYesNo(string _prompt, string _note, int _width = 0, int _height = 0, Font _font = null, ContentAlignment _promptAlign = ContentAlignment.MiddleCenter, ContentAlignment _noteAlign = ContentAlignment.MiddleCenter, int _indent = 0)
        {
            // Positional call that resolves to the Control-first ShowYesNo overload with the mask
            // form as container.
            return SysUIAssistor.ShowYesNo(SysEnvironment.MaskForm, _prompt, _note, _width, _height, _offsetTop: 0, _font: _font, _promptAlign: _promptAlign, _noteAlign: _noteAlign, _indent: _indent);
        }
        /// <summary>
        /// 与SysUIassistor.ShowYesno的功能替换预订台开台Did=5,6,7按钮（是、否按钮替换成自助开台、预订开台和取消），为了避免引用Assistor引发cytel里左侧订单列表问题
        /// </summary>
        /// <param name="_prompt"></param>
        /// <param name="_width"></param>
        /// <param name="_height"></param>
        /// <param name="_font"></param>
        /// <returns></returns>
        public static DialogResult ShowDeskSubConfirm(string _prompt , int _width =0 , int _height=0 , Font _font=null , ContentAlignment _promptAlign = ContentAlignment.MiddleCenter , ContentAlignment _noteAlign = ContentAlignment.MiddleCenter,int _indent = 0)
        {
            // Fixed-caption two-button dialog that reuses FrmConfirmDialog; unlike the other
            // dialog builders it writes nothing to GLog.
            FrmConfirmDialog dialog = new FrmConfirmDialog();
            dialog.OffsetTop = 0;
            dialog.Note = "";
            dialog.TextAlign = _promptAlign;
            dialog.TipAlign = _noteAlign;
            // Indent is only assigned for positive values, so 0 or a negative value keeps the
            // dialog's own indent.
            if ( _indent > 0)
            {
                dialog.Indent = _indent;
            }
            if (_font != null)
            {
                dialog.lblPrompt.Font = _font;
            }
            dialog.Prompt = _prompt;
            // Button captions are fixed here and are not parameters.
            dialog.btnConfirm.Text = "预订开台";
            dialog.btnCancel.Text = "取消预订";
            // The cancel button is made to report DialogResult.Abort, so callers test for Abort to
            // detect that choice.
            dialog.SetCancelButtonDigResult = DialogResult.Abort;
            if (_width > 100)
                dialog.Width = _width;
            if (_height > 20)
                dialog.Height = _height;

            // Shown without a background mask, since the flag is false.
            return SysUIAssistor.OpenDialog(SysEnvironment.MaskForm, dialog, false);
        }

        /// <summary>打开YesNO窗体（否、是按钮）</summary>
        /// <param name="_container">容器，窗体。当为空时：缺省为SysEnvironment.MaskForm</param>
        /// <param name="_prompt">提示语</param>
        /// <param name="_font">字体</param>
        /// <returns>窗体对话框结果</returns>
        public static DialogResult ShowYesNoWidthOffset(Control _container, string _prompt, string _note = "", int _offsetTop = 0, Font _font = null, ContentAlignment _promptAlign = ContentAlignment.MiddleCenter, ContentAlignment _noteAlign = ContentAlignment.MiddleCenter, int _indent = 0)
        {
            // Only the prompt, offset, font, alignment and indent reach the full ShowYesNo; the
            // container and note arguments are not forwarded.
            return SysUIAssistor.ShowYesNo(SysEnvironment.MaskForm, _prompt, "", 0, 0, _offsetTop, _font, _promptAlign: _promptAlign, _noteAlign: _noteAlign, _indent: _indent);
        }

        /// <summary>打开YesNO窗体（否、是按钮）</summary>
        /// <param name="_container">容器，窗体。当为空时：缺省为SysEnvironment.MaskForm</param>
        /// <param name="_prompt">提示语</param>
        /// <param name="_width">窗体宽度</param>
        /// <param name="_height">窗体高度</param>
        /// <param name="_font">字体</param>
        /// <returns>窗体对话框结果</returns>
        public static DialogResult ShowYesNo(Control _container, string _prompt, string _note = "", int _width = 0
           , int _height = 0, int _offsetTop = 0, Font _font = null
           , ContentAlignment _promptAlign = ContentAlignment.MiddleCenter
           , ContentAlignment _noteAlign = ContentAlignment.MiddleCenter
           , int _indent = 0, string note1 = "", string yesText = "", string noText = "")
        {
            // Two-button dialog built on FrmConfirmDialog, with its confirm and cancel buttons
            // relabelled as yes and no.
            FrmConfirmDialog confirmDialog = new FrmConfirmDialog();
            confirmDialog.OffsetTop = _offsetTop;
            confirmDialog.Note = _note;
            confirmDialog.Note1 = note1;
            confirmDialog.TextAlign = _promptAlign;
            confirmDialog.TipAlign = _noteAlign;
            // A non-positive indent leaves the dialog's default indent in place.
            if (_indent > 0)
                confirmDialog.Indent = _indent;
            if (_font != null)
                confirmDialog.lblPrompt.Font = _font;
            confirmDialog.Prompt = _prompt;
            // Null or empty caption text falls back to 是Enter and 否Esc, the default captions that
            // name each button's key.
            confirmDialog.btnConfirm.Text = string.IsNullOrEmpty(yesText) ? "是Enter" : yesText;
            confirmDialog.btnCancel.Text = string.IsNullOrEmpty(noText) ? "否Esc" : noText;

            // Sizes are applied after the captions; widths up to 100 and heights up to 20 are
            // ignored.
            if (_width > 100)
                confirmDialog.Width = _width;

            if (_height > 20)
                confirmDialog.Height = _height;

            // The note is logged in brackets after the prompt when present.
            if (string.IsNullOrEmpty(_note))
                GLog.Instance.WriteLog(_prompt, GLogEnum.MsgBoxError);
            else GLog.Instance.WriteLog(_prompt + "[" + _note + "]", GLogEnum.MsgBoxError);




            // The dialog is always shown with a plain ShowDialog here, whatever container was
            // passed.
            return OpenDialog(SysEnvironment.MaskForm, confirmDialog, false);
        }

        /// <summary>
        /// 弹框是否三选一
        /// </summary>
        public static DialogResult ShowYesNoCancel(Control _container, string _prompt, string _note = "", int _width = 0
            , int _height = 0, int _offsetTop = 0, Font _font = null, ContentAlignment _promptAlign = ContentAlignment.MiddleCenter
            , ContentAlignment _noteAlign = ContentAlignment.MiddleCenter, int _indent = 0, string note1 = "", string note2 = "")
        {
            // Three-button variant; it sets Note2 as well, which the two-button dialog does not
            // have.
            FrmConfirmDialogYesNoCancel confirmDialog = new FrmConfirmDialogYesNoCancel();
            // TopMost is set so this dialog stays above other top-level windows.
            confirmDialog.TopMost = true;
            confirmDialog.OffsetTop = _offsetTop;
            confirmDialog.Note = _note;
            confirmDialog.Note1 = note1;
            confirmDialog.Note2 = note2;
            confirmDialog.TextAlign = _promptAlign;
            confirmDialog.TipAlign = _noteAlign;
            // A positive indent is applied; zero or negative keeps the default.
            if (_indent > 0)
                confirmDialog.Indent = _indent;
            if (_font != null)
                confirmDialog.lblPrompt.Font = _font;
            confirmDialog.Prompt = _prompt;
            if (_width > 100)
                confirmDialog.Width = _width;
            if (_height > 20)
                confirmDialog.Height = _height;

            // Logged the same way as the other dialogs, with the note in brackets when present.
            if (string.IsNullOrEmpty(_note))
                GLog.Instance.WriteLog(_prompt, GLogEnum.MsgBoxError);
            else GLog.Instance.WriteLog(_prompt + "[" + _note + "]", GLogEnum.MsgBoxError);

            // Unlike the other builders, it passes _container straight to
            // UIAssistor.ShowMaskDialog with no null fallback to the mask form.
            return UIAssistor.ShowMaskDialog(_container, confirmDialog);
        }

        /// <summary>打开提示窗口(有OK按钮）</summary>
        /// <param name="_prompt">提示语</param>
        /// <returns>窗体对话框结果</returns>
        public static DialogResult ShowPromptWithOffset(string _prompt, string _note = "", int _offsetTop = 0, Font _font = null, bool _backgroup = false)
        {
            // Calls ShowPrompt with isTopMost false and no owner window, so a null-window fallback
            // applies only when _backgroup is true.
            return ShowPrompt(_prompt, _note, 0, 0, _offsetTop, _font, _backgroup, null, false);
        }
        /// <summary>打开提示窗口(有OK按钮）</summary>
        /// <param name="_prompt">提示语</param>
        /// <returns>窗体对话框结果</returns>
        /// <param name="win">被弹出的窗口</param>
        /// <param name="_backgroup">背景色</param>
        /// <param name="isTopMost">true表示置顶</param>
        public static DialogResult ShowPrompt(string _prompt, string _note = "", int _width = 0, int _height = 0, int _offsetTop = 0, Font _font = null, bool _backgroup = false, IWin32Window win = null, bool isTopMost = true, ContentAlignment _promptAlign = ContentAlignment.MiddleCenter)
        {
            // Single-button prompt; each call creates a new FrmPrompt.
            FrmPrompt prompt = new FrmPrompt();
            // On touch screens a non-empty note replaces the prompt and the note is cleared, so
            // ShowErrorMessage's pair ("系统提示", error text) shows only the error text there.
            if ( SysConfig.IsTouchScreen && !string.IsNullOrEmpty(_note) )
            {
                _prompt = _note;
                _note = string.Empty;
            }


            prompt.Prompt = _prompt;
            prompt.Note = _note;
            prompt.TextAlign = _promptAlign;
            // Only a true flag sets TopMost; false leaves the form's own TopMost value as it is.
            if (isTopMost)
            {
                prompt.TopMost = true;
            }
            
            prompt.OffsetTop = _offsetTop;
            // An explicit font wins; otherwise a prompt longer than 30 characters, checked after
            // the touch-screen swap, gets a 14-point 微软雅黑 font. With no font given, a null prompt
            // throws NullReferenceException at the Length check.
            if (_font != null)
                prompt.lblPrompt.Font = _font;
            else if ( _prompt.Length > 30 )
            {
                prompt.lblPrompt.Font = new System.Drawing.Font( "微软雅黑" , 14 );
            }
            // Widths up to 100 and heights up to 20 keep the designer size.
            if (_width > 100)
                prompt.Width = _width;
            if (_height > 20)
                prompt.Height = _height;

            // Logged after the touch-screen swap, so what is logged matches what is displayed.
            if (string.IsNullOrEmpty(_note))
                GLog.Instance.WriteLog(_prompt, GLogEnum.MsgBoxError);
            else GLog.Instance.WriteLog(_prompt + "[" + _note + "]", GLogEnum.MsgBoxError);

            // With _backgroup true and win null, OpenDialog shows the prompt over the global mask
            // form.
            return OpenDialog(win, prompt, _backgroup);
        }

        /// <summary>显示提示信息</summary>
        /// <param name="_prompt">提示语</param>
        /// <param name="_stayTimer">停留时长</param>
        public static void ShowTip(string _prompt, int _stayTimer = 3)
        {
            // Any exception raised while showing the tip is logged to the operation log and not
            // rethrown, so callers never see a failure.
            try
            {
                // A stay time of zero or less means the tip is not shown at all.
                if (_stayTimer <= 0)
                    return;

                // The display style comes from ShowTipType, treated as "1" when any link in the
                // configuration chain is null: "1" reuses a shared FrmTip instance, "2" opens a
                // new modal FrmTip, and any other value goes to ShowMessage.
                if ((EasyConfig.EasyConfigCy.Instance?.Config?.wct3Config?.ShowTipType ?? "1") == "1")
                {
                    // The shared Instance is reused, so a second tip overwrites the prompt of the
                    // one already on screen.
                    FrmTip frmTop = FrmTip.Instance;
                    frmTop.Prompt = _prompt;
                    frmTop.ShowForm(_stayTimer);
                }
                else if ((EasyConfig.EasyConfigCy.Instance?.Config?.wct3Config?.ShowTipType ?? "1") == "2")
                {
                    // A new tip form receives the prompt and stay time in its constructor and is
                    // shown modally, blocking the caller.
                    FrmTip frmTip = new FrmTip(_prompt, _stayTimer);
                    frmTip.ShowDialog();
                }
                else
                {
                    // The prompt is passed as both the container and the message argument of the
                    // string ShowMessage overload.
                    SysUIAssistor.ShowMessage(_prompt, _prompt);
                }
            }
            catch (Exception ex)
            {
                // The failure is logged with the prompt text so that it can be traced.
                string _s = string.Format("SysUIAssistor.ShowTip报错:_prompt:{0};ex.Message{1}", _prompt, ex.Message);
                GLog.Instance.WriteLog(_s, GLogEnum.OperationLog);
            }
        }

        /// <summary>打开输入描述窗体（location_x、location_y 大于 0 时放在该屏幕位置）</summary>
        public static DialogResult ShowInputDescription(string prompt, ref string value, int location_x = 0, int location_y = 0)
        {
            // The value argument is copied into the form before opening and copied back
            // afterwards.
            FrmInputDescription _form = new FrmInputDescription();
            // Prompt and location are applied before the initial value is copied in.
            _form.Prompt = prompt;
            // Both coordinates must be positive for manual placement; (0, 300) keeps the form's
            // default start position.
            if (location_x > 0 && location_y > 0)
            {
                // Manual start is required so that the Location below is used when the form opens.
                _form.StartPosition = FormStartPosition.Manual;
                _form.Location = new System.Drawing.Point(location_x, location_y);
            }
            _form.Value = value;

            // The keyboard is hidden before the modal loop starts.
            FrmKeyboard.HideKeyboard();
            // No background flag is passed, so the input form is shown with a plain ShowDialog.
            DialogResult _ret = OpenDialog(SysEnvironment.MaskForm, _form);
            // The form's value is copied back whatever the dialog result is, so callers should
            // check the returned result before using value.
            value = _form.Value;
            return _ret;
        }



        #endregion
        #region 打开窗体于桌面顶层

        /// <summary>以遮罩方式打开模式窗体</summary>
        /// <param name="_form">要打开窗体．</param>
        /// <param name="_isReferenceTopForm">true表示打开的窗体要与主界面大小一致．</param>
        /// <returns>模式窗体对话框返回结果．</returns>
        public static DialogResult ShowTopDialog(Form _form, bool _isReferenceTopForm = true)
        {
            // Same sizing as ShowDialog, but the on-screen keyboard is not hidden first.
            if (_isReferenceTopForm)
            {
                // Manual start position keeps the Top and Left copied from the mask form.
                _form.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                _form.Top = SysEnvironment.MaskForm.Top;
                _form.Left = SysEnvironment.MaskForm.Left;
                _form.Width = SysEnvironment.MaskForm.Width;
                _form.Height = SysEnvironment.MaskForm.Height;
            }

            return _form.ShowDialog();
        }

        /// <summary>以遮罩方式打开模式窗体</summary>
        /// <param name="_form">要打开窗体．</param>
        /// <param name="_isReferenceTopForm">true表示打开的窗体要与主界面大小一致．</param>
        /// <returns>模式窗体对话框返回结果．</returns>
        public static DialogResult ShowTopMaskFlatDialog(Form _form, bool _isReferenceTopForm = false)
        {
            // Same 1-pixel inset as ShowMaskFlatDialog: at (1,1), 2 pixels smaller than the mask
            // form in each dimension.
            if (_isReferenceTopForm)
            {
                _form.Top = 1;
                _form.Left = 1;
                _form.Width = SysEnvironment.MaskForm.Width - 2;
                _form.Height = SysEnvironment.MaskForm.Height - 2;
            }

            // The member named ShowFlatDialog is reached through Assemble.Call on the mask form;
            // unboxing its result throws if that call returns null or anything other than a
            // DialogResult.
            return (DialogResult)Assemble.Call(SysEnvironment.MaskForm, "ShowFlatDialog", _form);
        }

        #endregion

        #region 显示通知
        /// <summary>打开提示窗体</summary>
        /// <param name="_prompt">提示语</param>
        /// <param name="_note">备注提示</param>
        public static void ShowNoticeMsg(string _prompt, string _note = "", int _stayTimer = 20)
        {
            // Failures are logged to the operation log with prompt and note, and not rethrown.
            try
            {
                // A stay time of zero or less shows nothing; the default is 20.
                if (_stayTimer <= 0)
                    return;
                // Same ShowTipType selection as ShowTip, with "1" as the fallback when the
                // configuration chain is null.
                if ((EasyConfig.EasyConfigCy.Instance?.Config?.wct3Config?.ShowTipType ?? "1") == "1")
                {
                    // Reuses the shared notice form; it is the only branch that writes the message
                    // to the MsgBoxError log.
                    FrmNoticeTip frmTop = FrmNoticeTip.Instance;
                    frmTop.Prompt = _prompt;
                    frmTop.Note = _note;
                    if (string.IsNullOrEmpty(_note))
                        GLog.Instance.WriteLog(_prompt, GLogEnum.MsgBoxError);
                    else GLog.Instance.WriteLog(_prompt + "[" + _note + "]", GLogEnum.MsgBoxError);
                    frmTop.ShowForm(_stayTimer);
                }
                else if ((EasyConfig.EasyConfigCy.Instance?.Config?.wct3Config?.ShowTipType ?? "1") == "2")
                {
                    // A new notice form gets prompt, note and stay time in its constructor and is
                    // shown modally.
                    FrmNoticeTip1 frmTip = new FrmNoticeTip1(_prompt, _note, _stayTimer);
                    frmTip.ShowDialog();
                }
                else
                {
                    // Prompt and note go to the string ShowMessage overload as container and
                    // message.
                    SysUIAssistor.ShowMessage(_prompt, _note);
                }
            }
            catch (Exception ex)
            {
                string _s = string.Format("SysUIAssistor.ShowNoticeMsg报错:_prompt:{0};_note:{1};ex.Message{2}", _prompt, _note, ex.Message);
                GLog.Instance.WriteLog(_s, GLogEnum.OperationLog);
            }
        }

        /// <summary>打开提示窗体</summary>
        /// <param name="_prompt">提示语</param>
        public static void ShowAlert(string _prompt, enmType _type)
        {
            try
            {
                // The alert is logged before the notification form is created, so it is recorded
                // even if showing it fails.
                GLog.Instance.WriteLog(_prompt, GLogEnum.MsgBoxError);
                FrmNotifications notice = new FrmNotifications();
                // The alert type is passed through unchanged to the notification form.
                notice.showAlert(_prompt, _type);
            }
            catch (Exception ex)
            {
                string _s = string.Format("SysUIAssistor.ShowAlert:_prompt:{0};ex.Message{1}", _prompt, ex.Message);
                GLog.Instance.WriteLog(_s, GLogEnum.OperationLog);
            }
        }

        /// <summary>显示信息</summary>
        /// <param name="_container">容器</param>
        /// <param name="_message">信息内容</param>
        /// <param name="_width">宽度</param>
        /// <param name="_offsetY">与容器顶部偏移像素</param>
        public static void ShowMessage(object _container, string _message, int _width = 200, int _offsetY = 0, bool _isShowBorder = true)
        {
            // An empty or null message is written to the Debug log and the method returns.
            if (string.IsNullOrEmpty(_message))
            {
                GLog.Instance.WriteLog(_message, GLogEnum.Debug);
                return;
            }
        }

        /// <summary>显示信息</summary>
        /// <param name="_container">容器</param>
        public static void ShowMessage(object _container, bool _isShowInParentForm = true)
        {
            // Anything that is not a Control, including null, is ignored.
            Control ctl = _container as Control;
            if (ctl == null)
                return;
            // ShowWaitBar is an extension method on Control; the flag is passed through unchanged.
            ctl.ShowWaitBar(_isShowInParentForm);
        }

        /// <summary>隐藏信息</summary>
        /// <param name="_container">容器</param>
        public static void HideMessage(object _container, bool _isShowInParentForm = true)
        {
            // Mirrors ShowMessage: non-Control or null containers are ignored.
            Control ctl = _container as Control;
            if (ctl == null)
                return;
            ctl.HideWaitBar(_isShowInParentForm);
        }

        /// <summary>显示错误信息</summary>
        /// <param name="_errMessage">错误信息</param>
        public static void ShowErrorMessage(string _errMessage)
        {
            // The fixed title 系统提示 becomes the prompt and the error text the note; ShowPrompt's
            // touch-screen rule may swap them.
            ShowPrompt(_prompt: "系统提示", _note: _errMessage);

            try
            {
                // Frame 0 is this method and frame 1 its caller, so frame 2 is the caller's
                // caller; when reached through the three-argument overload, the logged name is
                // that overload's caller.
                GLog.Instance.WriteLog(string.Format("出错from {0}.{1}();内容:{2}", new StackTrace().GetFrame(2).GetMethod().ReflectedType.FullName, new StackTrace().GetFrame(2).GetMethod().Name, _errMessage), GLogEnum.OperationLog);
            }
            catch (Exception _exc) { }
        }

        /// <summary>执行里系统方法，显示错误信息</summary>
        /// <param name="_container">父容器</param>
        /// <param name="_errMessage">错误信息</param>
        /// <param name="_result">返回结果</param>
        public static void ShowErrorMessage(object _container, string _errMessage, object _result)
        {
            // Nothing happens when the container is not a Control.
            Control ctl = _container as Control;
            if (ctl == null)
                return;
            // The wait bar is hidden on the original control before walking up to its form.
            HideMessage(ctl);

            // Walks up the parent chain until a Form or a control with no parent is reached; the
            // cursor reset and WaitBar.Hide act on that top-level control.
            while (!(ctl is Form) && ctl.Parent != null)
                ctl = ctl.Parent;
            ctl.Cursor = Cursors.Default;
            WaitBar.Hide(ctl);

            // The modal error prompt blocks here until the user closes it.
            ShowErrorMessage(_errMessage);

            // The message is written onto the result object through SetProperty under the name
            // ErrMessage, so callers can read it later; a null result skips this.
            if (_result != null)
                _result.SetProperty("ErrMessage", _errMessage);

            // The cursor is reset a second time after the modal prompt has closed.
            ctl.Cursor = Cursors.Default;
        }

        /// <summary>执行里系统方法，顶层界面显示错误信息</summary>
        /// <param name="_errMsg">错误信息</param>
        public static void ShowTopErrorMessage(string _errMsg)
        {
            // The member named ShowSytemError, spelled as written, is invoked on the mask form
            // through Assemble.Call with the error text.
            Assemble.Call(SysEnvironment.MaskForm, "ShowSytemError", _errMsg);
        }

        #endregion
        #region 打开提示窗体

        //---------------------相关弹出层的扩展----------------------//


        //---------------------新的提示框美化--------------------//
        public static DialogResult ShowYesNoCancel(Control _container, string title)
        {
            // Resolves to the three-string overload below, not to the int-based one, because that
            // overload matches without optional parameters.
            return ShowYesNoCancel(_container, title, "");
        }


        //---------------------相关弹出层的扩展----------------------//
        /// <summary>
        /// 新的提示框美化
        /// </summary>
        /// <param name="_container"></param>
        /// <param name="title"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public static DialogResult ShowYesNoCancel(Control _container, string title, string content)
        {
            // The explicit nulls reach the six-string overload, so the caption defaults of the
            // full overload do not apply along this chain.
            return ShowYesNoCancel(_container, title, content, null, null, null);
        }

        /// <summary>
        /// 新的提示框美化 
        /// </summary>
        /// <param name="_container"></param>
        /// <param name="title"></param>
        /// <param name="content"></param>
        /// <param name="yesPrompt"></param>
        /// <param name="noPrompt"></param>
        /// <param name="cancelPrompt"></param>
        /// <returns></returns>
        public static DialogResult ShowYesNoCancel(Control _container, string title, string content, string yesPrompt,
            string noPrompt, string cancelPrompt)
        {
            // Notes are passed as null and the prompts as given, matching the nine-string overload
            // exactly.
            return ShowYesNoCancel(_container, title, content, null, yesPrompt, null, noPrompt, null, cancelPrompt);
        }
        /// <summary>
        /// 新的提示框美化 
        /// </summary>
        /// <param name="_container"></param>
        /// <param name="title"></param>
        /// <param name="content"></param>
        /// <param name="yesNote"></param>
        /// <param name="yesPrompt"></param>
        /// <param name="noNote"></param>
        /// <param name="noPrompt"></param>
        /// <param name="cancelNote"></param>
        /// <param name="cancelPrompt"></param>
        /// <returns></returns>
        public static DialogResult ShowYesNoCancel(Control _container, string title, string content,
            string yesNote, string yesPrompt, string noNote, string noPrompt, string cancelNote, string cancelPrompt)
        {
            // Each note is passed twice, so yesNote, noNote and cancelNote also become the button
            // texts yesText, noText and cancelText.
            return ShowYesNoCancel(_container, title, content, yesNote, yesPrompt, yesNote, noNote, noPrompt, noNote, cancelNote, cancelPrompt, cancelNote);
        }

        //---------------------新的提示框美化--------------------//
        /// <summary>
        /// 新的提示框美化 
        /// </summary>
        /// <param name="_container"></param>
        /// <param name="title"></param>
        /// <param name="content"></param>
        /// <param name="yesNote"></param>
        /// <param name="yesPrompt"></param>
        /// <param name="yesText"></param>
        /// <param name="noNote"></param>
        /// <param name="noPrompt"></param>
        /// <param name="noText"></param>
        /// <param name="cancelNote"></param>
        /// <param name="cancelPrompt"></param>
        /// <param name="cancelText"></param>
        /// <returns></returns>
        public static DialogResult ShowYesNoCancel(Control _container, string title, string content = "",
    string yesNote = "是", string yesPrompt = "是", string yesText = "是Y",
    string noNote = "否", string noPrompt = "否", string noText = "否N",
    string cancelNote = "取消", string cancelPrompt = "退出", string cancelText = "取消Esc")
        {
            //这样的话，可以不用设置所有的参数
            FrmYesNoCancelDialog confirmDialog = new FrmYesNoCancelDialog();
            // All eleven texts are copied onto the dialog, and nulls passed by the shorter
            // overloads are copied as null.
            confirmDialog.Title = title;
            confirmDialog.Content = content;
            confirmDialog.YesNote = yesNote;
            confirmDialog.YesPrompt = yesPrompt;
            confirmDialog.YesText = yesText;
            confirmDialog.NoNote = noNote;
            confirmDialog.NoPrompt = noPrompt;
            confirmDialog.NoText = noText;
            confirmDialog.CancelNote = cancelNote;
            confirmDialog.CancelPrompt = cancelPrompt;
            confirmDialog.CancelText = cancelText;

            // Title and content are logged joined with no separator.
            GLog.Instance.WriteLog(title + content, GLogEnum.MsgBoxError);
            // A non-null container shows the dialog over that container as a mask; null falls back
            // to a plain ShowDialog.
            if (_container != null)
            {
                //使用背景
                return UIAssistor.ShowMaskDialog(_container, confirmDialog);
            }
            else
            {
                return confirmDialog.ShowDialog();
            }
        }

        /// <summary>打开YesNO窗体（否、是按钮）</summary>
        /// <param name="_prompt">提示语</param>
        /// <param name="_width">窗体宽度</param>
        /// <param name="_height">窗体高度</param>
        /// <param name="_font">字体</param>
        /// <returns>窗体对话框结果</returns>
        public static DialogResult ShowYesNoNext(string _prompt, string _note = "", int _width = 0, int _height = 0, int _offsetTop = 0, Font _font = null, ContentAlignment _promptAlign = ContentAlignment.MiddleCenter, ContentAlignment _noteAlign = ContentAlignment.MiddleCenter, int _indent = 0
            , string note1 = "", string note2 = "")

        {
            // Yes/no/next variant with the same settings as the three-button confirm dialog.
            FrmConfirmDialogYesNoNext confirmDialog = new FrmConfirmDialogYesNoNext();
            // TopMost keeps it above other top-level windows.
            confirmDialog.TopMost = true;
            confirmDialog.OffsetTop = _offsetTop;
            confirmDialog.Note = _note;
            confirmDialog.Note1 = note1;
            confirmDialog.Note2 = note2;
            confirmDialog.TextAlign = _promptAlign;
            confirmDialog.TipAlign = _noteAlign;
            // A positive indent is applied; otherwise the default is kept.
            if (_indent > 0)
                confirmDialog.Indent = _indent;
            if (_font != null)
                confirmDialog.lblPrompt.Font = _font;
            confirmDialog.Prompt = _prompt;


            // Widths up to 100 and heights up to 20 keep the designer size.
            if (_width > 100)
                confirmDialog.Width = _width;

            if (_height > 20)
                confirmDialog.Height = _height;

            // Logged with the note in brackets when present.
            if (string.IsNullOrEmpty(_note))
                GLog.Instance.WriteLog(_prompt, GLogEnum.MsgBoxError);
            else GLog.Instance.WriteLog(_prompt + "[" + _note + "]", GLogEnum.MsgBoxError);

            // Always masked over the global mask form; there is no container parameter.
            return Microsoft.WinControls.Common.UIAssistor.ShowMaskDialog(SysEnvironment.MaskForm, confirmDialog);

        }


        #endregion

        #region 设置键盘样式

        /// <summary>设置键盘样式</summary>
        /// <param name="_keyboard">键盘类实例</param>
        /// <param name="_isPopup">是否弹出模式</param>
        public static void SetKeyboardStyle(KeyBoardBase _keyboard, bool _isPopup = false)
        {
            // Dispatch is on the exact runtime type name, so a subclass with another name, or any
            // other keyboard type, falls through with no change.
            switch (_keyboard.GetType().Name)
            {
                // Each branch casts to the matching type, which always succeeds because the name
                // was matched first.
                case "KeyBoardNumeric": SetNumericKeyboardStyle(_keyboard as KeyBoardNumeric, _isPopup); break;
                case "KeyBoardNumericWeight": SetNumericWeightKeyboardStyle(_keyboard as KeyBoardNumericWeight, _isPopup); break;
                case "KeyBoardMoney": SetMoneyKeyboardStyle(_keyboard as KeyBoardMoney, _isPopup); break;

                // The default keyboard receives only its enter key styling and click colours.
                case "KeyBoardDefault": SetDefaultKeyboardStyle(_keyboard as KeyBoardDefault, _isPopup); break;
            }
        }

        /// <summary>设置键盘样式</summary>
        /// <param name="_keyboard">键盘类实例</param>
        /// <param name="_isPopup">是否弹出模式</param>
        public static void SetDefaultKeyboardStyle(KeyBoardDefault _keyboard, bool _isPopup = false)
        {
            // Click colours are the same in popup and non-popup modes.
            _keyboard.KeyClickForeColor = Color.FromArgb(255, 195, 0);
            _keyboard.KeyClickBackColor = Color.FromArgb(232, 233, 238);
            // The enter key gets the 确定 caption, enter action and the colour pair given here.
            _keyboard.ResetKey(_keyboard.kenter, "确定", "enter", Color.FromArgb(255, 195, 0), Color.FromArgb(40, 40, 40));
        }

        /// <summary>设置键盘样式</summary>
        /// <param name="_keyboard">键盘类实例</param>
        /// <param name="_isPopup">是否弹出模式</param>
        public static void SetNumericKeyboardStyle(KeyBoardNumeric _keyboard, bool _isPopup = false)
        {

            // The three keys are relabelled: ksub becomes 退格 (delete), kdelete becomes 清除 (clear)
            // and kclear becomes 取消 (cancel).
            _keyboard.ResetKey(_keyboard.ksub, "退格", "delete", Color.FromArgb(218, 218, 218), Color.FromArgb(69, 71, 69));
            _keyboard.ResetKey(_keyboard.kdelete, "清除", "clear", Color.FromArgb(218, 218, 218), Color.FromArgb(69, 71, 69));
            _keyboard.ResetKey(_keyboard.kclear, "取消", "cancel", Color.FromArgb(160, 162, 170), Color.FromArgb(69, 71, 69));
            _keyboard.KeyClickForeColor = Color.FromArgb(255, 195, 0);
            _keyboard.KeyClickBackColor = Color.FromArgb(232, 233, 238);

            // kclear is styled again in both branches, replacing the colours set above.
            if (!_isPopup)
            {
                // Non-popup mode keeps separate cancel and confirm keys.
                _keyboard.ResetKey(_keyboard.kclear, "取消", "cancel", Color.FromArgb(185, 181, 181), Color.FromArgb(69, 71, 69));
                _keyboard.ResetKey(_keyboard.kenter, "确定", "enter", Color.FromArgb(239, 166, 19), Color.FromArgb(69, 71, 69));
            }
            else
            {
                // Popup mode moves the confirm action onto kclear, with the extra arguments 2 and
                // null.
                _keyboard.ResetKey(_keyboard.kclear, "确定", "enter", Color.FromArgb(239, 166, 19), Color.FromArgb(69, 71, 69), 2, null);
                // kenter is blanked and given KeyBoardStyle.HideButton, so only kclear confirms in
                // popup mode.
                _keyboard.ResetKey(_keyboard.kenter, "", "", KeyBoardStyle.HideButton, Color.FromArgb(69, 71, 69), 0, null);
            }
        }

        /// <summary>设置键盘样式</summary>
        /// <param name="_keyboard">键盘类实例</param>
        /// <param name="_isPopup">是否弹出模式</param>
        public static void SetNumericWeightKeyboardStyle(KeyBoardNumericWeight _keyboard, bool _isPopup = false)
        {
            // ksub shows the backspace image instead of text, with the extra arguments 1 and the
            // image.
            _keyboard.ResetKey(_keyboard.ksub, "", "delete", Color.White, Color.FromArgb(40, 40, 40), 1, Resources.backspace);
            // kdelete is relabelled 清除 with a darker grey background than on the numeric keyboard.
            _keyboard.ResetKey(_keyboard.kdelete, "清除", "clear", Color.FromArgb(201, 201, 201), Color.FromArgb(40, 40, 40));
            _keyboard.ResetKey(_keyboard.kclear, "取消", "cancel", Color.FromArgb(160, 162, 170), Color.FromArgb(40, 40, 40));
            _keyboard.KeyClickForeColor = Color.FromArgb(255, 195, 0);
            _keyboard.KeyClickBackColor = Color.FromArgb(232, 233, 238);

            // The branch overrides kclear as on the numeric keyboard, but uses the same yellow as
            // the click colour for the confirm key.
            if (!_isPopup)
            {
                _keyboard.ResetKey(_keyboard.kclear, "取消", "cancel", Color.FromArgb(160, 162, 170), Color.FromArgb(40, 40, 40));
                _keyboard.ResetKey(_keyboard.kenter, "确定", "enter", Color.FromArgb(255, 195, 0), Color.FromArgb(40, 40, 40));

            }
            else
            {
                // In popup mode kclear becomes the confirm key.
                _keyboard.ResetKey(_keyboard.kclear, "确定", "enter", Color.FromArgb(255, 195, 0), Color.FromArgb(40, 40, 40), 2, null);
                // kenter is hidden through KeyBoardStyle.HideButton.
                _keyboard.ResetKey(_keyboard.kenter, "", "", KeyBoardStyle.HideButton, Color.FromArgb(40, 40, 40), 0, null);
            }
        }

        /// <summary>设置键盘样式</summary>
        /// <param name="_keyboard">键盘类实例</param>
        /// <param name="_isPopup">是否弹出模式</param>
        /// <param name="_isWidthSubKey">[true:不重设“删除”按钮;false:重设删除按钮]</param>
        public static void SetMoneyKeyboardStyle(KeyBoardMoney _keyboard, bool _isPopup = false, bool _isWidthSubKey = false)
        {
            // true keeps the current ksub key; SetKeyboardStyle never passes this argument, so
            // through it ksub is always reset.
            if (!_isWidthSubKey)
            {
                // The backspace image replaces any text on ksub.
                _keyboard.ResetKey(_keyboard.ksub, "", "delete", Color.White, Color.FromArgb(40, 40, 40), 1, Resources.backspace);
            }
            // kdelete is relabelled as the clear key in both modes.
            _keyboard.ResetKey(_keyboard.kdelete, "清除", "clear", Color.FromArgb(201, 201, 201), Color.FromArgb(40, 40, 40));
            _keyboard.KeyClickBackColor = Color.FromArgb(232, 233, 238);
            _keyboard.KeyClickForeColor = Color.FromArgb(255, 195, 0);

            // Same popup split as the other keyboards: separate cancel and confirm keys, or
            // confirm on kclear with kenter hidden.
            if (!_isPopup)
            {
                _keyboard.ResetKey(_keyboard.kclear, "取消", "cancel", Color.FromArgb(160, 162, 170), Color.FromArgb(40, 40, 40));
                _keyboard.ResetKey(_keyboard.kenter, "确定", "enter", Color.FromArgb(255, 195, 0), Color.FromArgb(40, 40, 40));
            }
            else
            {
                // kclear takes the confirm action with the extra arguments 2 and null.
                _keyboard.ResetKey(_keyboard.kclear, "确定", "enter", Color.FromArgb(255, 195, 0), Color.FromArgb(40, 40, 40), 2, null);
                // kenter is hidden; here the second colour passed is white instead of the dark
                // grey used on the other keyboards.
                _keyboard.ResetKey(_keyboard.kenter, "", "", KeyBoardStyle.HideButton, Color.White, 0, null);
            }
        }
        #endregion
    }
}
