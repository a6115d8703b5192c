/*
 * Shows system notices for the current branch as plain-text lines in a list box. On load, it
 * fetches messages for GSale.BranchNo. Each message with both subject and detail becomes a blank
 * line, a header with the subject and publish date, a dashed rule, the HTML-stripped detail
 * wrapped by AddItem, and another blank line. Once the list is filled, UpdateMailMsgInfo is called
 * for the branch. The OK button closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;

namespace EVMETOR.FOOD.Client.Pos
{
    public class FrmSysMsg : FrmChild
    {
        private System.ComponentModel.IContainer components;
        private ListBox lbxSysMsg;

        private SysMsgBll SysmsgBll = new SysMsgBll();

        public FrmSysMsg()
        {
            InitializeComponent();
        }

        private void FrmSysMsg_Load(object sender, EventArgs e)
        {
            List<t_sys_mailmsg_info> lstMailMsg = SysmsgBll.GetMailMsgInfo(GSale.BranchNo);
            // An empty result skips both the listing and the UpdateMailMsgInfo call.
            if (lstMailMsg.Count > 0)
            {
                // Strips HTML tags and &nbsp; so the detail shows as plain text in the list box.
                System.Text.RegularExpressions.Regex UForder = new System.Text.RegularExpressions.Regex("(<(.)*?>)|(</(.)*?>)|(&nbsp;)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                string strMsgSubject;
                int padLen;
                foreach (t_sys_mailmsg_info model in lstMailMsg)
                {
                    // Messages missing a subject or detail are not shown, but the update call
                    // below still follows for the branch.
                    if (!string.IsNullOrEmpty(model.msg_subject) && !string.IsNullOrEmpty(model.msg_detail))
                    {                        
                        lbxSysMsg.Items.Add("");
                        strMsgSubject = model.msg_subject.Trim();
                        // Subjects over 20 characters are cut to 20 without padding. Shorter ones
                        // get padLen = 40 minus their byte count under Encoding.Default, and
                        // PadRight treats padLen as total length; e.g. ABC gives 37, so 37
                        // characters.
                        if (strMsgSubject.Length > 20)
                        {
                            strMsgSubject = strMsgSubject.Substring(0, 20);
                        }
                        else
                        {
                            padLen = 40 - Encoding.Default.GetByteCount(strMsgSubject);
                            strMsgSubject = strMsgSubject.PadRight(padLen < 0 ? 0 : padLen, ' ');
                        }
                        lbxSysMsg.Items.Add(strMsgSubject + "    发布时间：" + model.oper_date.ToShortDateString());
                        lbxSysMsg.Items.Add("".PadLeft(65, '-'));
                        // The four-space indent counts toward the 35-character first line.
                        AddItem("    " + UForder.Replace(model.msg_detail, ""), true);
                        lbxSysMsg.Items.Add("");
                    }
                }
                UForder = null;
                lstMailMsg = null;
                SysmsgBll.UpdateMailMsgInfo(GSale.BranchNo);
            }
        }

        private void AddItem(string msg, bool isFirstLine)
        {
            // The first chunk takes 35 characters and each later chunk 31, by recursion; e.g. an
            // 80-character string gives lines of 35, 31 and 14.
            if (isFirstLine ? msg.Length > 35 : msg.Length > 31)
            {
                lbxSysMsg.Items.Add(msg.Substring(0, isFirstLine ? 35 : 31));
                AddItem(msg.Substring(isFirstLine ? 35 : 31), false);
            }
            else
            {
                lbxSysMsg.Items.Add(msg);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbxSysMsg = new ListBox();
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new Size(429, 35);
            this.lbTitle.Text = "系统公告";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.lbxSysMsg);
            this.plMain.Size = new Size(429, 236);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new Point(282, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(184, 15);
            // 
            // plBottom
            // 
            this.plBottom.Location = new Point(0, 271);
            this.plBottom.Size = new Size(429, 50);
            // 
            // lbxSysMsg
            // 
            this.lbxSysMsg.FormattingEnabled = true;
            this.lbxSysMsg.ItemHeight = 12;
            this.lbxSysMsg.Location = new Point(3, 3);
            this.lbxSysMsg.Name = "lbxSysMsg";
            this.lbxSysMsg.Size = new Size(423, 232);
            this.lbxSysMsg.TabIndex = 0;
            // 
            // FrmSysMsg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(429, 321);
            this.KeyPreview = true;
            this.Name = "FrmSysMsg";
            this.Text = "系统公告";
            this.Load += new EventHandler(this.FrmSysMsg_Load);
            this.plMain.ResumeLayout(false);
            this.plBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
