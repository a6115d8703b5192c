/*
 * Shows a form for writing a system notice, or for viewing a stored one read-only when a flow id
 * is passed in. The load handler picks the mode from `_flowId`: a new notice is prefilled with the
 * current operator and time, while a stored one is read through `FillData` and its editors are
 * locked. The save handler validates input and inserts a new record. The closing handler asks for
 * confirmation when a new notice still holds unsaved text.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmSysNoticeInput : FrmPopup
    {
        private SYSMailmsgInfoBll _sYSMailmsgInfoBll = new SYSMailmsgInfoBll();
        /// <summary>
        /// Set only by `FillData`, and stays null when the flow id matches no row.
        /// </summary>
        private t_sys_mailmsg_info oldEntity = null;
        /// <summary>
        /// True only in new mode until the user saves. `FormClosing` checks it to decide whether to
        /// warn about unsaved text.
        /// </summary>
        private bool _newflag = false;
        private string _flowId = string.Empty;
        public FrmSysNoticeInput()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Chains to the parameterless constructor so the controls exist before the id is stored.
        /// </summary>
        public FrmSysNoticeInput(string flowId):this()
        {
            this._flowId = flowId;
        }
        private void FrmSysNoticeInput_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(_flowId))
            {
                this._newflag = true;
                this.txtOperId.Value = Global.GOper.OperId;
                this.txtOperDate.Value = DateTime.Now.ToString();
            }
            else
            {
                this.FillData(_flowId);
                // `ReadFlag_Branch` is filled only for notices addressed to "*", so a personal
                // notice never reaches this step. `IndexOf` is a substring match, and the flag is
                // changed only on the in-memory copy.
                if (oldEntity != null && oldEntity.ReadFlag_Branch != null && oldEntity.ReadFlag_Branch.IndexOf(Global.GVar.BranchNo) > -1)
                {
                    oldEntity.com_flag = "1";
                }
                this.btnSave.Enabled = false;
                // Locks every editor inside the main panel, including those nested in the
                // composite controls.
                this.SetControlState(this.pnlMain);
            }
        }
        /// <summary>
        /// Recurses depth-first, so children are handled before the control itself. Text boxes
        /// become read-only and buttons are disabled; other control types are left unchanged.
        /// </summary>
        private void SetControlState(Control pControl)
        {
            if (pControl.Controls.Count > 0)
            {
                foreach (Control c in pControl.Controls)
                {
                    this.SetControlState(c);
                }
            }
            if (pControl is TextBox)
            {
                ((TextBox)pControl).ReadOnly = true;
            }
            else if (pControl is TextBoxEx)
            {
                ((TextBoxEx)pControl).ReadOnly = true;
            }
            else if (pControl is Button)
            {
                ((Button)pControl).Enabled = false;
            }

        }
        /// <summary>
        /// 检查输入项
        /// </summary>
        /// <returns></returns>
        private bool CheckData()
        {
            // Fields are checked in screen order: recipient, subject, then content. Only the first
            // empty one is reported and focused, and text that is only whitespace counts as empty.
            if (this.txtMsgBranch.Value.Trim() == "")
            {
                MsgBox.Show("收件人不能为空，请重新输入！");
                this.txtMsgBranch.Focus();
                return false;
            }

            if (this.txtMsgSubject.Value.Trim() == "")
            {
                MsgBox.Show("公告标题不能为空，请重新输入！");
                this.txtMsgSubject.Focus();
                return false;
            }
            if (this.txtMsgDetail.Text.Trim() == "")
            {
                MsgBox.Show("公告内容不能为空，请重新输入！");
                this.txtMsgDetail.Focus();
                return false;
            }
            return true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!this.CheckData()) return;
            
            // The sender is the current branch number; the recipient, subject and content are
            // stored trimmed.
            t_sys_mailmsg_info entity = new t_sys_mailmsg_info { msg_from = Global.GVar.BranchNo, 
                                                                 msg_branch = this.txtMsgBranch.Value.Trim(),
                                                                 msg_flag = "9",
                                                                 msg_type = "1",
                                                                 msg_subject = this.txtMsgSubject.Value.Trim(), 
                                                                 msg_detail = this.txtMsgDetail.Text.Trim(), 
                                                                 oper_id = Global.GOper.OperId, 
                                                                 oper_date = DateTime.Now,
                                                                 com_flag = "0"
            };
            // Cleared before `Close` so that `FormClosing` skips the unsaved-data prompt.
            this._newflag = false;
            // A record is inserted only in new mode.
            if (string.IsNullOrEmpty(_flowId))
            {
                _sYSMailmsgInfoBll.Insert(entity);
                this.Close();
            }

            MsgBox.Show("保存成功");
            
        }

        private void FillData(string flowId)
        {
            ListParams listPars = new ListParams();
            // Matches the single row whose numeric `flow_id` equals the given id.
            listPars.Add("flow_id", ComparOperators.EqualTo, ParamDataType.Number, flowId);

            DataTable dt = _sYSMailmsgInfoBll.Select(listPars);
            // If no row is found, the controls keep their designer defaults and `oldEntity` stays
            // null.
            if (dt.Rows.Count > 0)
            {
                this.txtOperId.Value = dt.Rows[0]["oper_id"].ToString();
                this.txtOperDate.Value = dt.Rows[0]["oper_date"].ToString();
                this.txtMsgBranch.Value = dt.Rows[0]["msg_branch"].ToString();
                this.txtMsgSubject.Value = dt.Rows[0]["msg_subject"].ToString();
                this.txtMsgDetail.Text = dt.Rows[0]["msg_detail"].ToString();
                // `decimal.Parse` and `DateTime.Parse` throw if the stored values cannot be
                // parsed. The two per-branch flag lists are kept only for broadcast notices;
                // otherwise they are null.
                this.oldEntity = new t_sys_mailmsg_info()
                {
                    flow_id = decimal.Parse(dt.Rows[0]["flow_id"].ToString()),
                    msg_from = dt.Rows[0]["msg_from"].ToString(),
                    msg_branch = dt.Rows[0]["msg_branch"].ToString(),
                    msg_flag = dt.Rows[0]["msg_flag"].ToString(),
                    msg_type = dt.Rows[0]["msg_type"].ToString(),
                    msg_subject = dt.Rows[0]["msg_subject"].ToString(),
                    msg_detail = dt.Rows[0]["msg_detail"].ToString(),
                    oper_id = dt.Rows[0]["oper_id"].ToString(),
                    com_flag = dt.Rows[0]["com_flag"].ToString(),
                    oper_date = DateTime.Parse(dt.Rows[0]["oper_date"].ToString()),
                    DelFlag_Branch = (dt.Rows[0]["msg_branch"].ToString().Trim().Equals("*") ? dt.Rows[0]["delflag_branch"].ToString() : null),//有2种msg_branch的情况,1：* 所有人员，2：接收人编码
                    ReadFlag_Branch = (dt.Rows[0]["msg_branch"].ToString().Trim().Equals("*") ? dt.Rows[0]["readflag_branch"].ToString() : null)
                };
            }
        }

        private void FrmSysNoticeInput_FormClosing(object sender, FormClosingEventArgs e)
        {
            string msgDetail = this.txtMsgDetail.Text.Trim();
            string msgSubject = this.txtMsgSubject.Value.ToString().Trim();
            string msgBranch = this.txtMsgBranch.Value.ToString().Trim();
            // In view mode, or after a save, the form closes without asking.
            if (_newflag)
            {
                // Any one non-empty field is enough to ask. Answering No cancels the close and
                // keeps the form open.
                if (!string.IsNullOrEmpty(msgDetail) || !string.IsNullOrEmpty(msgSubject) || !string.IsNullOrEmpty(msgBranch))
                {
                    if (MsgBox.ShowYesNo("数据未保存，是否退出！") == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

    }
}
