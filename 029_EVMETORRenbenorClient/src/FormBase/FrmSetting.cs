/*
 * Base form for parameter-setting screens that keep server-side system parameters as rows in one
 * DataTable. InitData looks up this machine's POS number and loads the branch's parameter rows
 * into _sysData. Subclasses fill their controls from it with GetParmValue or GetPosParamValue in
 * InitControl. On save, the table is emptied and SaveParm re-adds one row per parameter through
 * SaveValueForBranch or SaveValueForPos, and the whole table is then sent to SaveSystemData.
 * Machine-local settings bypass the table and go to an ini file. F1, F2 and Esc route to the
 * default, save and close handlers.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using ButtonEx = EVMETOR.Renbenor.ExControls.ButtonEx;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.FormBase
{
    /// <summary>
    /// POS参数设置界面基类
    /// </summary>
    public class FrmSetting : FrmBase
    {
        /// <summary>
        /// Parameter rows as used here carry sys_var_id, sys_var_value, branch_no and oper_id;
        /// saving clears the table and rebuilds it from the controls.
        /// </summary>
        protected DataTable _sysData;                       //系统参数

        protected string _strInitFile = string.Empty;       //配置文件
        /// <summary>
        /// When false, InitData skips the server and both server getters return their default.
        /// </summary>
        protected bool _isConnServer = true;                //是否可以连接服务器

        protected string _strValue = string.Empty;          //参数值
        protected string _defaultBranch = "000";            //默认获取总店数据

        /// <summary>
        /// POS number found by computer name; while empty, SaveValueForPos adds nothing and returns
        /// false.
        /// </summary>
        protected string _pos_id = string.Empty;            //计算机POS号
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmSetting()
        {
            InitializeComponent();

            // Local settings go to renbenor9.ini next to the executable, read and written through
            // SIIniFile.
            _strInitFile = Application.StartupPath + "\\renbenor9.ini";
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        protected virtual void InitData()
        {
            if (_isConnServer)
            {
                SYSSystemBll sysBll = new SYSSystemBll();

                // The POS id is fetched first because GetSystemData needs it together with the
                // branch number.
                _pos_id = sysBll.GetMachinePosId(SysEnvironment.ComputerName);

                //获取系统参数设置
                this._sysData = sysBll.GetSystemData(Global.GVar.BranchNo, _pos_id);
            }
        }

        #region 控件初始值设置

        /// <summary>
        /// 控件初始值设置
        /// </summary>
        protected virtual void InitControl()
        {
        }
        #endregion 控件初始值设置

        /// <summary>
        /// 保存自动生成语句
        /// </summary>
        protected virtual bool SaveParm()
        {
            return true;
        }

        /// <summary>
        /// 门店参数值
        /// </summary>
        protected virtual bool SaveValueForBranch(object objVarId, object objValue)
        {
            // An empty prefix stores the id unchanged.
            return SaveValueForBranch(string.Empty, objVarId, objValue);
        }

        /// <summary>
        /// 门店参数值
        /// </summary>
        protected virtual bool SaveValueForBranch(string dic, object objVarId, object objValue)
        {
            // No row is added when the table was never loaded or the id is blank; a blank value is
            // still stored.
            if (_sysData == null)
            {
                return false;
            }

            string strVarId = SIString.TryStr(objVarId).Trim();
            string strValue = SIString.TryStr(objValue).Trim();

            if (SIString.TryStr(strVarId).Trim() == string.Empty)
            {
                return false;
            }

            DataRow dr = this._sysData.NewRow();
            dr.BeginEdit();

            // With a prefix, dic "print" and id "width" give sys_var_id "print_width";
            // GetParmValue(dic, ...) builds the same key to read it back.
            if (dic == string.Empty)
            {
                dr["sys_var_id"] = strVarId;
            }
            else
            {
                dr["sys_var_id"] = dic + "_" + strVarId;
            }
            dr["sys_var_value"] = strValue;

            // Branch-level rows carry the current branch number in branch_no.
            dr["branch_no"] = Global.GVar.BranchNo;

            dr["oper_id"] = Global.GOper.OperId;

            dr.EndEdit();
            this._sysData.Rows.Add(dr);

            return true;
        }

        /// <summary>
        /// POS参数值
        /// </summary>
        protected virtual bool SaveValueForPos(object objVarId, object objValue)
        {
            return SaveValueForPos(string.Empty, objVarId, objValue);
        }

        /// <summary>
        /// POS参数值
        /// </summary>
        protected virtual bool SaveValueForPos(string dic, object objVarId, object objValue)
        {
            if (_pos_id == string.Empty)
            {
                return false;
            }

            if (_sysData == null)
            {
                return false;
            }

            string strVarId = SIString.TryStr(objVarId).Trim();
            string strValue = SIString.TryStr(objValue).Trim();

            if (SIString.TryStr(strVarId).Trim() == string.Empty)
            {
                return false;
            }

            DataRow dr = this._sysData.NewRow();
            dr.BeginEdit();

            if (dic == string.Empty)
            {
                dr["sys_var_id"] = strVarId;
            }
            else
            {
                dr["sys_var_id"] = dic + "_" + strVarId;
            }
            dr["sys_var_value"] = strValue;
            // POS-level rows put the POS id in the branch_no column, which is what
            // GetPosParamValue filters on.
            dr["branch_no"] = this._pos_id;
            dr["oper_id"] = Global.GOper.OperId;
            dr.EndEdit();

            this._sysData.Rows.Add(dr);

            return true;
        }

        /// <summary>
        /// 取参数值
        /// </summary>
        protected virtual string GetParmValue(object objVarId, string defalutVal)
        {
            string strVarId = SIString.TryStr(objVarId).Trim();

            if (SIString.TryStr(strVarId).Trim() == string.Empty)
            {
                return defalutVal;
            }

            if (_isConnServer)
            {
                // The filter matches on sys_var_id only, so a branch row and a POS row with the
                // same id both match and drs[0] is whichever comes first in the table; _sysData
                // must already be loaded when connected.
                DataRow[] drs = _sysData.Select(" sys_var_id = '" + SIString.TryStr(strVarId) + "'");
                if (drs.Length > 0)
                {
                    return SIString.TryStr(drs[0]["sys_var_value"]).Trim();
                }
            }

            return defalutVal;
        }

        /// <summary>
        /// 取参数值(POS)
        /// </summary>
        /// <param name="sys_param_name"></param>
        /// <param name="defalutVal"></param>
        /// <returns></returns>
        protected virtual string GetPosParamValue(string sys_param_name, string defalutVal)
        {
            if (_isConnServer)
            {
                // Adding branch_no = _pos_id restricts the match to rows written by
                // SaveValueForPos.
                DataRow[] drs = _sysData.Select(string.Format(" sys_var_id = '{0}' and branch_no='{1}' ",
                            sys_param_name, this._pos_id));
                if (drs != null && drs.Length > 0)
                {
                    return SIString.TryStr(drs[0]["sys_var_value"]).Trim();
                }
            }

            return defalutVal;
        }

        /// <summary>
        /// 取参数值
        /// </summary>
        protected virtual string GetParmValue(string dic, object objVarId, string defalutVal)
        {
            string strVarId = SIString.TryStr(objVarId).Trim();

            if (SIString.TryStr(strVarId).Trim() == string.Empty)
            {
                return defalutVal;
            }

            if (dic != string.Empty)
            {
                // The prefix is joined exactly as in the save methods so a saved key is found
                // again.
                strVarId = dic + "_" + strVarId;
            }

            if (_isConnServer)
            {
                DataRow[] drs = _sysData.Select(" sys_var_id = '" + SIString.TryStr(strVarId) + "'");
                if (drs.Length > 0)
                {
                    return SIString.TryStr(drs[0]["sys_var_value"]).Trim();
                }
            }
            
            return defalutVal;
        }

        /// <summary>
        /// 取参数值
        /// </summary>
        protected virtual string GetLocalSysParam(string dic, string objVarId, string defalutVal)
        {
            // Reads from the ini file set in the constructor, returning defalutVal as SIIniFile
            // decides; the server table is not involved.
            return SIIniFile.GetLocalSysParam(dic, objVarId, defalutVal, this._strInitFile);
        }

        /// <summary>
        /// 设置参数值
        /// </summary>
        protected virtual void SetLocalSysParam(string dic, string objVarId, string objValue)
        {
            SIIniFile.SetLocalSysParam(dic, objVarId, objValue, this._strInitFile);
        }

        #region 按钮事件

        /// <summary>
        /// 默认按钮
        /// </summary>
        protected virtual void btnDefault_Click(object sender, EventArgs e)
        {
            SYSSystemBll systemBll = new SYSSystemBll();
            DataTable dtBranch = systemBll.GetDefaultBranch(Global.GVar.BranchNo);//默认获取总店数据

            // Without default data from the head branch the picker is not shown at all.
            if (dtBranch.Rows.Count <= 0)
            {
                MsgBox.Show("当前暂无默认信息！");
                return;
            }

            FormCommon.FrmSearchCode frmShopDefaultItem = new FormCommon.FrmSearchCode(SearchCodeFlag.SF_SYS_DEFAULT_NO, "分店编码:");
            frmShopDefaultItem.ShowDialog();

            // An empty Value means nothing was chosen. Otherwise the chosen branch's parameters
            // replace _sysData, still paired with this machine's POS id, and InitControl refreshes
            // the controls; nothing is written until Save.
            if (frmShopDefaultItem.Value != "")
            {
                this._sysData = systemBll.GetSystemData(frmShopDefaultItem.Value, _pos_id);
                InitControl();

            
                MsgBox.Show("获取默认信息成功！");
            }

            // A form shown with ShowDialog is not disposed on close, so it is disposed here.
            frmShopDefaultItem.Dispose();
        }

        /// <summary>
        /// 保存按钮
        /// </summary>
        protected virtual void btnSave_Click(object sender, EventArgs e)
        {
            if (_sysData == null)
            {
                MsgBox.Show("保存失败!");
                return;
            }

            // Subclasses get a last look at the loaded rows before they are removed. After Clear,
            // SaveParm must re-add every parameter, because only the rows present are passed to
            // SaveSystemData.
            this.BeforeSysDataClear();
            _sysData.Rows.Clear();

            try
            {
                // On this path _sysData keeps only the rows SaveParm added before failing.
                if (!SaveParm())
                {
                    MsgBox.Show("保存失败!");
                    return;
                }

                SYSSystemBll sysBll = new SYSSystemBll();
                sysBll.SaveSystemData(this._sysData);

                MsgBox.Show("保存成功!");
            }
            catch (Exception ex)
            {
                // Errors thrown by SaveParm or by the BLL save end up here and are shown with
                // their message.
                MsgBox.Show("保存失败,详细信息如下: \r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Hook called just before the parameter table is cleared on save; empty by default.
        /// </summary>
        protected virtual void BeforeSysDataClear()
        {
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        protected virtual void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion 按钮事件

        #region Private Key

        /// <summary>
        /// KeyDown
        /// </summary>
        protected virtual void FrmSetting_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so these keys reach the form even while an input control has
            // focus; Esc still closes although btnClose is hidden.
            if (e.KeyData == Keys.Escape)
            {
                btnClose_Click(null, null);
            }
            else if (e.KeyData == Keys.F1)
            {
                btnDefault_Click(sender, e);
            }
            else if (e.KeyData == Keys.F2)
            {
                btnSave_Click(null, null);
            }
        }
        #endregion Private Key

        #region 窗体设计器生成的代码

        /// <summary>
        /// Owns the designer-created panels, buttons and labels and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        protected PanelEx pnlMain;
        protected PanelEx pnlFooter;
        protected ButtonEx btnClose;
        protected PanelEx pnlTitle;
        protected ButtonEx btnSave;
        protected ButtonEx btnDefault;
        protected LabelEx lblNote;
        protected LabelEx lblTitle;
        private Label label8;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout of title bar, content panel and footer. The close button is hidden but still
        /// serves as CancelButton, and the note label starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlMain = new PanelEx(this.components);
            this.pnlFooter = new PanelEx(this.components);
            this.label8 = new Label();
            this.btnSave = new ButtonEx(this.components);
            this.btnDefault = new ButtonEx(this.components);
            this.btnClose = new ButtonEx(this.components);
            this.pnlTitle = new PanelEx(this.components);
            this.lblTitle = new LabelEx(this.components);
            this.lblNote = new LabelEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = Color.White;
            this.pnlMain.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlMain.BorderColor = Color.FromArgb(165, 172, 181);
            this.pnlMain.BorderType = DockStyle.None;
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 49);
            this.pnlMain.Margin = new Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(578, 168);
            this.pnlMain.TabIndex = 5;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = Color.FromArgb(233, 237, 241);
            this.pnlFooter.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlFooter.BorderColor = Color.FromArgb(165, 172, 181);
            this.pnlFooter.BorderType = DockStyle.Top;
            this.pnlFooter.Controls.Add(this.label8);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Controls.Add(this.btnDefault);
            this.pnlFooter.Controls.Add(this.btnClose);
            this.pnlFooter.Dock = DockStyle.Bottom;
            this.pnlFooter.Location = new Point(0, 217);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new Size(578, 49);
            this.pnlFooter.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(12, 19);
            this.label8.Name = "label8";
            this.label8.Size = new Size(227, 12);
            this.label8.TabIndex = 5;
            this.label8.Text = "注：默认参数取的是总部设置的默认信息!";
            this.label8.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.ForeColor = Color.Transparent;
            this.btnSave.Location = new Point(389, 14);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "保存(F2)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnDefault
            // 
            this.btnDefault.ForeColor = Color.Transparent;
            this.btnDefault.Location = new Point(297, 14);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new Size(75, 23);
            this.btnDefault.TabIndex = 1;
            this.btnDefault.Text = "默认(F1)";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new EventHandler(this.btnDefault_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.ForeColor = Color.Transparent;
            this.btnClose.Location = new Point(479, 14);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "退出(Esc)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Visible = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = Color.FromArgb(233, 237, 241);
            this.pnlTitle.BorderColor = Color.FromArgb(165, 172, 181);
            this.pnlTitle.BorderType = DockStyle.Bottom;
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.lblNote);
            this.pnlTitle.Dock = DockStyle.Top;
            this.pnlTitle.Location = new Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new Size(578, 49);
            this.pnlTitle.TabIndex = 4;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(52, 12);
            this.lblTitle.TabIndex = 16;
            this.lblTitle.Text = "POS设置";
            this.lblTitle.UserProperty = "";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = Color.Transparent;
            this.lblNote.Location = new Point(12, 25);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new Size(77, 12);
            this.lblNote.TabIndex = 17;
            this.lblNote.Text = "收银参数设置";
            this.lblNote.UserProperty = "";
            // 
            // FrmSetting
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(578, 266);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.pnlTitle);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSetting";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FrmSet";
            this.KeyDown += new KeyEventHandler(this.FrmSetting_KeyDown);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
