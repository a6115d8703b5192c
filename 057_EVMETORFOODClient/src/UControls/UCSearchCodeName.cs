/*
 * A composite code-and-name picker: the user types a code or picks one from a modal search form,
 * and the control looks it up to show the matching name beside it. Lookups go through RestData,
 * which asks FormCommon.UCSearchCodeHelper for rows by the current SearchFlag and rewrites both
 * boxes from the first row or clears them. Picking from the search form, pressing Enter in the
 * code box and leaving the code box each end by raising ButtonClick, after the boxes are updated.
 * Only the search form path fills Result; typed lookups leave it unchanged.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;

namespace EVMETOR.FOOD.Client.UControls
{
    /// <summary>
    /// 支持数字或者字母搜索名称
    /// </summary>
    public partial class UCSearchCodeName : UserControl
    {

        #region CotrolClick
        /// <summary>
        /// 控件单击事件
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs的子类</param>
        public delegate void ControlClick(object sender, EventArgs e);
        /// <summary>
        /// Raised after the code box has been refreshed by a pick, by Enter or by leaving the code
        /// box; sender is the button or the code box, and e is a KeyEventArgs on the Enter path.
        /// </summary>
        public event ControlClick ButtonClick;
        #endregion
        /// <summary>
        /// Holds the last search-form selection under the keys Name and Value; RestData never
        /// writes it, so after a typed lookup it can still describe an earlier pick.
        /// </summary>
        private Dictionary<string, Object> _result = new Dictionary<string, object>();

        public UCSearchCodeName()
        {
            InitializeComponent();
        }
        #region 私有属性
        /// <summary>
        /// 文本框1对象
        /// </summary>
        [Description("文本框对象"), Category("示例")]
        public TextBoxEx TexBoxObj
        {
            get { return txtValue; }
            set { txtValue = value; }
        }
        /// <summary>
        /// 文本标题值
        /// </summary>
        [Category("示例"), Description("文本标题的值")]
        public String Title
        {
            get { return this.lbText.Text; }
            set { this.lbText.Text = value; }
        }

        /// <summary>
        /// 文本框是否可输入属性
        /// </summary>
        [Description("启用文本框"), Category("示例")]
        public bool isEnable
        {
            get { return this.txtValue.Enabled; }
            set { this.txtValue.Enabled = value; }
        }

        /// <summary>
        /// 按钮是否可输入属性
        /// </summary>
        [Category("示例"), Description("启用按钮")]
        public bool isButtonEnable
        {
            get { return this.btnShow.Enabled; }
            set { this.btnShow.Enabled = value; }
        }

        [Category("示例"), Description("文本控件1宽度")]
        public int Ctl1Width
        {
            get
            {
                return this.txtValue.Width;
            }
            set
            {
                this.txtValue.Width = value;
                // Re-lays the row so the button sits 5 pixels right of the code box and the name
                // box 5 pixels right of the button; for code box X 63 and width 100 the button
                // moves to 168 and the name box to 168 + 30 + 5 = 203.
                this.btnShow.Location = new System.Drawing.Point(this.txtValue.Location.X + this.txtValue.Width + 5, this.btnShow.Location.Y);
                this.txtName.Location = new System.Drawing.Point(this.btnShow.Location.X + this.btnShow.Width + 5, this.txtName.Location.Y);
            }
        }

        /// <summary>
        /// 文本控件weidth
        /// </summary>
        [Description("文本控件2宽度"), Category("示例")]
        public int Ctl2Width
        {
            get { return this.txtName.Width; }
            set { this.txtName.Width = value; }
        }

        [Description("搜索标识"),Category("示例")]
        public SearchCodeFlag SearchFlag
        {
            get { return _searchFlag; }
            set { _searchFlag = value; }
        }


        /// <summary>
        /// 文本框1的值
        /// </summary>
        [Category("示例"), Description("文本框1的值")]
        public String Value
        {
            get { return this.txtValue.Text; }
            set { this.txtValue.Text = value; }
        }
        /// <summary>
        /// 文本框2的值
        /// </summary>
        [Description("文本框2的值"), Category("示例")]
        public String ObjName
        {
            get { return this.txtName.Text; }
            set { this.txtName.Text = value; }
        }

        /// <summary>
        /// 设置组件值，并且加载信息
        /// </summary>
        public string RealValue
        {
            // Set-only: stores the code and runs the lookup at once, without raising ButtonClick.
            set
            {
                Value = value;
                RestData();
            }
        }

        /// <summary>
        /// 是否验证数据属性
        /// </summary>
        [Category("示例"), Description("是否验证数据有效")]
        public bool IsValidate { get; set; }

        /// <summary>
        /// 选择结果集
        /// </summary>
        public Dictionary<string,Object> Result
        {
            get { return _result; }
            set { _result = value; }
        }

        private SearchCodeFlag _searchFlag;
        #endregion 私有对象

        #region 私有方法
        /// <summary>
        /// 弹出窗口事件
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void btnShow_Click(object sender,EventArgs e)
        {
            FormCommon.FrmSearchCode frmSearchCode = new FormCommon.FrmSearchCode(SearchFlag,Title);
            frmSearchCode.ShowDialog();
            // An empty Value means the dialog closed without a pick; the boxes, Result and
            // subscribers are left as they were, and the form is still disposed below.
            if (frmSearchCode.Value != "")
            {
                txtValue.Text = frmSearchCode.Value;
                txtName.Text = frmSearchCode.ObjName;
                // Dictionary.Add throws on a key already present, so the previous Name and Value
                // pair must be removed before the new pair is added.
                if (Result.Count > 0)
                {
                    Result.Clear();
                }
                Result.Add("Name", frmSearchCode.ObjName);
                Result.Add("Value", frmSearchCode.Value);

                if (ButtonClick != null)
                {
                    ButtonClick(sender, e);
                }
                
            }
            frmSearchCode.Dispose();
        }
        /// <summary>
        /// 文本框Enter事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The lookup runs before the event so subscribers see the resolved code and name;
                // leaving the box afterwards runs the lookup and raises the event again.
                RestData();
                if (ButtonClick != null)
                {
                    ButtonClick(sender,e);
                }
            }
        }

        /// <summary>
        /// 文本框失去焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtValue_Leave(object sender, EventArgs e)
        {
            RestData();
            if (ButtonClick != null)
            {
                ButtonClick(sender, e);
            }
        }

        public void RestData()
        {
            //为空清空，不做查询
            if (string.IsNullOrEmpty(Value))
            {
                ObjName = string.Empty;
                return ;
            }


            // The trimmed code is the search text, and key supplies the code and name column names
            // that go with this flag.
            DataTable dt = FormCommon.UCSearchCodeHelper.GetData(this._searchFlag, this.Value.Trim(), "");
            ListItem key = FormCommon.UCSearchCodeHelper.GetKey(this._searchFlag);
            if (dt != null && dt.Rows.Count > 0)                
            {
                DataRow row = dt.Rows[0];
                //增加主码
                Value = SIString.TryStr(row[key.ID]);
                ObjName = SIString.TryStr(row[key.Name]);
                if (this._searchFlag == SearchCodeFlag.CUSTOMER)
                {
                    if (GCommonBll.GetSysParm("000", "show_customername", "0") == "1")
                    {
                        // PadRight to six characters keeps Substring(5, 1) in range for a shorter
                        // setting; position 0 is not read, and positions 1 to 5 switch on
                        // sup_addr, sup_man, mobile, sup_tel and zip. For example 01010 becomes
                        // 010100, appending sup_addr and mobile as name,addr,mobile when both are
                        // non-empty.
                        string infoMessage = SIString.TryStr(GCommonBll.GetSysParm("000", "show_message_cust", "00000")).PadRight(6, '0');
                        if (infoMessage.Substring(1, 1) == "1" && !string.IsNullOrEmpty(SIString.TryStr(row["sup_addr"])))
                        {
                            ObjName = ObjName + "," + SIString.TryStr(row["sup_addr"]);
                        }
                        if (infoMessage.Substring(2, 1) == "1" && !string.IsNullOrEmpty(SIString.TryStr(row["sup_man"])))
                        {
                            ObjName = ObjName + "," + SIString.TryStr(row["sup_man"]);
                        }
                        if (infoMessage.Substring(3, 1) == "1" && !string.IsNullOrEmpty(SIString.TryStr(row["mobile"])))
                        {
                            ObjName = ObjName + "," + SIString.TryStr(row["mobile"]);
                        }
                        if (infoMessage.Substring(4, 1) == "1" && !string.IsNullOrEmpty(SIString.TryStr(row["sup_tel"])))
                        {
                            ObjName = ObjName + "," + SIString.TryStr(row["sup_tel"]);
                        }
                        if (infoMessage.Substring(5, 1) == "1" && !string.IsNullOrEmpty(SIString.TryStr(row["zip"])))
                        {
                            ObjName = ObjName + "," + SIString.TryStr(row["zip"]);
                        }
                    }
                }
                
            }
            else
            {
                // Only the supplier and customer flags show a not-found message; for any other
                // flag the boxes are cleared silently.
                if (this._searchFlag == SearchCodeFlag.SUPPLIER)
                {
                    MsgBox.Show("供应商不存在！");
                }
                if (this._searchFlag == SearchCodeFlag.CUSTOMER)
                {
                    MsgBox.Show("客户不存在！");
                }
                Value = String.Empty;
                ObjName = String.Empty;
            }
            return;
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// Runs the lookup on non-empty input and names the field in a message when the lookup
        /// cleared the code box because nothing matched; an empty box is left alone with no
        /// message.
        /// </summary>
        public void CheckData()
        {
            if (this.txtValue.Text.Trim() == String.Empty)
            {
                return;
            }

            RestData();

            if (this.txtValue.Text.Trim() == String.Empty)
            {
                // The label text is shown without half-width or full-width colons, so a title of
                // 客户： appears as [客户]; for supplier or customer flags this follows the message
                // RestData has already shown.
                MsgBox.Show(String.Format("[{0}]不存在,请重新输入！",this.lbText.Text.Trim().Replace(":", "").Replace("：", "")));
            }
        }

        #endregion
    }
}
