/*
 * Data holders passed between UIAssistor's timer-based helpers and their tick handlers through
 * Timer.Tag, plus the result type of GetPopupFormPositionInfo. Each class is only read-write
 * properties over fields, or public fields, with no checks or behaviour of its own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 异步调用方法的数据
    /// </summary>
    public class AsyncCallArgData
    {
        #region Fields

        object _object;

        string _method;

        string _index;

        /// <summary>
        /// Reference object for AsyncNotRepeatCall. It is null for AsyncCall, which makes the tick
        /// handler skip the latest-request check.
        /// </summary>
        public object Refer;

        /// <summary>
        /// Arguments for the method named by Action. It may be null when the caller gives none.
        /// </summary>
        public object[] Parameters;

        /// <summary>
        /// Sequence number this request got from UIAssistor's counter. The request runs only if it
        /// still equals the stored value when its timer fires.
        /// </summary>
        private int _pointer;

        #endregion Fields

        #region Properties

        public object Source
        {
            get { return _object; }
            set { _object = value; }
        }

        public string Action
        {
            get { return _method; }
            set { _method = value; }
        }

        public string Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public int Pointer
        {
            get { return _pointer; }
            set { _pointer = value; }
        }

        #endregion Properties
    }

    /// <summary>
    /// SetFocus数据
    /// </summary>
    public class AsyncSetFocusArgData
    {
        #region Fields

        Control _sender;

        bool _isSelectText;

        #endregion Fields

        #region Properties

        public Control Sender
        {
            get { return _sender; }
            set { _sender = value; }
        }

        /// <summary>
        /// Selects all text after focusing. It applies only when Sender is a TextBox.
        /// </summary>
        public bool IsSelectText
        {
            get { return _isSelectText; }
            set { _isSelectText = value; }
        }

        #endregion Properties
    }

    /// <summary>
    /// SetObjectValue数据
    /// </summary>
    public class AsyncSetObjectValueArgData
    {
        #region Fields

        object _object;

        string _fldName;

        object _fldValue;

        #endregion Fields

        #region Properties

        public object Source
        {
            get { return _object; }
            set { _object = value; }
        }

        public string PropertyName
        {
            get { return _fldName; }
            set { _fldName = value; }
        }

        /// <summary>
        /// Passed to Entity.SetProperty unchanged.
        /// </summary>
        public object PropertyValue
        {
            get { return _fldValue; }
            set { _fldValue = value; }
        }

        #endregion Properties
    }

    /// <summary>
    /// 闪烁数据
    /// </summary>
    public class FlashArgData
    {
        #region Fields

        Control _sender;

        DateTime _startTime;

        int _totalSeconds;

        #endregion Fields

        #region Properties

        public Control Sender
        {
            get { return _sender; }
            set { _sender = value; }
        }

        /// <summary>
        /// Time the flash began. The elapsed time is measured from here.
        /// </summary>
        public DateTime StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        /// <summary>
        /// Flash duration in seconds. A negative value removes the time limit, so the control
        /// flashes without end.
        /// </summary>
        public int Seconds
        {
            get { return _totalSeconds; }
            set { _totalSeconds = value; }
        }

        #endregion Properties
    }

    /// <summary>
    /// 弹出窗口数据
    /// </summary>
    public class PopupFormPositionInfo
    {
        #region Fields

        Point _point;

        FormHorizontalAlign _horizontalAlign;

        FormVerticalAlign _verticalAlign;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Screen coordinates of the popup's top-left corner.
        /// </summary>
        public Point Point
        {
            get { return _point; }
            set { _point = value; }
        }

        /// <summary>
        /// After GetPopupFormPositionInfo, this is the side actually used once the overflow
        /// handling has moved the popup. It may differ from the requested alignment.
        /// </summary>
        public FormHorizontalAlign HorizontalAlign
        {
            get { return _horizontalAlign; }
            set { _horizontalAlign = value; }
        }

        public FormVerticalAlign VerticalAlign
        {
            get { return _verticalAlign; }
            set { _verticalAlign = value; }
        }

        #endregion Properties
    }
}
