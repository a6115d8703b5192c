/*
 * Shows a borderless, semi-transparent modal overlay with a loading label while a caller-supplied
 * request runs on a background task, then closes itself and reports the outcome through callbacks.
 * RunAsync validates the delegates, hooks Load to start two tasks, and blocks in ShowDialog. One
 * task runs RetryApiCall, and the other animates the label until the first finishes and then
 * raises the success, timeout or failure callback. RetryApiCall commits once and then polls the
 * query delegate while responses fail with the timeout flag set, and GetApiResponse decides
 * success from the returned value. Work that touches the UI from other threads goes through
 * ControlRefreshCallInvoke, and both loops read the _canceling flag to stop early.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using MellaFen.Client.Common;

namespace EVMETOR.ExControls
{
    public partial class JalviNoHoverForm<TModel, TResult> : Form
    {
        /// <summary>
        /// 外层第一个异常处理
        /// </summary>
        public Func<Action, string, bool> ExceptionHandle { get; set; }
        /// <summary>
        /// 所有者信息错误或异常提示
        /// </summary>
        /// <remarks>
        /// 参数：所有者（可为null），提示内容
        /// </remarks>
        public Func<IWin32Window, string, DialogResult> ShowOwnerError { get; set; }
        /// <summary>
        /// 确认框
        /// </summary>
        public Func<IWin32Window, string, bool> CallConfirm { get; set; }
        /// <summary>
        /// 弹窗在调用异步请求时显示
        /// 提交异步请求
        /// </summary>
        /// <remarks>
        /// 参数：TModel，ref bool 是否网络超时类型的异常，TResult
        /// </remarks>
        public OutFunc<TModel, bool, TResult> ApiCommitCall { get; set; }
        /// <summary>
        /// 弹窗在调用异步请求时显示
        /// 查询异步请求
        /// </summary>
        /// <remarks>
        /// 参数：TModel，ref bool 是否网络超时类型的异常，TResult
        /// </remarks>
        public OutFunc<TModel, bool, TResult> ApiQueryCall { get; set; }
        /// <summary>
        /// 弹窗在调用异步请求时显示
        /// 当查询（轮询）达到指定次数并没有结果的时候触发
        /// </summary>
        /// <remarks>
        /// 通常是提醒用户查询（轮询）耗时太长，此处可以改变提示内容
        /// </remarks>
        public EventHandler OutOfQueryEvent { get; set; }
        /// <summary>
        /// 成功回调
        /// </summary>
        /// <remarks>
        /// 参数：TResult
        /// </remarks>
        public Action<TResult> SuccessCallback { get; set; }
        /// <summary>
        /// 失败回调
        /// </summary>
        /// <remarks>
        /// 参数：TResult
        /// </remarks>
        public Action<TResult> FailCallback { get; set; }
        /// <summary>
        /// 当异常是网络超时并无法继续提交更多重试时，回调
        /// </summary>
        /// <remarks>
        /// 参数：TResult
        /// </remarks>
        public Action<TResult> TimeOutCallback { get; set; }
        /// <summary>
        /// 超出查询的次数仍然无返回结果的时候的上限阈值
        /// </summary>
        /// <remarks>
        /// 整型，大于0有效
        /// </remarks>
        public int OutOfQueryLimit { get; set; } = 1;
        /// <summary>
        /// 网络超时时，重试次数阈值
        /// </summary>
        public int RetryLimit { get; set; } = 5;
        /// <summary>
        /// 网络超时时，重试间隔时间，单位：毫秒
        /// </summary>
        public int RetrySpanMillisecond { get; set; } = 15000;
        /// <summary>
        /// 弹窗的标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// When true, the retry loop stops after its current pass and the progress loop breaks
        /// within about 100 ms. No outcome callback is raised, but the overlay is still closed.
        /// </summary>
        protected bool _canceling;

        /// <summary>
        /// Read in the Load handler of RunAsync, so changes must be made before RunAsync is called;
        /// its Opacity replaces the designer value of 0.65.
        /// </summary>
        public HoverConfig CurrentHoverConfig { get; set; } = new HoverConfig();

        /// <summary>
        /// Appearance settings applied when the overlay loads. Width and Height are used only when
        /// FullScreen is false; otherwise the overlay takes the parent form's size and location.
        /// </summary>
        public class HoverConfig
        {
            /// <summary>
            /// 是否充满父窗体
            /// </summary>
            public bool FullScreen { get; set; }
            /// <summary>
            /// 透明度
            /// </summary>
            public double Opacity { get; set; } = 0.6;
            /// <summary>
            /// 背景颜色
            /// </summary>
            public Color BackColor { get; set; } = Color.Black;
            /// <summary>
            /// 前景颜色
            /// </summary>
            public Color ForeColor { get; set; } = Color.White;
            /// <summary>
            /// 窗体高
            /// </summary>
            public int Height { get; set; } = 146;
            /// <summary>
            /// 窗体宽
            /// </summary>
            public int Width { get; set; } = 300;
        }


        public JalviNoHoverForm()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Returns an error message when no commit delegate is set. Otherwise it returns an empty
        /// string after filling two defaults: an exception handler that runs the action, discards
        /// any exception and reports true, and a Yes/No message box as the confirmation prompt.
        /// </summary>
        public string SelfValidate()
        {
            if (ApiCommitCall == null) return "必须传入请求的委托";
            if (ExceptionHandle == null) ExceptionHandle = (a, operName) =>
            {
                try
                {
                    a();
                }
                catch
                {

                }
                return true;
            };
            if (CallConfirm == null)
                CallConfirm = (owner, s) => MessageBox.Show(owner, s, "", MessageBoxButtons.YesNo) == DialogResult.Yes;
            return "";
        }


        /// <summary>
        /// 同步的方式显示弹窗，并异步地发出调用
        /// </summary>
        /// <param name="entity">调用参数</param>
        /// <param name="owner"></param>
        public void RunAsync(IWin32Window owner, TModel entity)
        {
            // If validation fails, the owner error delegate shows the message and the overlay is
            // never shown.
            var validateStr = this.SelfValidate();
            if (validateStr.HasValue())
            {
                this.ShowOwnerError(owner, validateStr);
                return;
            }
            // These locals are captured by the Load handler's lambdas and shared between the
            // worker task, which writes them, and the progress task, which reads them.
            // messageTitle is passed by ref into RetryApiCall so the label shows the current step.
            var messageTitle = "";
            bool success = false;
            var parentForm = owner as Form;
            bool isTimeOut = false;
            // Work starts from Load rather than here, so the tasks begin only once the modal form
            // is being shown. ShowDialog below blocks the caller until the progress task closes
            // the form.
            Load += (s, e) =>
            {
                StartPosition = this.CurrentHoverConfig.FullScreen ? FormStartPosition.Manual : FormStartPosition.CenterParent;
                Opacity = this.CurrentHoverConfig.Opacity;
                BackColor = this.CurrentHoverConfig.BackColor;
                ForeColor = this.CurrentHoverConfig.ForeColor;
                if (CurrentHoverConfig.FullScreen == true)
                {
                    if (parentForm != null)
                    {
                        this.Width = parentForm.Width;
                        this.Height = parentForm.Height;
                        Location = parentForm.Location;
                    }
                }
                else
                {
                    this.Width = this.CurrentHoverConfig.Width;
                    this.Height = this.CurrentHoverConfig.Height;
                    // Centers manually over the parent: a parent at (100, 50) sized 800×600 with a
                    // 300×146 overlay gives X = 100 + 250 = 350 and Y = 50 + 227 = 277.
                    if (parentForm != null)
                        Location = new Point(
                            parentForm.Location.X + (parentForm.Width - Width) / 2,
                            parentForm.Location.Y + (parentForm.Height - Height) / 2);
                }
                //先做异步调用
                var task = Task<TResult>.Factory.StartNew(() =>
                {
                    var result = default(TResult);
                    // Exceptions from the request delegates end up in ExceptionHandle. With the
                    // default handler they are swallowed, the result keeps its default value and
                    // success stays false, so the timeout or failure callback runs instead.
                    ExceptionHandle(() =>
                    {
                        result = this.RetryApiCall(entity, ref messageTitle, out isTimeOut);
                        //判断是否成功
                        var t = GetApiResponse(result);
                        // A call counts as successful only when the result is non-null and also
                        // passes GetApiResponse.
                        success = result != null && t.Item1 == true;
                    }, "弹窗遮罩业务处理#97");
                    return result;
                });
                //管理进度圆环
                Task.Factory.StartNew(() =>
                {
                    ExceptionHandle(() =>
                    {
                        string dot = ".";
                        int callCount = 0;
                        // Polls every 100 ms, and every fifth tick adds a dot. The suffix grows
                        // from one to six dots by the 25th tick (about 2.5 seconds); on the 30th
                        // tick it would reach seven and resets to one.
                        while (!task.IsCompleted)
                        {
                            callCount++;
                            if (callCount % 5 == 0)
                            {
                                dot += ".";
                                if (dot.Length > 6) dot = ".";
                            }
                            this.ControlRefreshCallInvoke(this, () =>
                            {
                                this.lblMessageTitle.Text = messageTitle + dot;
                            }, this);
                            Thread.Sleep(100);
                            //如果被强制取消，终止loading过程
                            if (_canceling) break;
                        }
                        //关闭等待的遮罩窗口
                        this.ControlRefreshCallInvoke(this, () =>
                        {
                            // Closing ends the blocking ShowDialog in RunAsync. The outcome
                            // callbacks below run afterwards, on the parent form's UI thread when
                            // the owner is a Form.
                            this.Close();
                        }, this);
                        //回调
                        if (_canceling == false)
                        {
                            this.ControlRefreshCallInvoke(parentForm ?? this, () =>
                            {
                                // Success takes priority over the timeout flag, and failure is the
                                // fallback. Each callback receives the worker task's result, which
                                // may be the default value.
                                if (success)
                                {
                                    SuccessCallback?.Invoke(task.Result);
                                }
                                else if (isTimeOut == true)
                                {
                                    TimeOutCallback?.Invoke(task.Result);
                                }
                                else
                                {
                                    FailCallback?.Invoke(task.Result);
                                }
                            }, parentForm ?? this);
                        }
                    }, "弹窗遮罩进度信息#97");
                }).ContinueWith(ts =>
                {
                    // Runs after the progress task ends, whichever path it took. It closes the
                    // form if it is not being disposed, then disposes it; any exception here is
                    // discarded.
                    try
                    {
                        this.ControlRefreshCallInvoke(this, () =>
                        {
                            if (this != null && !this.Disposing) this.Close();
                            this?.Dispose(); 
                        }, this);
                    }
                    catch
                    {

                    }
                });
            };
            // With no owner, or an owner that is not a Form, parentForm is null, so FullScreen
            // sizing and manual centering are skipped.
            if (owner == null)
            {
                ShowDialog();
                return;
            }
            ShowDialog(owner);
        }
        /// <summary>
        /// 超时类型的异常会重新调用
        /// 直到不满足循环终止条件，或重试次数超出
        /// </summary>
        public TResult RetryApiCall(TModel entity, ref string messageTitle, out bool isTimeOut)
        {
            // The loop makes one commit call at callcount 0, then query calls at 1 through
            // RetryLimit. With the default RetryLimit of 5 that is one commit and at most five
            // queries, because the finally block raises callcount even when a pass breaks out.
            TResult responseObj = default(TResult);
            var isRetry = true;
            int callcount = 0;
            isTimeOut = false;
            do
            {
                // Reset on each pass so isTimeOut describes only the last call. A pass that stops
                // before calling, such as one with no query delegate, therefore reports an
                // ordinary failure rather than a timeout.
                isTimeOut = false;
                try
                {
                    if (callcount == 0)
                    {
                        messageTitle = "正在提交" + Title;
                        responseObj = this.ApiCommitCall(entity, out isTimeOut);
                        var t = this.GetApiResponse(responseObj);
                        // Only a non-null result that GetApiResponse marks as failed, with the
                        // timeout flag set, moves on to querying. Success, a null result or a
                        // non-timeout failure ends the loop at once. Exceptions from the delegate
                        // are not caught here and reach the caller.
                        if (responseObj != null && t.Item1 == false)
                        {
                            if (isTimeOut == true)
                            {
                                isRetry = true;
                            }
                            else
                            {
                                isRetry = false;
                                break;
                            }
                        }
                        else
                        {
                            isRetry = false;
                            break;
                        }
                    }
                    else
                    {
                        // ApiQueryCall is optional; without it, a timed-out commit is not followed
                        // up.
                        if (ApiQueryCall == null) break;
                        {
                            var msg = "提交" + Title + "超时，是否继续等待返回结果？";
                            bool cancel = false;
                            // The prompt must run on the UI thread, so this background pass blocks
                            // in Invoke until the user answers. Answering No stops retrying and
                            // sets isTimeOut, so TimeOutCallback is the one raised.
                            this.ControlRefreshCallInvoke(this, () =>
                            {
                                if (CallConfirm?.Invoke(this, msg) == false)
                                {
                                    cancel = true;
                                }
                            }, this);
                            if (cancel)
                            {
                                isTimeOut = true;
                                break;
                            }
                        }
                        var timesMsg = callcount > 0 ? $"，查询次数（{callcount}）" : "";
                        messageTitle = "正在" + Title + "中" + timesMsg;
                        // With the default OutOfQueryLimit of 1, the event fires before every
                        // query; with 3, it first fires before the third query (callcount 3). A
                        // limit of 0 or less turns it off.
                        if (OutOfQueryEvent != null && OutOfQueryLimit > 0 && callcount >= OutOfQueryLimit)
                        {
                            this.ControlRefreshCallInvoke(this, () =>
                            {
                                OutOfQueryEvent?.Invoke(null, null);
                            }, this);
                        }
                        responseObj = this.ApiQueryCall(entity, out isTimeOut);
                        var t = this.GetApiResponse(responseObj);
                        if (responseObj != null && t.Item1 == false)
                        {
                            if (isTimeOut == true)
                            {
                                isRetry = true;
                                // The wait happens only between timed-out queries, not after the
                                // commit, so the first query follows the commit immediately.
                                if (RetrySpanMillisecond > 0) Thread.Sleep(this.RetrySpanMillisecond);
                            }
                            else
                            {
                                isRetry = false;
                                break;
                            }
                        }
                        else
                        {
                            isRetry = false;
                            break;
                        }
                    }
                }
                finally
                {
                    callcount++;
                }
            } while (callcount <= RetryLimit && isRetry == true && _canceling == false);
            return responseObj;
        }
        /// <summary>
        /// Decides success from the result's shape. A string result succeeds when HasValue reports
        /// false, and the string itself is the message, with null turned into an empty string. An
        /// object with both Code and Message properties succeeds only when Code equals a boxed
        /// Int32 zero, so a long Code of 0 counts as failure. Any other result is a failure with an
        /// empty message.
        /// </summary>
        private Tuple<bool, string> GetApiResponse(TResult responseObject)
        {
            var success = false;
            var message = "";
            if (responseObject is string)
            {
                var t = responseObject as string;
                success = t.HasValue() == false;
                t = t ?? "";
                message = t;
            }
            else if (responseObject != null && responseObject.GetType().GetProperty("Code") != null)
            {
                var codeProperty = responseObject.GetType().GetProperty("Code");
                var messageProperty = responseObject.GetType().GetProperty("Message");
                if (codeProperty != null && messageProperty != null)
                {
                    success = codeProperty.GetValue(responseObject, null).Equals((Int32)0);
                    if (!success)
                    {
                        message = (messageProperty.GetValue(responseObject, null) ?? "").ToString();
                    }
                }
            }
            return new Tuple<bool, string>(success, message);
        }

        #region 辅助功能
        /// <summary>
        /// 窗体改变圆角
        /// </summary>
        private void HoverForm_Resize(object sender, EventArgs e)
        {
            // The rounded region is applied only in the normal window state; maximized or
            // minimized states clear it so the full rectangle shows.
            if (WindowState == FormWindowState.Normal)
                SetWindowRegion();
            else
                this.Region = null;
        }

        /// <summary>
        /// Rebuilds the clip region from the current size with rounded corners, and disposes the
        /// previous region only after the replacement is assigned.
        /// </summary>
        public void SetWindowRegion()
        {
            GraphicsPath FormPath = new GraphicsPath();
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            FormPath.Dispose();
            FormPath = GetRoundedRectPath(rect, 10);
            Region oldRegion = this.Region;
            this.Region = new Region(FormPath);
            FormPath.Dispose();
            oldRegion?.Dispose();
        }

        /// <summary>
        /// Adds four quarter arcs clockwise from the top-left, each in a square of side radius
        /// placed in a corner, then closes the figure so straight edges join them. With radius 10,
        /// each corner is an arc of radius 5 pixels.
        /// </summary>
        private GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            int diameter = radius;
            Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
            GraphicsPath path = new GraphicsPath();
            path.AddArc(arcRect, 180, 90);
            arcRect.X = rect.Right - diameter;
            path.AddArc(arcRect, 270, 90);
            arcRect.Y = rect.Bottom - diameter;
            path.AddArc(arcRect, 0, 90);
            arcRect.X = rect.Left;
            path.AddArc(arcRect, 90, 90);
            path.CloseFigure();
            return path;
        }
        #endregion
        private delegate void ControlRefreshCall(Control control, Action action, Form owner);
        /// <summary>
        /// On the UI thread the action runs directly. From another thread it spins until the
        /// control has a handle, giving up if the control or owner is disposed or the owner's
        /// DialogResult is set. It then uses Invoke to call itself on the UI thread, where the
        /// direct branch runs the action, and the calling thread waits until that finishes.
        /// </summary>
        private void ControlRefreshCallInvoke(Control control, Action action, Form owner)
        {
            try
            {
                if (control.InvokeRequired == false)
                {
                    action();
                }
                else
                {
                    while (!control.IsHandleCreated)
                    {
                        if (owner.Disposing || owner.IsDisposed || control.Disposing || control.IsDisposed || owner.DialogResult != DialogResult.None)
                        {
                            return;
                        }
                    }

                    var call = new ControlRefreshCall(ControlRefreshCallInvoke);
                    if (control != null && !control.Disposing && !control.IsDisposed)
                    {
                        control.Invoke(call, control, action, owner);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, and the inner exception is preferred
                // when one exists.
                Logger.InfoFormat("ControlRefreshCallInvoke发生异常：{0}", ex.InnerException ?? ex);
            }
        }
    }
}
