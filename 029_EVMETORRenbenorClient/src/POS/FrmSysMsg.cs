/*
 * When the form loads, it fetches the current branch's system mail messages and fills the list
 * box. Each message becomes a blank line, a fixed-width subject with its date, a dashed rule, the
 * detail with tags stripped and wrapped over several rows, and another blank line. It then passes
 * the branch number to UpdateMailMsgInfo. It calls that method again with the flow ids of messages
 * whose branch is "*".
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.POS.Bll.Base;

namespace EVMETOR.Renbenor.Client.POS
{
  /// <summary>
  /// 系统公告窗体
  /// </summary>
  public class FrmSysMsg : EVMETOR.FOOD.Base.FrmChild
  {
    #region IContainer
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// 清理所有正在使用的资源。
    /// </summary>
    /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion


    #region InitializeComponent
    private ListBox lbxSysMsg;

    /// <summary> 
    /// 设计器支持所需的方法 - 不要
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
      this.lbxSysMsg = new System.Windows.Forms.ListBox();
      this.plMain.SuspendLayout();
      this.plBottom.SuspendLayout();
      this.SuspendLayout();
      // 
      // lbTitle
      // 
      this.lbTitle.Size = new System.Drawing.Size(429, 35);
      this.lbTitle.Text = "系统公告";
      // 
      // plMain
      // 
      this.plMain.Controls.Add(this.lbxSysMsg);
      this.plMain.Size = new System.Drawing.Size(429, 236);
      // 
      // btnEsc
      // 
      this.btnEsc.Location = new System.Drawing.Point(282, 15);
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(184, 15);
      // 
      // plBottom
      // 
      this.plBottom.Location = new System.Drawing.Point(0, 271);
      this.plBottom.Size = new System.Drawing.Size(429, 50);
      // 
      // lbxSysMsg
      // 
      this.lbxSysMsg.FormattingEnabled = true;
      this.lbxSysMsg.ItemHeight = 12;
      this.lbxSysMsg.Location = new System.Drawing.Point(3, 3);
      this.lbxSysMsg.Name = "lbxSysMsg";
      this.lbxSysMsg.Size = new System.Drawing.Size(423, 232);
      this.lbxSysMsg.TabIndex = 0;
      // 
      // FrmSysMsg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(429, 321);
      this.KeyPreview = true;
      this.Name = "FrmSysMsg";
      this.Text = "系统公告";
      this.Load += new System.EventHandler(this.FrmSysMsg_Load);
      this.plMain.ResumeLayout(false);
      this.plBottom.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    private SysMsgBll SysmsgBll = new SysMsgBll();

    public FrmSysMsg()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FrmSysMsg_Load(object sender, System.EventArgs e)
    {
      List<t_sys_mailmsg_info> mailInfo = SysmsgBll.GetMailMsgInfo(Global.GSale.BranchNo);

      if (mailInfo.Count > 0)
      {
        // Strips anything between angle brackets and the &nbsp; entity; other entities stay in the
        // text.
        Regex regex = new Regex("(<(.)*?>)|(</(.)*?>)|(&nbsp;)", RegexOptions.IgnoreCase);
       
          foreach (var item in mailInfo)
          {
            // A message missing either its subject or its detail is left out of the list, but it
            // still counts toward both updates below.
            if (!string.IsNullOrEmpty(item.msg_subject) && !string.IsNullOrEmpty(item.msg_detail))
            {
                this.lbxSysMsg.Items.Add("");

                string subject = item.msg_subject.Trim();

                if (subject.Length > 20)
                {
                  subject = subject.Substring(0, 20);
                }
                else
                {
                  // PadRight takes a total width, so a 5-character subject measuring 10 bytes
                  // gives len 30 and a 30-character result with 25 spaces.
                  int len = 40 - System.Text.Encoding.Default.GetByteCount(subject);
                  subject = subject.PadRight(len < 0 ? 0 : len, ' ');
                }
                this.lbxSysMsg.Items.Add(subject + "    发布时间：" + item.oper_date.ToShortDateString());

                this.lbxSysMsg.Items.Add("".PadLeft(65, '-'));

                // The four leading spaces count toward the 35-character first row.
                AddItem("    " + regex.Replace(item.msg_detail, ""), true);

                this.lbxSysMsg.Items.Add("");
            }
          }
        SysmsgBll.UpdateMailMsgInfo(Global.GSale.BranchNo);

        var sendAllList = from item in mailInfo
                          where item.msg_branch.Equals("*")
                          select item.flow_id.ToString();
        if (sendAllList != null)
        {
          // When no message is addressed to "*", the array is empty and the call still runs.
          var sendAllListArray = sendAllList.ToArray();
          SysmsgBll.UpdateMailMsgInfo(sendAllListArray, Global.GSale.BranchNo);
        }
        regex = null;
        mailInfo = null;
      }
    }

    /// <summary>
    /// Wraps recursively: the first row holds up to 35 characters and each later row 31, so an
    /// 80-character message becomes rows of 35, 31 and 14.
    /// </summary>
    private void AddItem(string msg, bool isFirstLine)
    {
      if (isFirstLine && msg.Length > 35 || !isFirstLine && msg.Length > 31)
      {
        this.lbxSysMsg.Items.Add(msg.Substring(0, isFirstLine ? 35 : 31));

        this.AddItem(msg.Substring(isFirstLine ? 35 : 31), false);
      }
      else
      {
        this.lbxSysMsg.Items.Add(msg);
      }
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
      this.Close();
    }
  }
}
