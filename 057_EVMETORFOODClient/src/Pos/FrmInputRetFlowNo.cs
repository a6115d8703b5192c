/*
 * A dialog that reads an original sale slip number from a text box fed by an on-screen number pad
 * and checks it against sales records. Pressing Enter runs CheckFlowNo. On success, the form
 * stores the sheet number and redemption number, then calls the inherited btnOK_Click; on failure,
 * it reselects the input so it can be retyped. Escape calls btnEsc_Click. Callers read RetFlowNo,
 * RdmNo and Flag. The flag passed to the constructor changes only how an already-returned sale is
 * handled.
 */
using System;
using NumKeyBoard = EVMETOR.Win.Controls.NumKeyBoard;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Client.Pos
{
    public class FrmInputRetFlowNo : FrmChild
    {
        private System.ComponentModel.IContainer components;
        private NumKeyBoard NKey;
        private TextBoxEx txtInput;

        /// <summary>
        /// These stay empty until an Enter check succeeds; a failed check leaves values from an
        /// earlier success in place.
        /// </summary>
        private string _retFlowNo = string.Empty;
        private string _flag = string.Empty;
        private string _rdmNo = string.Empty;

        public string RetFlowNo
        {
            get
            {
                return _retFlowNo;
            }
        }

        public string Flag
        {
            get
            {
                return _flag;
            }
        }

        public string RdmNo
        {
            get
            {
                return _rdmNo;
            }
        }

        private RetBll _retBll = new RetBll();
        private SaleBillBll _billBll = new SaleBillBll();

        public FrmInputRetFlowNo()
        {
            InitializeComponent();
            NKey.ControlFocus = txtInput;
            txtInput.Focus();
        }

        public FrmInputRetFlowNo(string flag)
        {
            InitializeComponent();
            NKey.ControlFocus = txtInput;
            txtInput.Focus();
            // CheckFlowNo reads the flag only in its already-returned branch.
            _flag = flag;
        }

        private void FrmInputRetFlowNo_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    string inputSheetNo = string.Empty;
                    string rdmNo = string.Empty;
                    // The local strings receive CheckFlowNo's ref outputs, so the fields change
                    // only when the check returns true.
                    if (CheckFlowNo(ref inputSheetNo, ref rdmNo))
                    {
                        _retFlowNo = inputSheetNo;
                        _rdmNo = rdmNo;
                        btnOK_Click(null, null);
                    }
                    else
                    {
                        txtInput.Focus();
                        txtInput.SelectAll();
                    }
                    break;
                case Keys.Escape:
                    btnEsc_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// 检查单号
        /// </summary>
        public bool CheckFlowNo(ref string sheetNo, ref string rdmNo)
        {
            //检查单号
            bool isrdm = false;
            string cFlowNo = txtInput.Text.Trim();
            if (cFlowNo == string.Empty)
            {
                MsgBox.Show("单号输入不能为空,请重新输入！");
                return false;
            }

            // The outputs are reset only after the empty-input check, so blank input returns false
            // and leaves the caller's ref arguments untouched.
            sheetNo = string.Empty;
            rdmNo = string.Empty;
            // Input longer than 11 characters with R or r as its 11th character (index 10) is
            // treated as a redemption number and mapped to a sale sheet through GetRetFlowNo;
            // shorter input is used as the sheet number directly.
            if (cFlowNo.Length > 11 && cFlowNo.Substring(10, 1).ToUpper().Equals("R"))
            {
                isrdm = true;
                sheetNo = _billBll.GetRetFlowNo(cFlowNo, true);
            }
            else
            {
                sheetNo = cFlowNo;
            }

            // A leading T is dropped before lookup, e.g. T123 becomes 123.
            if (sheetNo.Substring(0, 1).Equals("T"))
            {
                sheetNo = sheetNo.Substring(1, sheetNo.Length - 1);
            }

            // The sale must exist for GSale.StoreNo. With WCF enabled, a local-only match is
            // reported as not yet uploaded instead of not found.
            if (!_retBll.CheckSaleBill(GSale.StoreNo, sheetNo))
            {
                if (AppInfo.EnableWCF)
                {
                    if (_retBll.CheckSaleOrderByLocal(sheetNo))
                    {
                        MsgBox.Show("当前数据未上传，请点击数据传输上传数据！");
                        return false;
                    }
                    else
                    {
                        MsgBox.Show("销售单不存在或非本分店的销售单,请重新输入！");
                        return false;
                    }
                }
                else
                {
                    MsgBox.Show("销售单不存在或非本分店的销售单,请重新输入！");
                    return false;
                }
            }

            if (!GParam.IsReturnMore && _retBll.CheckSaleBillHadRet(sheetNo))
            {
                // Returning here skips the rdmNo assignment below, so flag "H" sets rdmNo itself.
                if (Flag == "H") { if (isrdm) { rdmNo = cFlowNo; } return true; }
                MsgBox.Show("销售单[" + sheetNo + "]已有过退货,不允许再次退货！");
                return false;
            }

            // rdmNo gets the raw trimmed input, not the mapped sheet number.
            if (isrdm)
            {
                rdmNo = cFlowNo;
            }

            return true;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInputRetFlowNo));
            this.NKey = new NumKeyBoard();
            this.txtInput = new TextBoxEx(this.components);
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new Size(335, 35);
            this.lbTitle.Text = "原单号输入";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.NKey);
            this.plMain.Controls.Add(this.txtInput);
            this.plMain.Size = new Size(335, 247);
            // 
            // plBottom
            // 
            this.plBottom.Location = new Point(0, 282);
            this.plBottom.Size = new Size(335, 0);
            // 
            // NKey
            // 
            this.NKey.BackColor = Color.Transparent;
            this.NKey.BackgroundImage = ((Image)(resources.GetObject("NKey.BackgroundImage")));
            this.NKey.Location = new Point(15, 63);
            this.NKey.Name = "NKey";
            this.NKey.Size = new Size(305, 164);
            this.NKey.TabIndex = 5;
            // 
            // txtInput
            // 
            this.txtInput.Font = new Font("宋体", 16F);
            this.txtInput.ImeMode = ImeMode.NoControl;
            this.txtInput.Location = new Point(15, 20);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new Size(305, 32);
            this.txtInput.TabIndex = 1;
            // 
            // FrmInputRetFlowNo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(335, 282);
            this.Name = "FrmInputRetFlowNo";
            this.Text = "FrmInputRetFlowNo";
            this.KeyDown += new KeyEventHandler(this.FrmInputRetFlowNo_KeyDown);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.plBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
