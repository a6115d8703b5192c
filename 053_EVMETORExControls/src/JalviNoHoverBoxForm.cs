/*
 * Extends the generic hover form with a cancel button and an operation button that start hidden
 * and appear, with the loading indicator hidden, once the base raises OutOfQueryEvent. Either
 * button sets _canceling and closes the form; if its public handler is set, the handler is queued
 * on FormClosed and run through TaskHelper on a new task, with null sender and arguments. On Load,
 * when only the cancel button is visible, it takes the operation button's location and the form
 * narrows by that button's width.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using MellaFen.Client.Common;

namespace EVMETOR.ExControls
{
    public partial class JalviNoHoverBoxForm<TModel,TResult> : JalviNoHoverForm<TModel,TResult>
    {
        public EventHandler OperationClick;
        public EventHandler CancelClick;

        public bool OperationButtonVisible
        {
            get { return btnOperation.Visible; }
            set { btnOperation.Visible = value; }
        }

        public string OperationName
        {
            get { return btnOperation.Text; }
            set { btnOperation.Text = value; }
        }

        public JalviNoHoverBoxForm()
        {
            InitializeComponent();

            lblMessageTitle.Text = "";
            btnCancel.Visible = false;
            btnOperation.Visible = false;
            // Replaces the confirm callback with one that returns true for any owner and argument.
            base.CallConfirm = (owner, s) => true;
            RetryLimit = 5;
            base.CurrentHoverConfig.Width = 500;
            base.OutOfQueryEvent += (s, e) =>
            {
                loading.Visible = false;
                btnCancel.Visible = true;
                OperationButtonVisible = true;
            };
            btnCancel.Click += BtnCancel_Click;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            _canceling = true;
            if (CancelClick != null)
            {
                // Subscribing to FormClosed instead of invoking here makes the handler run only
                // after Close has finished.
                FormClosed += (ss, ee) =>
                {
                    TaskHelper.StartNewTask(Task.Factory, MethodBase.GetCurrentMethod(), () =>
                    {
                        CancelClick.Invoke(null, null);
                    });
                };
            }
            Close();
        }

        private void BtnOperation_Click(object sender, EventArgs e)
        {
            _canceling = true;
            if (OperationClick != null)
            {
                FormClosed += (ss, ee) =>
                {
                    TaskHelper.StartNewTask(Task.Factory, MethodBase.GetCurrentMethod(), () =>
                    {
                        OperationClick.Invoke(null, null);
                    });
                };
            }
            Close();
        }

        private void JalviNoHoverBoxForm_Load(object sender, EventArgs e)
        {
            // Runs at Load, after callers have set OperationButtonVisible, so it sees their
            // choice.
            if (!OperationButtonVisible && btnCancel.Visible)
            {
                btnCancel.Location = btnOperation.Location;
                this.Width -= btnOperation.Width;
            }
        }
    }
}
