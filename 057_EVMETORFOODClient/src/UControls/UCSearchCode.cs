using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.UControls
{
    /// <summary>
    /// 查询编码框：标题、编码文本框和查询按钮。按钮打开 FrmSearchCode，回车或离开时按编码取档案；
    /// 取到的行放在 BackValue。与 UCSearchCodeName 相同，只是不显示名称框。
    /// </summary>
    public class UCSearchCode : UserControl
    {
        public delegate void ControlClick(object sender, EventArgs e);
        public delegate void KeyDownDgt();
        public delegate bool BeforeClickHandler();

        /// <summary>
        /// 选中（按钮选取、回车或离开时取到）编码后
        /// </summary>
        public event ControlClick SelectRetBack;

        /// <summary>
        /// 编码框里按回车
        /// </summary>
        public event KeyDownDgt evtKeyDownDgt;

        /// <summary>
        /// 打开查询前的检查：返回 false 时不查询
        /// </summary>
        public event BeforeClickHandler BeforeClick;

        private readonly Label lbText = new Label();
        private readonly TextBox txtValue = new TextBox();
        private readonly Button btnShow = new Button();
        private SearchCodeFlag _searchFlag;

        public UCSearchCode()
        {
            lbText.AutoSize = false;
            lbText.TextAlign = ContentAlignment.MiddleRight;
            lbText.SetBounds(0, 3, 70, 20);
            txtValue.SetBounds(72, 1, 78, 23);
            txtValue.KeyDown += txtValue_KeyDown;
            txtValue.Leave += txtValue_Leave;
            btnShow.Text = "...";
            btnShow.SetBounds(152, 1, 23, 23);
            btnShow.Click += btnShow_Click;
            Controls.AddRange(new Control[] { lbText, txtValue, btnShow });
            Size = new Size(175, 25);
        }

        [Category("示例"), Description("文本标题的值")]
        public string Title
        {
            get { return lbText.Text; }
            set { lbText.Text = value; }
        }

        [Category("示例"), Description("是否显示标题")]
        public bool TitleIsVisble
        {
            get { return lbText.Visible; }
            set
            {
                lbText.Visible = value;
                txtValue.Left = value ? lbText.Right + 2 : 0;
                btnShow.Left = txtValue.Right + 2;
            }
        }

        [Category("示例"), Description("文本框宽度")]
        public int CtlWidth
        {
            get { return txtValue.Width; }
            set
            {
                txtValue.Width = value;
                btnShow.Left = txtValue.Right + 2;
            }
        }

        [Category("示例"), Description("启用文本框")]
        public bool isEnable
        {
            get { return txtValue.Enabled; }
            set { txtValue.Enabled = value; }
        }

        [Category("示例"), Description("启用按钮")]
        public bool isButtonEnable
        {
            get { return btnShow.Enabled; }
            set { btnShow.Enabled = value; }
        }

        [Category("示例"), Description("搜索标识")]
        public SearchCodeFlag SearchFlag
        {
            get { return _searchFlag; }
            set { _searchFlag = value; }
        }

        [Category("示例"), Description("文本框的值")]
        public string Value
        {
            get { return txtValue.Text; }
            set { txtValue.Text = value; }
        }

        /// <summary>
        /// 编码文本框
        /// </summary>
        [Browsable(false)]
        public TextBox TexBoxObj
        {
            get { return txtValue; }
        }

        [Category("示例"), Description("是否可多选")]
        public bool MuteChoose { get; set; }

        /// <summary>
        /// 取到的档案行（列名与值），未取到时为 null
        /// </summary>
        [Browsable(false)]
        public Dictionary<string, object> BackValue { get; set; }

        /// <summary>
        /// 联动的编码名称框：选中后让它按自己的编码重新取名称
        /// </summary>
        [Browsable(false)]
        public UCSearchCodeName SearchCodeName { get; set; }

        private void btnShow_Click(object sender, EventArgs e)
        {
            if (BeforeClick != null && !BeforeClick())
            {
                return;
            }
            FormCommon.FrmSearchCode frm = new FormCommon.FrmSearchCode(SearchFlag, Title, MuteChoose, null);
            frm.ShowDialog();
            if (frm.Value != "")
            {
                Value = frm.Value;
                LoadBackValue();
                OnSelected(sender, e);
            }
        }

        private void txtValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (evtKeyDownDgt != null)
                {
                    evtKeyDownDgt();
                }
                if (Value.Trim().Length > 0 && LoadBackValue())
                {
                    OnSelected(sender, e);
                }
            }
        }

        private void txtValue_Leave(object sender, EventArgs e)
        {
            if (Value.Trim().Length > 0 && !MuteChoose && LoadBackValue())
            {
                OnSelected(sender, e);
            }
        }

        /// <summary>
        /// 按编码取档案行；取到时把编码改成档案中的写法
        /// </summary>
        private bool LoadBackValue()
        {
            BackValue = null;
            if (MuteChoose)
            {
                return true;
            }
            DataTable dt = FormCommon.UCSearchCodeHelper.GetData(_searchFlag, Value.Trim(), GVar.BranchNo);
            ListItem key = FormCommon.UCSearchCodeHelper.GetKey(_searchFlag);
            if (dt == null || dt.Rows.Count == 0)
            {
                return false;
            }
            DataRow row = dt.Rows[0];
            BackValue = new Dictionary<string, object>();
            foreach (DataColumn col in dt.Columns)
            {
                BackValue[col.ColumnName] = row[col];
            }
            if (key != null && !string.IsNullOrEmpty(key.ID) && dt.Columns.Contains(key.ID))
            {
                Value = SIString.TryStr(row[key.ID]).Trim();
            }
            return true;
        }

        private void OnSelected(object sender, EventArgs e)
        {
            if (SearchCodeName != null)
            {
                SearchCodeName.RestData();
            }
            if (SelectRetBack != null)
            {
                SelectRetBack(sender, e);
            }
        }
    }
}
