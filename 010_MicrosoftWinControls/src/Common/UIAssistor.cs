/*
 * Static WinForms helpers that defer calls, focus changes and property sets, flash controls, place
 * popups and dialogs on screen, walk and change control trees, read event handlers by reflection
 * and read rows from data sources. Each deferring method packs its request into a data object in a
 * new Timer's Tag, and the matching private tick handler reads it back on the UI thread when the
 * interval elapses. AsyncNotRepeatCall and asyncCallTimer_tick share m_dicTracePointer so that
 * only the latest request per reference object runs. SetCtrlFLash and flashTimer_tick share
 * m_flashTimer. ShowMaskDialog shows a MaskForm, places the dialog over it through
 * ShowMaskDialog_SetForm, and closes the mask when the modal dialog returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Microsoft.Common;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Default;

namespace Microsoft.WinControls.Common
{
    public class UIAssistor
    {
        #region Fields

        /// <summary>
        /// Only the most recent flash timer is kept here. SetCtrlFLash stops it before starting a
        /// new flash when it belongs to the same control.
        /// </summary>
        static System.Windows.Forms.Timer m_flashTimer;

        /// <summary>
        /// Holds, for each reference object, the sequence number of its latest AsyncNotRepeatCall
        /// request. asyncCallTimer_tick runs a request only if its Pointer still matches, and it
        /// removes the entry once the request runs.
        /// </summary>
        static Dictionary<object, int> m_dicTracePointer = new Dictionary<object, int>();

        /// <summary>
        /// Set to the current time each time the full ShowMaskDialog overload starts. This class
        /// only writes it.
        /// </summary>
        public static DateTime StartTime;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Defers a call to _method on _object by _mseconds with a WinForms Timer, so the call runs
        /// later from the UI message loop. The request has no Refer, so the tick handler does not
        /// drop it. _mseconds must be at least 1, because Timer.Interval rejects smaller values.
        /// </summary>
        public static void AsyncCall(object _object, string _method, object[] _params = null, int _mseconds = 250)
        {
            AsyncCallArgData ad = new AsyncCallArgData();
            ad.Source = _object;
            ad.Action = _method;
            ad.Parameters = _params;
            Timer timer = new Timer();
            timer.Tag = ad;
            timer.Interval = _mseconds;
            timer.Tick += asyncCallTimer_tick;
            timer.Start();
        }

        /// <summary>
        /// Works like AsyncCall but collapses bursts. Each call with the same _referObject raises
        /// that object's counter and stamps the new request with it, and only a request whose stamp
        /// still matches when its timer fires is run. For example, three calls 100 ms apart with
        /// the default 250 ms delay get pointers 1, 2 and 3. The ticks at 250 and 350 ms see 3 and
        /// return, and the tick at 450 ms runs and clears the entry. _referObject is a Dictionary
        /// key, so it must not be null.
        /// </summary>
        public static void AsyncNotRepeatCall(object _referObject, object _object, string _method, object[] _params = null, int _mseconds = 250)
        {
            AsyncCallArgData ad = new AsyncCallArgData();
            ad.Refer = _referObject;
            ad.Source = _object;
            ad.Action = _method;
            ad.Parameters = _params;
            if (!m_dicTracePointer.ContainsKey(_referObject))
            {
                m_dicTracePointer.Add(_referObject, 0);
            }
            // Increments the stored counter and copies the new value into the request in one step.
            // Numbering restarts at 1 after a request runs, because the tick handler removes the
            // entry.
            ad.Pointer = m_dicTracePointer[_referObject] = m_dicTracePointer[_referObject] + 1;
            Timer timer = new Timer();
            timer.Tag = ad;
            timer.Interval = _mseconds;
            timer.Tick += asyncCallTimer_tick;
            timer.Start();
        }

        /// <summary>
        /// Forwards to the other overload with the delay and the select flag in that overload's
        /// parameter order. The default delay here is 100 ms.
        /// </summary>
        public static void AsyncSetFocus(Control _ctl, bool _isSelect = false, int _span = 100)
        {
            AsyncSetFocus(_ctl, _span, _isSelect);
        }

        /// <summary>
        /// Focuses _ctl after _ss milliseconds. When _isSelect is set and the control is a TextBox,
        /// it then selects all the text. Focus is set from a later timer tick, not inside the
        /// caller's current event.
        /// </summary>
        public static void AsyncSetFocus(Control _ctl, int _ss, bool _isSelect = false)
        {
            AsyncSetFocusArgData ad = new AsyncSetFocusArgData();
            ad.Sender = _ctl;
            ad.IsSelectText = _isSelect;
            Timer timer = new Timer();
            timer.Tag = ad;
            timer.Interval = _ss;
            timer.Tick += asyncSetFocusTimer_tick;
            timer.Start();
        }

        /// <summary>
        /// Sets the object's Visible property to true after _interval milliseconds, through
        /// AsyncSetObjectValue.
        /// </summary>
        public static void AsyncShowControl(object _object, int _interval = 200)
        {
            AsyncSetObjectValue(_object, "Visible", true, _interval);
        }

        /// <summary>
        /// Sets the named property of _object to _fldValue after _interval milliseconds.
        /// Entity.SetProperty does the set in asyncSetObjectValueTimer_tick, and any error there is
        /// discarded.
        /// </summary>
        public static void AsyncSetObjectValue(object _object, string _fldName, object _fldValue, int _interval = 200)
        {
            AsyncSetObjectValueArgData ad = new AsyncSetObjectValueArgData();
            ad.Source = _object;
            ad.PropertyName = _fldName;
            ad.PropertyValue = _fldValue;
            Timer timer = new Timer();
            timer.Tag = ad;
            timer.Interval = _interval;
            timer.Tick += asyncSetObjectValueTimer_tick;
            timer.Start();
        }

        /// <summary>
        /// Flashes _ctl for 3 seconds, toggling its visibility every _ss milliseconds.
        /// </summary>
        public static void SetCtrlFLash(Control _ctl, int _ss = 300)
        {
            SetCtrlFLash(_ctl, 3, _ss);
        }

        /// <param name="_totalSeconds">-1：表示无穷大</param>
        public static void SetCtrlFLash(Control _ctl, int _totalSeconds, int _ss = 300)
        {
            // Starts a repeating timer that toggles _ctl.Visible every _ss ms until more than
            // _totalSeconds have passed, then leaves the control visible. Any negative value, not
            // only -1, flashes without end. A null control does nothing.
            if (_ctl == null) return;
            // The previous flash is stopped only when it targets the same control. A flash on a
            // different control keeps running, although m_flashTimer is then replaced by the new
            // timer.
            if (m_flashTimer != null && (m_flashTimer.Tag as FlashArgData).Sender == _ctl)
            {
                m_flashTimer.Stop();
            }
            FlashArgData ad = new FlashArgData();
            ad.StartTime = DateTime.Now;
            ad.Sender = _ctl;
            ad.Seconds = _totalSeconds;
            Timer timer = new Timer();
            timer.Tag = ad;
            timer.Interval = _ss;
            timer.Tick += flashTimer_tick;
            timer.Start();
            m_flashTimer = timer;
        }

        /// <summary>
        /// 获取控件启用状态
        /// </summary>
        /// <param name="_control">控件</param>
        /// <returns>启用状态</returns>
        public static bool GetControlEnabled(Control _control)
        {
            // Walks from the control up through every parent. A control whose own Enabled is true
            // still reports false when any ancestor is disabled, and a null control returns true.
            for (Control c = _control; c != null; c = c.Parent)
            {
                if (!c.Enabled)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 获取控件可视状态
        /// </summary>
        /// <param name="_control">控件</param>
        /// <returns>可视状态</returns>
        public static bool GetControlVisible(Control _control)
        {
            // Uses the same parent walk as GetControlEnabled, applied to Visible. A null control
            // returns true.
            for (Control c = _control; c != null; c = c.Parent)
            {
                if (!c.Visible)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Sets the tab order from position. SortControls orders the direct children of _workPanel
        /// top to bottom, then left to right, and they get TabIndex 0, 10000, 20000 and so on, with
        /// TabStop on. The children of each Panel or PanelEx child are then numbered from that
        /// panel's index plus 1 in the same position order. For example, a panel at 10000 gives its
        /// children 10001, 10002 and so on. The step of 10000 keeps these numbers below the next
        /// sibling's while a panel has fewer than 10000 children.
        /// </summary>
        public static void SetChildLayer(Control _workPanel)
        {
            List<Control> ls = SortControls(_workPanel);
            for (int i = 0; i < ls.Count; i++)
            {
                ls[i].TabIndex = 10000 * i;
                ls[i].TabStop = true;
            }
            for (int i = 0; i < _workPanel.Controls.Count; i++)
            {
                Control ctl = _workPanel.Controls[i];
                // Only Panel and PanelEx children have their contents renumbered. The children of
                // other containers keep their TabIndex, and the TabStop of a panel's children is
                // not changed.
                if (ctl is Panel || ctl is PanelEx)
                {
                    int len = ctl.Controls.Count.ToString().Length;
                    ls = SortControls(ctl);
                    for (int j = 0; j < ls.Count; j++)
                    {
                        ls[j].TabIndex = ctl.TabIndex + j + 1;
                    }
                }
                else
                {
                    ctl.TabStop = true;
                }
            }
        }

        /// <summary>
        /// Places the popup one pixel below _ctl, in screen coordinates. The horizontal check uses the
        /// right edge of the control's screen; the vertical check uses only the first screen's height. If the popup
        /// would run past the right edge, it is shifted so its right edge lines up with the
        /// control's right edge. If it would run past the bottom, it is moved above the control.
        /// Both results are clamped at 0.
        /// </summary>
        public static Point GetPopupFormPosition(Control _ctl, Form _popupForm)
        {
            int l = _ctl.Left;
            int t = _ctl.Top;
            int w = _ctl.Width;
            int h = _ctl.Height;
            Size sz = _popupForm.Size;
            // Left and Top are relative to the parent, so the point is converted through
            // Parent.PointToScreen. The control must have a parent.
            Point pos = _ctl.Parent.PointToScreen(new Point(l, t + h + 1));
            if (pos.X + sz.Width > Screen.FromControl(_ctl).WorkingArea.Right)
            {
                // Shifting by the width difference puts the popup's right edge on the control's
                // right edge. For example, a control at screen x 1800 and 100 wide with a 300-wide
                // popup gives 1800 - 200 = 1600.
                pos.X -= (sz.Width - w);
                if (pos.X < 0)
                    pos.X = 0;
            }
            if (pos.Y + sz.Height > Screen.AllScreens[0].WorkingArea.Height)
            {
                // Moves up by the control height plus the popup height, so the popup's bottom edge
                // lands one pixel below the control's top edge.
                pos.Y -= (h + sz.Height);
                if (pos.Y < 0)
                    pos.Y = 0;
            }
            return pos;
        }

        /// <summary>
        /// Computes a popup location for the requested alignments and reports which alignments were
        /// actually used after the popup is moved to fit. Right lines up the right edges, Center
        /// centres the popup on the control, and any other horizontal value lines up the left
        /// edges. Bottom places the popup above the control, and any other vertical value places it
        /// one pixel below. The horizontal fit check is skipped when _isIgnoerLocationOverflow is
        /// true, but the vertical check always runs.
        /// </summary>
        public static PopupFormPositionInfo GetPopupFormPositionInfo(
                Control _ctl,
                Form _popupForm,
                FormHorizontalAlign _horizontalAlign = FormHorizontalAlign.Right,
                FormVerticalAlign _verticalAlign = FormVerticalAlign.Top,
                bool _isIgnoerLocationOverflow = false
            )
        {
            PopupFormPositionInfo result = new PopupFormPositionInfo() { HorizontalAlign = _horizontalAlign, VerticalAlign = _verticalAlign };
            int l = _ctl.Left;
            int t = _ctl.Top;
            int w = _ctl.Width;
            int h = _ctl.Height;

            Size sz = _popupForm.Size;
            if (_horizontalAlign == FormHorizontalAlign.Right)
            {
                // For example, Left 50, width 100 and a popup 300 wide give l = 50 + 100 - 300 =
                // -150 in parent coordinates.
                l = l + w - _popupForm.Width;
            }
            else if (_horizontalAlign == FormHorizontalAlign.Center)
            {
                l = l + (w - _popupForm.Width) / 2;
            }
            if (_verticalAlign == FormVerticalAlign.Bottom)
            {
                // The popup's top is the control's top minus the popup height minus 1, so its
                // bottom edge sits one pixel above the control.
                t = t - _popupForm.Height - 1;
            }
            else
            {
                t = t + h + 1;
            }
            Point pos = _ctl.Parent.PointToScreen(new Point(l, t));
            if (!_isIgnoerLocationOverflow)
            {
                if (pos.X + sz.Width > Screen.FromControl(_ctl).WorkingArea.Right)
                {
                    // The shift is applied to the already aligned position, so a Right-aligned
                    // popup moves further left by the width difference. A positive x then reports
                    // Right, while 0 or less reports Left and pins x to 0.
                    pos.X -= (sz.Width - w);
                    if (pos.X > 0)
                    {
                        result.HorizontalAlign = FormHorizontalAlign.Right;
                    }
                    else
                    {
                        result.HorizontalAlign = FormHorizontalAlign.Left;
                        pos.X = 0;
                    }
                }
            }
            // Uses the first screen's working-area height, not the control's screen. Moving up by
            // the control height plus the popup height flips a popup placed below to above the
            // control. A y that is still 0 or less becomes 0 and reports Top.
            if (pos.Y + sz.Height > Screen.AllScreens[0].WorkingArea.Height)
            {
                pos.Y -= (h + sz.Height);
                if (pos.Y > 0)
                {
                    result.VerticalAlign = FormVerticalAlign.Bottom;
                }
                else
                {
                    result.VerticalAlign = FormVerticalAlign.Top;
                    pos.Y = 0;
                }
            }

            result.Point = pos;
            return result;
        }

        /// <summary>
        /// Returns the screen point one pixel below the control's bottom-left corner, the same
        /// start point that GetPopupFormPosition uses. The control must have a parent.
        /// </summary>
        public static Point GetScreenLoction(Control _ctl)
        {
            int l = _ctl.Left;
            int t = _ctl.Top;
            int h = _ctl.Height;
            Point pos = _ctl.Parent.PointToScreen(new Point(l, t + h + 1));
            return pos;
        }

        /// <summary>
        /// Outside designer mode, the image first goes through
        /// GraphicsTool.GetTransparentBackgroundImage. It then goes through GetDisableImage when
        /// the control or any ancestor is disabled. In designer mode the image is assigned
        /// unchanged.
        /// </summary>
        public static void SetControlBackgrounImage(Control _ctl, Bitmap _img, bool _isDesignerMode = false)
        {
            if (!_isDesignerMode)
            {
                _img = GraphicsTool.GetTransparentBackgroundImage(_img);
                bool b = GetControlEnabled(_ctl);
                if (!b)
                {
                    _img = GraphicsTool.GetDisableImage(_img, true, 60);
                }
            }
            _ctl.BackgroundImage = _img;
        }

        public static Form GetTopForm(Control _control)
        {
            // Walks from the control's parent to the root of the parent chain and returns that
            // root only if it is a Form, otherwise null. The control itself is not returned. It
            // must have a parent, because the loop reads ctl.Parent first.
            Control ctl = _control.Parent;

            for (; ; )
            {
                if (ctl.Parent == null)
                    break;
                ctl = ctl.Parent;
            }

            return ctl as Form;

        }

        /// <summary>
        /// 获取焦点控件
        /// </summary>
        /// <param name="_parent">父容器</param>
        /// <returns></returns>
        public static Control GetFocusedControl(Control _parent)
        {
            // Searches depth first, in Controls order, testing each child's own Focused flag
            // before its subtree. _parent itself is not tested, and null is returned when nothing
            // under it has focus.
            foreach (Control c in _parent.Controls)
            {
                if (c.Focused) return c;
                Control ctl = GetFocusedControl(c);
                if (ctl != null) return ctl;
            }
            return null;
        }

        /// <summary>
        /// Returns the height the control's text needs to wrap within its current width, but never
        /// less than _minHeight. The Graphics object created here is disposed before returning.
        /// </summary>
        public static int GetControlAutoHeight(Control _control, int _minHeight)
        {
            int height;
            using (System.Drawing.Graphics g = _control.CreateGraphics())
            {
                string text = _control.Text;
                System.Drawing.Font font = _control.Font;
                int width = _control.Width;
                height = GraphicsTool.GetStringHeight(g, text, font, width);
            }
            if (height <= _minHeight)
            {
                return _minHeight;
            }
            return height;
        }

        /// <summary>
        /// Recursively sets the alpha of every descendant's ForeColor and keeps its RGB. Masking
        /// uses _maskDeep, 135 by default, and unmasking uses 255 whatever the alpha was before.
        /// For example, black becomes (135, 0, 0, 0). The ForeColor of _container itself is not
        /// changed.
        /// </summary>
        public static void SetControlMaskColor(Control _container, bool _isMask = true, int _maskDeep = 135)
        {
            int opacity = _isMask ? _maskDeep : 255;
            foreach (Control item in _container.Controls)
            {
                item.ForeColor = Color.FromArgb(opacity, item.ForeColor.R, item.ForeColor.G, item.ForeColor.B);
                SetControlMaskColor(item, _isMask, _maskDeep);
            }
        }


        /// <summary>
        /// Disables or re-enables a container's contents and shows _tipControl while they are
        /// disabled. When an image is given, disabling sets a masked copy from
        /// GraphicsTool.GetMaskImage and enabling restores the image passed in. The recursive calls
        /// pass a null image and a null tip. As a result, only the top container's background
        /// changes, _tipControl is skipped only when it is a direct child, and its Visible is set
        /// only at the top level.
        /// </summary>
        public static void SetControlMaskEnabled(Control _container, bool _value, Bitmap _backgroundImage, Control _tipControl)
        {
            if (_backgroundImage != null)
            {
                if (!_value)
                {
                    _container.BackgroundImage = GraphicsTool.GetMaskImage(_backgroundImage, new Padding(52), 135, 32);
                }
                else
                {
                    _container.BackgroundImage = _backgroundImage;
                }
            }
            foreach (Control ctl in _container.Controls)
            {
                // Panels keep their own Enabled value, but their contents are still recursed into
                // and changed below.
                if (!(ctl is Panel) && ctl != _tipControl)
                {
                    ctl.Enabled = _value;
                }
                if (ctl != _tipControl)
                {
                    SetControlMaskEnabled(ctl, _value, null, null);
                }
            }
            if (_tipControl != null)
            {
                _tipControl.Visible = !_value;
            }
        }

        /// <summary>
        /// 获取控件事件列表
        /// </summary>
        /// <param name="_object">支持事件的组件</param>
        /// <param name="_eventName">事件名称</param>
        /// <param name="_eventType">事件类型(EventHandlerList)</param>
        /// <returns>事件列表</returns>
        public static Delegate[] GetObjectEventList(object _object, string _eventName, Type _eventType)
        {
            // Reads the component's non-public instance Events property, an EventHandlerList. It
            // then reads the static key field named _eventName from _eventType and looks that key
            // up in the list. The combined delegate found there is split into its separate
            // handlers. Null is returned when the property, the list, the key field or any handler
            // is missing.
            PropertyInfo pi;
            pi = _object.GetType().GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);
            if (pi != null)
            {
                object events = pi.GetValue(_object, null);
                if (events != null && events is System.ComponentModel.EventHandlerList)
                {
                    // Handler found
                    System.ComponentModel.EventHandlerList eventHandlerList = (System.ComponentModel.EventHandlerList)events;

                    // Retrieve the event key field
                    FieldInfo fieldInfo = _eventType.GetField(_eventName, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Static | BindingFlags.NonPublic);
                    // Mono names the key fields the other way round ("ClickEvent" for "EventClick").
                    if (fieldInfo == null && _eventName.StartsWith("Event"))
                        fieldInfo = _eventType.GetField(_eventName.Substring(5) + "Event", BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Static | BindingFlags.NonPublic);
                    if (fieldInfo == null)
                        return null;

                    // Find the multicast delegates assigned to the event handler list
                    Delegate dEventList = eventHandlerList[fieldInfo.GetValue(_object)];
                    if (dEventList == null)
                        return null;

                    return dEventList.GetInvocationList();
                }
            }
            return null;
        }

        /// <summary>
        /// call object's event
        /// </summary>
        /// <param name="_object">support the specify event</param>
        /// <param name="_e">event args</param>
        /// <param name="_eventName">event name</param>
        /// <param name="_eventType">event type (default is control)</param>
        public static void CallEvent(object _object, EventArgs _e, string _eventName = "EventClick", Type _eventType = null)
        {
            // Invokes each handler in invocation-list order, with _object as sender and _e as the
            // arguments, and does nothing when there are no handlers. When _eventType is null, the
            // key field is looked up on Control. Because the handlers run through DynamicInvoke,
            // an exception from one arrives wrapped in a TargetInvocationException and the
            // remaining handlers do not run.
            Delegate[] ds = GetObjectEventList(_object, _eventName, _eventType == null ? typeof(System.Windows.Forms.Control) : _eventType);
            if (ds == null)
                return;
            foreach (Delegate d in ds)
            {
                MethodInfo mi = d.Method;
                // Invoke the ClickEvent
                d.DynamicInvoke(_object, _e);
            }
        }

        /// <summary>
        /// show mask dialog
        /// </summary>
        /// <param name="_referMaskForm"></param>
        /// <param name="_form"></param>
        /// <param name="_dockStyle"></param>
        /// <param name="_ox"></param>
        /// <param name="_oy"></param>
        /// <param name="_ow"></param>
        /// <param name="_oh"></param>
        /// <returns></returns>
        public static DialogResult ShowMaskDialog(Control _referMaskForm, Form _form, Microsoft.WinControls.Base.PanelDockStyle _dockStyle = Microsoft.WinControls.Base.PanelDockStyle.Center, int _ox = 0, int _oy = 0, int _ow = 0, int _oh = 0)
        {
            // Uses black at 0.6 opacity for the mask and white for the dialog's work area, and
            // removes the dialog's border before delegating.
            Color maskColor = Color.FromArgb(0, 0, 0);
            _form.FormBorderStyle = FormBorderStyle.None;
            return ShowMaskDialog(_referMaskForm, _form, maskColor, 0.6, Color.White, _dockStyle, _ox, _oy, _ow, _oh);
        }

        public static DialogResult ShowMaskDialog(Control _referMaskForm, Form _form, Color _maskColor, double _opacity, Microsoft.WinControls.Base.PanelDockStyle _dockStyle = Microsoft.WinControls.Base.PanelDockStyle.Center, int _ox = 0, int _oy = 0, int _ow = 0, int _oh = 0)
        {
            // Works like the shorter overload but with the caller's mask color and opacity. The
            // work area is still white, and the border is removed.
            Color maskColor = _maskColor;
            _form.FormBorderStyle = FormBorderStyle.None;
            return ShowMaskDialog(_referMaskForm, _form, maskColor, _opacity, Color.White, _dockStyle, _ox, _oy, _ow, _oh);
        }

        /// <summary>
        /// show form with mask effect
        /// </summary>
        /// <param name="_referMaskForm">mask allow area</param>
        /// <param name="_form">the form want to show</param>
        /// <param name="_maskColor">the color of mask</param>
        /// <param name="_opacity">the opacity of mask</param>
        /// <param name="_backColor">the back color of form</param>
        /// <param name="_dockStyle">the location of form</param>
        /// <param name="_ox">the offset of x</param>
        /// <param name="_oy">the offset of y</param>
        /// <param name="_ow">the offset of weight</param>
        /// <param name="_oh">the offset of height</param>
        /// <returns></returns>
        public static DialogResult ShowMaskDialog(Control _referMaskForm, Form _form, Color _maskColor, double _opacity, Color _backColor, Microsoft.WinControls.Base.PanelDockStyle _dockStyle = Microsoft.WinControls.Base.PanelDockStyle.Center, int _ox = 0, int _oy = 0, int _ow = 0, int _oh = 0)
        {
            Control maskControl = _referMaskForm;

            StartTime = DateTime.Now;

            // The mask is built from the reference control first, because ShowMaskDialog_SetForm
            // places the dialog relative to the mask form's bounds. This overload does not change
            // the dialog's border style itself.
            MaskForm maskForm = new MaskForm(_referMaskForm, _form, _maskColor, _opacity);
            ShowMaskDialog_SetForm(maskForm, _form, _backColor, _dockStyle, _ox, _oy, _ow, _oh);
            maskForm.TopLevel = true;

            maskForm.Show();
            maskForm.BringToFront();

            // Processes pending messages so the mask is displayed before ShowDialog starts its own
            // modal loop.
            Application.DoEvents();

            // Blocks until the dialog closes. Only then is the mask closed and the dialog's result
            // returned.
            DialogResult dr = _form.ShowDialog();
            maskForm.Close();

            return dr;
        }

        private static void ShowMaskDialog_SetForm(Form _maskForm, Form _form, Color _backColor, Microsoft.WinControls.Base.PanelDockStyle _dockStyle = Microsoft.WinControls.Base.PanelDockStyle.Center, int _ox = 0, int _oy = 0, int _ow = 0, int _oh = 0)
        {
            // A manual start position makes the Location set below take effect. Setting BackColor
            // equal to TransparencyKey makes the form see-through wherever its background is
            // painted in that color.
            _form.StartPosition = FormStartPosition.Manual;
            _form.ShowInTaskbar = false;
            _form.TransparencyKey = Color.FromArgb(98, 97, 95);
            _form.BackColor = _form.TransparencyKey;
            // A FlatMaskBase dialog also gets the work-area color and a reference to the mask
            // form.
            if (_form is FlatMaskBase)
            {
                FlatMaskBase flatMaskForm = _form as FlatMaskBase;
                flatMaskForm.WorkAreaColor = _backColor;
                flatMaskForm.MaskForm = _maskForm;
            }

            // The size offsets are applied before placement, so centering uses the enlarged size.
            _form.Width += _ow;
            _form.Height += _oh;
            _form.Padding = new System.Windows.Forms.Padding(0);
            int x = 0;
            int y = 0;
            switch (_dockStyle)
            {
                // For Left, the x and y values computed here are not used. The location is taken
                // from the mask's top-left plus the offsets. Right places the form at the computed x.
                case Microsoft.WinControls.Base.PanelDockStyle.Left:
                    x = _ox;
                    y = _oy + 1;
                    _form.Location = new Point(_maskForm.Left + _ox, _maskForm.Top + _oy);
                    break;
                // Centres the dialog over the mask, then adds the offsets. For example, a mask at
                // (100, 50) sized 800 by 600 and a dialog of 400 by 300 give (300, 200). Negative
                // results are clamped to 0.
                case Microsoft.WinControls.Base.PanelDockStyle.Center:
                    x = _maskForm.Left + (_maskForm.Width - _form.Width) / 2 + _ox;
                    y = _maskForm.Top + (_maskForm.Height - _form.Height) / 2 + _oy;
                    if (x < 0) x = 0;
                    if (y < 0) y = 0;
                    _form.Location = new Point(x, y);
                    break;
                // Lines up the dialog's right edge with the mask's right edge plus _ox, and makes
                // it one pixel shorter than the mask.
                case Microsoft.WinControls.Base.PanelDockStyle.Right:
                    x = _maskForm.Width - _form.Width + _ox;
                    y = _oy + 1;
                    _form.Location = new Point(_maskForm.Left + x, _maskForm.Top + _oy);
                    _form.Height = _maskForm.Height - 1;
                    break;
                // Centres the dialog horizontally, with x clamped at 0, and puts its top at the
                // mask's top plus _oy.
                case Microsoft.WinControls.Base.PanelDockStyle.Top:
                    x = _maskForm.Left + (_maskForm.Width - _form.Width) / 2 + _ox;
                    y = _maskForm.Top + _oy;
                    _form.Location = new Point(x < 0 ? 0 : x, y);
                    break;
                // Any other dock style leaves the dialog's location unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// 设置系统任务栏窗口show/hide状态
        /// </summary>
        /// <param name="_processName">进程名称</param>
        /// <param name="_isVisible">ture：show，false：hide</param>
        public static void SetProcessWindowVisible(string _processName, bool _isVisible)
        {
            // Passes _processName to FindWindow as the window-name argument, with no class name.
            // When a handle comes back, ShowWindow is called with 1 to show or 0 to hide. When no
            // window matches, nothing happens.
            System.IntPtr iHwnd = Microsoft.WinControls.Base.WinApi.FindWindow(null, _processName);
            if (iHwnd != System.IntPtr.Zero)
            {
                Microsoft.WinControls.Base.WinApi.ShowWindow(iHwnd, (uint)(_isVisible ? 1 : 0));
            }
        }

        /// <summary>
        /// 获取数据源的数据项（DataTable/DataView.Row，BindingSource.DataSource）
        /// </summary>
        /// <param name="_dataSource">数据源（DataTable/DataView/BindingSource）</param>
        /// <param name="_rowIndex">行索引</param>
        /// <returns></returns>
        public static object GetDataSourceItem(object _dataSource, int _rowIndex)
        {
            // Chooses the source kind by type, so classes derived from DataTable or DataView
            // use their own branches. An index at or past the row
            // count returns null. A negative index is not checked.
            string dsType = _dataSource is DataTable ? "datatable" : _dataSource is DataView ? "dataview" : _dataSource.GetType().Name.ToLower();
            object o = null;
            switch (dsType)
            {
                case "datatable":
                    DataTable dt = _dataSource as DataTable;
                    if (dt.Rows.Count > _rowIndex)
                        o = dt.Rows[_rowIndex];
                    break;
                case "dataview":
                    DataView dv = _dataSource as DataView;
                    if (dv.Count > _rowIndex)
                        o = dv[_rowIndex].Row;
                    break;
                default:
                    IList ls;
                    // For a BindingSource, the underlying DataSource is read, not the
                    // BindingSource's own filtered or sorted view. A DataSource that is not a list, such
                    // as a DataTable or DataSet, is read through the BindingSource's List.
                    if (_dataSource is System.Windows.Forms.BindingSource)
                        ls = (_dataSource as System.Windows.Forms.BindingSource).DataSource as IList ?? (_dataSource as System.Windows.Forms.BindingSource).List;
                    else ls = _dataSource as IList;

                    // A null _dataSource fails at GetType, and any source that is not a DataTable,
                    // DataView, BindingSource or IList leaves ls null. The source must therefore
                    // be one of these kinds.
                    if (ls.Count > _rowIndex)
                        o = ls[_rowIndex];
                    break;
            }
            return o;
        }

        /// <summary>
        /// One-shot handler. The timer is stopped and unsubscribed first, so it does not fire again
        /// even if the call throws. A request whose Pointer is no longer the latest for its Refer
        /// returns at once. Requests from AsyncCall have no Refer and always run. Exceptions from
        /// the call are swallowed. GC.Collect runs after a call or a caught exception, but not
        /// after a dropped request.
        /// </summary>
        private static void asyncCallTimer_tick(object sender, EventArgs e)
        {
            try
            {
                Timer t = sender as Timer;
                t.Stop();
                t.Tick -= asyncCallTimer_tick;
                AsyncCallArgData ad = t.Tag as AsyncCallArgData;
                if (ad.Refer != null && m_dicTracePointer.ContainsKey(ad.Refer) && m_dicTracePointer[ad.Refer] != ad.Pointer)
                {
                    return;
                }
                object[] ps = ad.Parameters;
                // The entry is removed before the call, so the next AsyncNotRepeatCall for this
                // Refer starts again at 1.
                if (ad.Refer != null && m_dicTracePointer.ContainsKey(ad.Refer))
                {
                    m_dicTracePointer.Remove(ad.Refer);
                }
                // Assemble.Call receives the target, the method name and the parameter array,
                // which may be null.
                Assemble.Call(ad.Source, ad.Action, ps);
            }
            catch { }
            GC.Collect();
        }

        private static void asyncSetFocusTimer_tick(object sender, EventArgs e)
        {
            try
            {
                // Errors from Focus or SelectAll are swallowed by the catch below.
                Timer t = sender as Timer;
                AsyncSetFocusArgData ad = t.Tag as AsyncSetFocusArgData;
                ad.Sender.Focus();
                if (ad.IsSelectText && ad.Sender is System.Windows.Forms.TextBox)
                    (ad.Sender as System.Windows.Forms.TextBox).SelectAll();
                t.Stop();
            }
            catch { }
        }

        /// <summary>
        /// Stops the timer first so the property is set once, then sets it through
        /// Entity.SetProperty. Any error is discarded.
        /// </summary>
        private static void asyncSetObjectValueTimer_tick(object sender, EventArgs e)
        {
            try
            {
                Timer t = sender as Timer;
                AsyncSetObjectValueArgData ad = t.Tag as AsyncSetObjectValueArgData;
                t.Stop();
                Entity.SetProperty(ad.Source, ad.PropertyName, ad.PropertyValue);
            }
            catch { }
        }

        /// <summary>
        /// Each tick toggles Visible until the elapsed time exceeds Seconds. For example, with 3
        /// seconds and 300 ms, the first tick after 3 s restores Visible to true and stops the
        /// timer. A negative Seconds skips the check and keeps toggling.
        /// </summary>
        private static void flashTimer_tick(object sender, EventArgs e)
        {
            try
            {
                Timer t = sender as Timer;
                FlashArgData ad = t.Tag as FlashArgData;
                DateTime now = DateTime.Now;
                if (ad.Seconds >= 0 && (now - ad.StartTime).TotalSeconds > ad.Seconds)
                {
                    ad.Sender.Visible = true;
                    t.Stop();
                    return;
                }
                ad.Sender.Visible = !ad.Sender.Visible;
            }
            catch { }
        }

        /// <summary>
        /// 控件按从左到右，从上到下排序
        /// </summary>
        /// <param name="_parent">父容器控件，内所有直接子控件</param>
        /// <returns></returns>
        private static List<Control> SortControls(Control _parent)
        {
            // Builds a sort key with the Y value first, then the X value, each five digits long,
            // so that ordering by number sorts by row and then by column. This assumes
            // ConvertToCode pads to a fixed width. A key already taken by a child at the same
            // location is raised by one until it is free.
            Dictionary<long, Control> dic = new Dictionary<long, Control>();
            List<long> ls = new List<long>();
            foreach (Control c in _parent.Controls)
            {
                long key = long.Parse(Tool.ConvertToCode(c.Location.Y, 5) + Tool.ConvertToCode(c.Location.X, 5));
                while (dic.ContainsKey(key)) key++;
                dic.Add(key, c);
                ls.Add(key);
            }
            // Exchange sort into ascending key order, comparing position i with every later
            // position. The work grows with the square of the number of children.
            for (int i = 0; i < ls.Count; i++)
            {
                for (int j = i + 1; j < ls.Count; j++)
                {
                    if (ls[i] > ls[j])
                    {
                        long t = ls[i];
                        ls[i] = ls[j];
                        ls[j] = t;
                    }
                }
            }

            List<Control> result = new List<Control>();
            foreach (long key in ls)
            {
                // Keys are unique, so each child appears exactly once in the result.
                result.Add(dic[key]);
            }
            return result;
        }
        #endregion Methods
    }
}
