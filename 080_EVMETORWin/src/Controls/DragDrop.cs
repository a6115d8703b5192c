/*
 * Lets the user move TargetControl by pressing the mouse on SourceControl and dragging. Setting
 * Enable to a new value starts a thread that waits 100 ms and then calls Start, which subscribes
 * or unsubscribes the three mouse handlers under a lock. MouseDown records the grip point,
 * MouseMove shifts the target by the pointer's offset from it while the button is down, and
 * MouseUp ends the drag.
 */
using System.Threading;
using System.Windows.Forms;

namespace EVMETOR.Win.Controls
{
    public class DragDrop : System.ComponentModel.Component
    {
        private bool _enable;
        private bool _mouseDown;
        private readonly object _startLock = new object();

        private int _startX;
        private int _startY;

        #region 对外属性

        /// <summary>
        /// 是否打开拖拽功能
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("打开拖拽功能"), System.ComponentModel.Category("设置")]
        public bool Enable
        {
            get { return _enable; }
            set
            {
                if (value != _enable)
                {
                    _enable = value;

                    new Thread(() =>
                    {
                        Thread.Sleep(100);
                        // _enable is read after the delay, so several quick toggles all apply the
                        // latest value.
                        Start(_enable);
                    }).Start();
                }
            }
        }

        /// <summary>
        /// 移动的目标
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("拖拽移动目标"), System.ComponentModel.Category("设置")]
        public Control TargetControl { get; set; }

        /// <summary>
        /// 发起拖拽事件的控件
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("拖拽事件源"), System.ComponentModel.Category("设置")]
        public Control SourceControl { get; set; }

        #endregion

        #region 功能实现

        /// <summary>
        /// 开始
        /// </summary>
        public void Start(bool enable = true)
        {
            // The lock serialises the Start calls from overlapping Enable threads; nothing happens
            // while either control is null.
            lock (_startLock)
            if (SourceControl != null && TargetControl != null)
            {
                if (enable)
                {
                    // Removing before adding keeps one subscription for each handler even if Start
                    // runs twice with true.
                    SourceControl.MouseDown -= SourceControlOnMouseDown;
                    SourceControl.MouseMove -= SourceControlOnMouseMove;
                    SourceControl.MouseUp -= SourceControlOnMouseUp;
                    SourceControl.MouseDown += SourceControlOnMouseDown;
                    SourceControl.MouseMove += SourceControlOnMouseMove;
                    SourceControl.MouseUp += SourceControlOnMouseUp;
                }
                else
                {
                    SourceControl.MouseDown -= SourceControlOnMouseDown;
                    SourceControl.MouseMove -= SourceControlOnMouseMove;
                    SourceControl.MouseUp -= SourceControlOnMouseUp;
                }
            }
        }

        private void SourceControlOnMouseUp(object sender, MouseEventArgs e)
        {
            _mouseDown = false;
        }

        private void SourceControlOnMouseMove(object sender, MouseEventArgs e)
        {
            if (_mouseDown & _enable)
            {
                // e.X and e.Y are relative to SourceControl; for example, a grip at (10,5) and a
                // pointer at (14,8) move the target 4 right and 3 down.
                TargetControl.Left += e.X - _startX;
                TargetControl.Top += e.Y - _startY;
            }
        }

        private void SourceControlOnMouseDown(object sender, MouseEventArgs e)
        {
            // The grip point is taken only at the start of a drag and stays fixed until MouseUp
            // clears _mouseDown.
            if (!_mouseDown)
            {
                _mouseDown = true;

                _startX = e.X;
                _startY = e.Y;
            }
        }

        #endregion
    }
}
