/*
 * A base dialog for editing parameters, with a title panel, a main panel that derived forms fill
 * with their own controls, and a footer holding Default, Save and Close buttons. InitData loads
 * the parameter table for the current stock and this machine's POS id into _sysData. Derived forms
 * override InitControl to fill their controls through the GetParmValue methods, and override
 * SaveParm to append rows through the SaveValueFor methods. Saving clears _sysData, lets SaveParm
 * refill it and sends it to the business layer. Machine-local values go to an ini file in the
 * startup folder instead.
 */
using System;
using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;

using System.Runtime.InteropServices;
using EVMETOR.Renbenor.Util;
using System.Data;
using System.Drawing;

namespace EVMETOR.FOOD.Client.FormBase
{
    public class FrmSetting : FrmBase
    {
        private System.ComponentModel.IContainer components = null;
        protected PanelEx pnlMain;
        protected ButtonEx btnClose;
        protected PanelEx pnlTitle;
        protected ButtonEx btnSave;
        protected ButtonEx btnDefault;
        protected LabelEx lblNote;
        protected LabelEx lblTitle;
        protected Label label8;
        public PanelEx pnlFooter;
        /// <summary>
        /// Holds the loaded parameter rows, and during a save only the rows appended by SaveParm.
        /// It stays null until InitData runs with _isConnServer true.
        /// </summary>
        protected DataTable _sysData;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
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
            this.btnSave.Location = new Point(409, 14);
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
            this.btnDefault.Location = new Point(327, 14);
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
            this.btnClose.Location = new Point(491, 14);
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

        protected string _strInitFile = string.Empty;
        /// <summary>
        /// When false, InitData loads nothing and the GetParmValue and GetPosParamValue methods
        /// return their defaults without touching _sysData.
        /// </summary>
        protected bool _isConnServer = true;
        protected string _strValue = string.Empty;
        protected string _defaultBranch = "000001"; //默认仓库编码

        /// <summary>
        /// Stays empty until InitData runs; while it is empty, SaveValueForPos refuses to add rows.
        /// </summary>
        protected string _pos_id = string.Empty;

        public FrmSetting()
        {
            InitializeComponent();
            // Path of the ini file that GetLocalSysParam and SetLocalSysParam read and write.
            _strInitFile = Application.StartupPath + "\\zmbal3.ini";
        }

        /// <summary>
        /// Must run before any Get method while _isConnServer is true, since they call Select on
        /// _sysData. The POS id is looked up by computer name first because GetSystemData needs it.
        /// </summary>
        protected virtual void InitData()
        {
            if (_isConnServer)
            {
                SYSSystemBll sysBll = new SYSSystemBll();
                _pos_id = sysBll.GetMachinePosId(EVMETOR.FOOD.Common.SysEnvironment.ComputerName);

                _sysData = sysBll.GetSystemData(GVar.StockNo, _pos_id);
            }
        }

        protected virtual void InitControl()
        {

        }

        /// <summary>
        /// The base version saves nothing and reports success, so Save without an override sends an
        /// empty table.
        /// </summary>
        protected virtual bool SaveParm()
        {

            return true;
        }

        protected virtual bool SaveValueForBranch(object objVarId, object objValue)
        {
            return SaveValueForBranch(string.Empty, objVarId, objValue);
        }

        /// <summary>
        /// Appends one row keyed by the current stock number and returns false if the table is null
        /// or the id is blank. A non-empty dic is joined with an underscore, so dic "POS" and id
        /// "Print" give "POS_Print". Nothing is sent until btnSave_Click.
        /// </summary>
        protected virtual bool SaveValueForBranch(string dic, object objVarId, object objValue)
        {
            if (_sysData == null)
                return false;

            string sysVarId = SIString.TryStr(objVarId).Trim();
            string sysVarValue = SIString.TryStr(objValue).Trim();

            if (SIString.TryStr(sysVarId).Trim() == string.Empty)
                return false;

            DataRow dr = _sysData.NewRow();
            dr.BeginEdit();

            if (dic == string.Empty)
            {
                dr["sys_var_id"] = sysVarId;
            }
            else
            {
                dr["sys_var_id"] = dic + "_" + sysVarId;
            }

            dr["sys_var_value"] = sysVarValue;
            dr["branch_no"] = GVar.StockNo;
            dr["oper_id"] = GOper.OperId;
            dr.EndEdit();

            _sysData.Rows.Add(dr);

            return true;
        }

        protected virtual bool SaveValueForPos(object objVarId, object objValue)
        {
            return SaveValueForPos(string.Empty, objVarId, objValue);
        }

        /// <summary>
        /// Same as SaveValueForBranch, except that branch_no holds the POS id, so per-machine rows
        /// sit in the same table and differ only by branch_no.
        /// </summary>
        protected virtual bool SaveValueForPos(string dic, object objVarId, object objValue)
        {
            if (_pos_id == string.Empty)
                return false;

            if (_sysData == null)
                return false;

            string varId = SIString.TryStr(objVarId).Trim();
            string varValue = SIString.TryStr(objValue).Trim();

            if (SIString.TryStr(varId).Trim() == string.Empty)
                return false;

            DataRow row = _sysData.NewRow();
            row.BeginEdit();

            row["sys_var_id"] = (dic == string.Empty) ? varId : dic + "_" + varId;
            row["sys_var_value"] = varValue;
            row["branch_no"] = _pos_id;
            row["oper_id"] = GOper.OperId;
            row.EndEdit();

            _sysData.Rows.Add(row);

            return true;
        }

