using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormCommon;

namespace EVMETOR.Renbenor.Client.UControls
{
    /// <summary>
    /// 编码查询框（标题、编码框、查询按钮、名称框）：UCSearchCodeName 加上单据界面用到的设置——
    /// 标题与名称框可隐藏、多选（MuteChoose）、查询前的检查（BeforeClick）、选中后的回调（SelectRetBack）、
    /// 选中的记录（BackValue）。
    /// </summary>
    public class UCSearchCode : UCSearchCodeName
    {
        public delegate bool BeforeClickHandler();
        public delegate void KeyDownDgt();

        public UCSearchCode()
        {
            ButtonClick += (s, e) => SelectRetBack?.Invoke(s, e);
            if (Controls.ContainsKey("txtValue"))
                Controls["txtValue"].KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) evtKeyDownDgt?.Invoke(); };
        }

        /// <summary>编码框里按回车</summary>
        public event KeyDownDgt evtKeyDownDgt;

        /// <summary>查询按钮打开选择窗之前调用，返回 false 不打开</summary>
        public event BeforeClickHandler BeforeClick;

        /// <summary>选中（按钮、回车或离开编码框）之后调用</summary>
        public event ControlClick SelectRetBack;

        /// <summary>编码框宽度</summary>
        [Category("Contoso")]
        public int CtlWidth
        {
            get { return Ctl1Width; }
            set { Ctl1Width = value; }
        }

        /// <summary>标题是否显示</summary>
        [Category("Contoso")]
        public bool TitleIsVisble
        {
            get { return TitleLabel == null || TitleLabel.Visible; }
            set { if (TitleLabel != null) TitleLabel.Visible = value; }
        }

        /// <summary>名称框是否显示</summary>
        [Category("Contoso")]
        public bool ShowName
        {
            get { return NameBox == null || NameBox.Visible; }
            set { if (NameBox != null) NameBox.Visible = value; }
        }

        /// <summary>名称（与 ObjName 相同）</summary>
        [Category("Contoso")]
        public string CodeName
        {
            get { return ObjName; }
            set { ObjName = value; }
        }

        /// <summary>可多选，编码以逗号分隔</summary>
        [Category("Contoso")]
        public bool MuteChoose { get; set; }

        /// <summary>多选时选择窗中选中的记录（List&lt;DataRow&gt;）</summary>
        [Browsable(false)]
        public object BackValue { get; set; }

        private Control TitleLabel
        {
            get { return Controls.ContainsKey("lbText") ? Controls["lbText"] : null; }
        }

        private Control NameBox
        {
            get { return Controls.ContainsKey("txtName") ? Controls["txtName"] : null; }
        }

        protected override void btnShow_Click(object sender, EventArgs e)
        {
            if (BeforeClick != null && !BeforeClick())
                return;
            if (!MuteChoose)
            {
                // The single choice of the base control raises ButtonClick, and with it SelectRetBack.
                base.btnShow_Click(sender, e);
                return;
            }
            using (FrmSearchCode selectPage = new FrmSearchCode(SearchFlag, Title) { MultiSelect = MuteChoose })
            {
                selectPage.ShowDialog();
                if (selectPage.Value == "")
                    return;
                TexBoxObj.Text = selectPage.Value;
                ObjName = selectPage.ObjName;
                BackValue = selectPage.SelectedRows;
            }
            SelectRetBack?.Invoke(sender, e);
        }
    }
}
