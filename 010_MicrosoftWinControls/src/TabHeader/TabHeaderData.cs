/*
 * Holds the settings for one tab header: the form, tree nodes or user control it links to, its
 * title, name, icon, payload, extra tag and whether it may be closed. It only stores these values
 * and applies no checks or behaviour of its own.
 */
using System.Windows.Forms;
using System.Drawing;
namespace Microsoft.WinControls.Default.TabHeader
{
    public class TabHeaderData
    {
        /// <summary>
        /// All defaults come from the field initializers.
        /// </summary>
        public TabHeaderData()
        { }
        string m_name;
        object m_data;
        object m_tag;



        /// <summary>
        /// Every link starts null, so a new instance is tied to no form, node or control until one
        /// is assigned.
        /// </summary>
        Form m_form = null;
        TreeNode m_linkParentNode = null;
        TreeNode m_linkNode = null;
        UserControl m_linkCtrl = null;
        /// <summary>
        /// This title is shown until Text is assigned; Name, by contrast, starts null.
        /// </summary>
        string m_text = "<noSet>";
        Image m_icon = null;
        /// <summary>
        /// Tabs count as closable unless this is set to false; the class itself only stores the
        /// flag.
        /// </summary>
        bool m_isCanClose = true;
        /// <summary>
        /// 连接一个子窗口
        /// </summary>
        public Form Form
        {
            get { return this.m_form; }
            set { this.m_form = value; }
        }

        /// <summary>
        /// 设置父节点
        /// </summary>
        public TreeNode LinkParentNode
        {
            get { return this.m_linkParentNode; }
            set { this.m_linkParentNode = value; }
        }
        /// <summary>
        /// 连接一个树控件节点
        /// </summary>
        public TreeNode LinkNode
        {
            get { return this.m_linkNode; }
            set { this.m_linkNode = value; }
        }

        /// <summary>
        /// 连接一个用户控件
        /// </summary>
        public UserControl LinkCtrl
        {
            get { return this.m_linkCtrl; }
            set { this.m_linkCtrl = value; }
        }
        /// <summary>
        /// 获取/设置显示标题
        /// </summary>
        public string Text
        {
            get { return this.m_text; }
            set { this.m_text = value; }
        }

        /// <summary>
        /// 获取/设置名称
        /// </summary>
        public string Name
        {
            get { return this.m_name; }
            set { this.m_name = value; }
        }
        /// <summary>
        /// 获取/设置图标
        /// </summary>
        public Image Icon
        {
            get { return m_icon; }
            set { m_icon = value; }
        }
        /// <summary>
        /// 获取/设置为此配置数据包含的数据
        /// </summary>
        public object Data
        {
            get { return m_data; }
            set { m_data = value; }
        }
        /// <summary>
        /// 用于辅助扩展配置的附加值
        /// </summary>
        public object Tag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }
        public bool IsCanClose {
            get { return m_isCanClose; }
            set { m_isCanClose = value; }
        }
    }
}