        /// <summary>
        /// Filters on sys_var_id alone and returns the first match, whatever its branch_no. A stock
        /// row and a POS row with the same id can therefore shadow each other.
        /// </summary>
        protected virtual string GetParmValue(object objVarId, string defalutVal)
        {
            string sysVarId = SIString.TryStr(objVarId).Trim();

            if (SIString.TryStr(sysVarId).Trim() == string.Empty)
                return defalutVal;

            if (_isConnServer)
            {
                DataRow[] drV = _sysData.Select(" sys_var_id = '" + SIString.TryStr(sysVarId) + "'");

                if (drV.Length > 0)
                {
                    return SIString.TryStr(drV[0]["sys_var_value"]).Trim();
                }
            }

            return defalutVal;
        }

        /// <summary>
        /// Unlike GetParmValue, this also matches branch_no against the POS id, and it uses the
        /// name as given, with no trimming and no dic prefix.
        /// </summary>
        protected virtual string GetPosParamValue(string sys_param_name, string defalutVal)
        {
            if (_isConnServer)
            {
                DataRow[] rows = _sysData.Select(string.Format(" sys_var_id = '{0}' and branch_no='{1}' ", sys_param_name, _pos_id));

                if (rows != null && rows.Length > 0)
                    return SIString.TryStr(rows[0]["sys_var_value"]).Trim();

            }

            return defalutVal;
        }

        /// <summary>
        /// Applies the same underscore prefix as the save overloads, so reading with dic "POS"
        /// finds a row saved with dic "POS".
        /// </summary>
        protected virtual string GetParmValue(string dic, object objVarId, string defalutVal)
        {
            string sysVarId = SIString.TryStr(objVarId).Trim();

            if (SIString.TryStr(sysVarId).Trim() == string.Empty)
                return defalutVal;

            if (dic != string.Empty)
                sysVarId = dic + "_" + sysVarId;

            if (_isConnServer)
            {

                DataRow[] drV = _sysData.Select(" sys_var_id = '" + SIString.TryStr(sysVarId) + "'");

                if (drV.Length > 0)
                {
                    return SIString.TryStr(drV[0]["sys_var_value"]).Trim();
                }
            }

            return defalutVal;
        }

        protected virtual string GetLocalSysParam(string dic, string objVarId, string defalutVal)
        {
            return SIIniFile.GetLocalSysParam(dic, objVarId, defalutVal, _strInitFile);
        }

        protected virtual void SetLocalSysParam(string dic, string objVarId, string objValue)
        {
            SIIniFile.SetLocalSysParam(dic, objVarId, objValue, _strInitFile);
        }

        /// <summary>
        /// Runs only if the current stock has default data. It then reloads _sysData for the branch
        /// the user picks and refreshes the controls. Nothing is stored until Save, and an empty
        /// selection leaves the data untouched.
        /// </summary>
        protected virtual void btnDefault_Click(object sender, EventArgs e)
        {
            SYSSystemBll sysBll = new SYSSystemBll();

            DataTable dt = sysBll.GetDefaultBranch(GVar.StockNo);
            if (dt.Rows.Count <= 0)
            {
                MsgBox.Show("当前暂无默认信息！");
                return;
            }

            FrmSearchCode frm = new FrmSearchCode(SearchCodeFlag.SelectBranch, "仓库编码:");
            frm.ShowDialog();

            if (frm.Value != "")
            {
                _sysData = sysBll.GetSystemData(frm.Value, _pos_id);

                InitControl();
                MsgBox.Show("获取默认信息成功！");
            }

            frm.Dispose();
        }

        /// <summary>
        /// A null table means InitData never loaded anything, so there is no schema to build rows
        /// on.
        /// </summary>
        protected virtual void btnSave_Click(object sender, EventArgs e)
        {
            if (_sysData == null)
            {
                MsgBox.Show("保存失败!");
                return;
            }

            // The loaded rows are removed so that only values appended by SaveParm are sent. A
            // failed or cancelled save leaves the table empty until it is reloaded.
            _sysData.Rows.Clear();

            try
            {
                if (!SaveParm())
                {
                    MsgBox.Show("保存失败!");
                    return;
                }

                SYSSystemBll sysBll = new SYSSystemBll();
                sysBll.SaveSystemData(_sysData);

                MsgBox.Show("保存成功!");
            }
            catch (Exception eMsgBox)
            {
                MsgBox.Show("保存失败,详细信息如下: \r\n" + eMsgBox.Message);
            }
        }

        protected virtual void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// KeyPreview is true, so these shortcuts fire even while a child control has focus. Escape
        /// closes the form even though the Close button is hidden.
        /// </summary>
        protected virtual void FrmSetting_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                this.btnClose_Click(null, null);
            }
            else if (e.KeyData == Keys.F1)
            {
                //默认设置
                this.btnDefault_Click(sender, e);
            }
            else if (e.KeyData == Keys.F2)
            {
                //保存
                this.btnSave_Click(null, null);
            }
        }


    }
}
