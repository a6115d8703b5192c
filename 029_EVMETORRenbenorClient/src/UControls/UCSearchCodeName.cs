/*
 * A lookup field made of a caption, a code text box, a "…" button and a read-only name box, which
 * turns a typed or picked code into its code and name pair. A code typed in the code box is
 * resolved by RestData when the user presses Enter or leaves the box, and a code picked from the
 * FrmSearchCode dialog comes in through the button. Both paths fill the two boxes and then raise
 * ButtonClick, whose handlers live in the private delegate ds. SearchFlag must be set before
 * either path runs, because it chooses both the query and the key columns.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.UControls
{
    /// <summary>
    /// 查询控件
    /// </summary>
    public partial class UCSearchCodeName : UserControl
    {
        
        public UCSearchCodeName()
        {
            InitializeComponent();
        }

        #region  属性值
        /// <summary>
        /// 设置文本框对象
        /// </summary>
        [System.ComponentModel.Description("文本框对象")]
        [System.ComponentModel.Category("Contoso")]
        public EVMETOR.Renbenor.ExControls.TextBoxEx TexBoxObj
        {
            // Hands out the designer-created code box so callers can set its properties directly.
            get
            {
                return this.txtValue;
            }
            set
            {
                this.txtValue = value;
            }
        }
        /// <summary>
        /// 设置标题
        /// </summary>
        [System.ComponentModel.Category("Contoso")]
        [System.ComponentModel.Description("文本标题的值")]
        public string Title
        {
            get
            {
                return this.lbText.Text;
            }
            set
            {
                this.lbText.Text = value;
            }
        }

        /// <summary>
        /// 文本框控件的启用禁用
        /// </summary>
        [System.ComponentModel.Category("Contoso")]
        [System.ComponentModel.Description("启用文本框")]
        public bool isEnable
        {
            get
            {
                return this.txtValue.Enabled;
            }
            set
            {
                this.txtValue.Enabled = value;
            }
        }
        /// <summary>
        /// 按钮控件的启用禁用
        /// </summary>
        [System.ComponentModel.Description("启用按钮")]
        [System.ComponentModel.Category("Contoso")]
        public bool isButtonEnable
        {
            get
            {
                return this.btnShow.Enabled;
            }
            set
            {
                btnShow.Enabled = value;
            }
        }
        /// <summary>
        /// 用户自定义文本框１的宽度
        /// </summary>
        [System.ComponentModel.Description("文本控件1宽度")]
        [System.ComponentModel.Category("Contoso")]
        public int Ctl1Width
        {
            get
            {
                return this.txtValue.Width;
            }
            // The button and the name box are laid out again so they stay 5 pixels apart after the
            // width change; with the box at X=63 and width 100, the button moves to 168 and the
            // name box to 168+30+5=203.
            set
            {
                this.txtValue.Width = value;
                btnShow.Location = new System.Drawing.Point(txtValue.Location.X + txtValue.Width + 5, this.btnShow.Location.Y);
                txtName.Location = new System.Drawing.Point(btnShow.Location.X + btnShow.Width + 5, this.txtName.Location.Y);
            }
        }
        /// <summary>
        /// 用户定义的文本框２的宽度
        /// </summary>
        [System.ComponentModel.Category("Contoso")]
        [System.ComponentModel.Description("文本控件2宽度")]
        public int Ctl2Width
        {
            get
            {
                return this.txtName.Width;
            }
            set
            {
                this.txtName.Width = value;
            }
        }
        /// <summary>
        /// 搜索标识
        /// </summary>
        [System.ComponentModel.Category("Contoso")]
        [System.ComponentModel.Description("搜索标识")]
        public SearchCodeFlag SearchFlag
        {
            get
            {
                return _searchFlag;
            }
            // Read by RestData and by both dialog paths to choose the lookup, so it must be set
            // before the user interacts with the control.
            set
            {
                _searchFlag = value;
            }
        }
        /// <summary>
        /// 文本框１的值
        /// </summary>
        [System.ComponentModel.Category("Contoso")]
        [System.ComponentModel.Description("文本框1的值")]
        public string Value
        {
            get
            {
                return this.txtValue.Text;
            }
            set
            {
                this.txtValue.Text = value;
               
            }
        }
        /// <summary>
        /// 文本框２的值
        /// </summary>
        [System.ComponentModel.Category("Contoso")]
        [System.ComponentModel.Description("文本框2的值")]
        public string ObjName
        {
            get
            {
                return this.txtName.Text;
            }
            set
            {
                this.txtName.Text = value;
            }
        }

        /// <summary>
        /// 改变控件值的同时刷新
        /// </summary>
        public string RealValue
        {
            // Write-only: assigns the code and then resolves it at once, so the name box and any
            // disambiguation dialog are handled as if the user had pressed Enter, but without
            // raising ButtonClick unless that dialog makes a selection.
            set
            {
                this.Value = value;
                RestData();
            }
        }
        /// <summary>
        /// uc是否冻结值
        /// </summary>
        private bool _isAmtFreeze;
        /// <summary>
        /// Assigned only in btnShow_Click from the dialog's result; lookups through RestData leave
        /// the last picked value in place.
        /// </summary>
        public bool IsAmtFreeze
        {
            get { return _isAmtFreeze; }
        }

        private bool _isValidate = false;
        /// <summary>
        /// 是否验证数据有效
        /// </summary>
        [System.ComponentModel.Description("是否验证数据有效")]
        [System.ComponentModel.Category("Contoso")]
        public bool IsValidate
        {
            get { return _isValidate; }
            set { _isValidate = value; }
        }

        /// <summary>
        /// 是否取消txtValue的Leave事件
        /// </summary>
        [System.ComponentModel.Description("是否取消txtValue的Leave事件")]
        [System.ComponentModel.Category("Contoso")]
        public bool IsCancelTxtValueLeave { get; set; }
        #endregion 属性值




        #region 事件
        /// <summary>
        /// 点击控件后的动作 显示选择区域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btnShow_Click(object sender, EventArgs e)
        {
            // The dialog is modal, so the lines below run only after it closes; an empty Value
            // from it means nothing was picked and both boxes stay as they were.
            FrmSearchCode selectPage = new FrmSearchCode(SearchFlag, Title);
            selectPage.ShowDialog();
            if (selectPage.Value != "")
            {
                this.txtValue.Text = selectPage.Value;
                this.txtName.Text = selectPage.ObjName;
                _isAmtFreeze = selectPage.IsAmtFreeze;

                if (ds != null)
                {
                    this.ds(sender, e);
                }
            }
            // Disposed explicitly because a form shown with ShowDialog is not disposed when it
            // closes.
            selectPage.Dispose();
        }
        /// <summary>
        /// 触发文本框值改变后的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtValue_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter resolves the code here; other keys just edit the text. Subscribers are
            // notified even when the lookup has cleared the boxes.
            if (e.KeyCode == Keys.Enter)
            {
                RestData();
                if (ds != null)
                {

                    this.ds(sender, e);
                }
            }
        }

        /// <summary>
        /// 触发文本框值改变后的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtValue_Leave(object sender, EventArgs e)
        {
            // Lets a host suppress the lookup on focus loss, for example while it sets values
            // itself, so no dialog or message box appears then.
            if (IsCancelTxtValueLeave)
                return;
            RestData();
            if (ds != null)
            {
                this.ds(sender, e);
            }
        }

        #endregion 事件

        #region  自定义的方法

        /// <summary>
        ///  根据搜索条件的值和搜索标识获取相关记录;
        /// </summary>
        public void RestData()
        {
            // An empty code clears the name and skips the query, so no message is shown for a
            // blank box.
            if (string.IsNullOrEmpty(Value))
            {
                ObjName = string.Empty;
                return;
            }

            // The query uses the trimmed code, and GetKey gives the column names that hold the
            // code and the name in the returned rows.
            System.Data.DataTable dt = UCSearchCodeHelper.GetData(this._searchFlag, this.Value.Trim());
            ListItem key = UCSearchCodeHelper.GetKey(this._searchFlag);
            if (dt != null && dt.Rows.Count > 0)
            {
                System.Data.DataRow dr = null;
                // With several rows, an exact match on the trimmed code is searched only in the
                // first of supcust_no, branch_no, oper_id and cust_no that the table has, in that
                // order.
                if (dt.Rows.Count > 1)
                {

                    if (dt.Columns.Contains("supcust_no"))
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i]["supcust_no"].ToString().Trim() == Value.Trim())
                            {
                                dr = dt.Rows[i];
                                break;
                            }
                        }
                    }
                    else if (dt.Columns.Contains("branch_no"))
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i]["branch_no"].ToString().Trim() == Value.Trim())
                            {
                                dr = dt.Rows[i];
                                break;
                            }
                        }
                    }
                    else if (dt.Columns.Contains("oper_id"))
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i]["oper_id"].ToString().Trim() == Value.Trim())
                            {
                                dr = dt.Rows[i];
                                break;
                            }
                        }
                    }
                    else if (dt.Columns.Contains("cust_no"))
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i]["cust_no"].ToString().Trim() == Value.Trim())
                            {
                                dr = dt.Rows[i];
                                break;
                            }
                        }
                    }
                    // One of the known code columns exists but no row matches exactly, so the user
                    // chooses from a dialog prefilled with the typed code instead of taking an
                    // arbitrary row.
                    if (dt.Columns.Contains("supcust_no") || dt.Columns.Contains("branch_no") || dt.Columns.Contains("oper_id") || dt.Columns.Contains("cust_no"))
                    {
                        if (dr == null)
                        {
                            FrmSearchCode selectPage = new FrmSearchCode(SearchFlag, Title, Value.Trim());
                            selectPage.ShowDialog();
                            if (selectPage.Value != "")
                            {
                                this.txtValue.Text = selectPage.Value;
                                this.txtName.Text = selectPage.ObjName;
                                if (ds != null)
                                {
                                    // Raised with null arguments, so handlers must not rely on
                                    // sender or e from this path.
                                    this.ds(null, null);
                                }
                            }
                            else
                            {
                                // Closing the dialog without a choice clears both boxes, so an
                                // ambiguous code never stays in the box.
                                this.txtValue.Text = string.Empty;
                                this.txtName.Text = string.Empty;
                            }
                            selectPage.Dispose();
                            // Returns early because the boxes are already filled from the dialog
                            // and the row-based assignment below has no row to read.
                            return;
                        }
                    }
                    else
                    {
                        // A table with several rows but none of the known code columns falls back
                        // to its first row.
                        dr = dt.Rows[0];
                    }
                }
                else
                {
                    dr = dt.Rows[0];
                }

                // The code box is overwritten with the stored code, so the user's text is replaced
                // by the canonical value from the row.
                Value = SIString.TryStr(dr[key.ID]);
                ObjName = SIString.TryStr(dr[key.Name]);

                if (this._searchFlag == SearchCodeFlag.客户后选)
                {
                    if (GCommonBll.GetSysParm("000", "show_customername", "0") == "1")
                    {
                        // The setting is padded to six characters, and positions 1 to 5 each
                        // switch one extra column on; the default "00000" becomes "000000" and
                        // adds nothing, while "011000" appends sup_addr and then sup_man, each
                        // after a comma and only when the value is not empty.
                        string tempChoose = SIString.TryStr(GCommonBll.GetSysParm("000", "show_message_cust", "00000")).PadRight(6, '0');
                        if (tempChoose.Substring(1, 1) == "1" && !string.IsNullOrEmpty(SIString.TryStr(dr["sup_addr"])))
                            ObjName += "," + SIString.TryStr(dr["sup_addr"]);
                        if (tempChoose.Substring(2, 1) == "1" && !string.IsNullOrEmpty(SIString.TryStr(dr["sup_man"])))
                            ObjName += "," + SIString.TryStr(dr["sup_man"]);
                        if (tempChoose.Substring(3, 1) == "1" && !string.IsNullOrEmpty(SIString.TryStr(dr["mobile"])))
                            ObjName += "," + SIString.TryStr(dr["mobile"]);
                        if (tempChoose.Substring(4, 1) == "1" && !string.IsNullOrEmpty(SIString.TryStr(dr["sup_tel"])))
                            ObjName += "," + SIString.TryStr(dr["sup_tel"]);
                        if (tempChoose.Substring(5, 1) == "1" && !string.IsNullOrEmpty(SIString.TryStr(dr["zip"])))
                            ObjName += "," + SIString.TryStr(dr["zip"]);
                    }
                }
            }
            else
            {
                // Only the 供应商 and 客户后选 flags show a message for an unknown code; for other flags
                // both boxes are cleared silently.
                if (_searchFlag == SearchCodeFlag.供应商)
                {
                    MsgBox.Show("供应商不存在！");
                }
                if (_searchFlag == SearchCodeFlag.客户后选)
                {
                    MsgBox.Show("客户不存在！");
                }

                Value = string.Empty;
                ObjName = string.Empty;
            }
        }

        /// <summary>
        ///  检查数据是否有效,值不存在时，则提示
        /// </summary>
        public void CheckData()
        {
            // A blank code is taken as valid and is not queried.
            if (this.txtValue.Text.Trim() == string.Empty)
                return;
            RestData();
            // RestData empties the code box when the code is not found or the dialog is cancelled,
            // so an empty box here means the code was rejected.
            if (this.txtValue.Text.Trim() == string.Empty)
            {
                // Both ASCII and full-width colons are removed from the caption, so a caption
                // "Code:" gives the message "[Code]不存在,请重新输入！".
                MsgBox.Show(string.Format("[{0}]不存在,请重新输入！", this.lbText.Text.Trim().Replace(":", "").Replace("：", "")));
                return;
            }

        }

        #endregion 自定义的方法

        #region 内部属性
        private SearchCodeFlag _searchFlag;
        /// <summary>
        /// Backing delegate of ButtonClick; each of the three paths that fill the boxes checks it
        /// for null before calling it.
        /// </summary>
        private ControlClick ds;
        #endregion 内部属性

        #region 自定义的事件
        public event ControlClick ButtonClick
        {
            add
            {
                // Lock-free subscribe: the combined delegate is stored only if ds still holds the
                // value read, and otherwise the loop reads again and retries, so concurrent adds
                // are not lost.
                ControlClick oldEvent, newEvent, compareEvent;
                do
                {
                    oldEvent = this.ds;
                    newEvent = (ControlClick)Delegate.Combine(oldEvent, value);
                    compareEvent = System.Threading.Interlocked.CompareExchange<ControlClick>(ref this.ds, newEvent, oldEvent);
                }
                while (compareEvent != oldEvent);
            }
            remove
            {
                // Same retry loop as add, but with Delegate.Remove; removing a handler that is not
                // subscribed leaves ds unchanged.
                ControlClick oldEvent, newEvent, compareEvent;
                do
                {
                    oldEvent = this.ds;
                    newEvent = (ControlClick)Delegate.Remove(oldEvent, value);
                    compareEvent = System.Threading.Interlocked.CompareExchange<ControlClick>(ref this.ds, newEvent, oldEvent);
                }
                while (compareEvent != oldEvent);
            }
        }
        public delegate void ControlClick(object sender, EventArgs e);
        #endregion 自定义的事件

      

    }
}
