/*
 * Shows a horizontal row of clickable labels, one per option, and works as a single- or
 * multiple-choice selector. Options come from BindData with a list of ComItemData, or on load from
 * a comma-separated StringSource, and each rebuild disposes the old labels and clears the current
 * selection. Real clicks and the SelectIndex, SelectText and SelectValue setters all go through
 * ClickItem. ClickItem recolours labels, records the last clicked label in m_curSelectLable and
 * raises ItemClick. In multiple mode a click toggles Checked on the ComItemData held in the
 * label's Tag, and the GetAllSelect methods read Checked from the bound source list.
 */
using Microsoft.Common.ShareModel;
using Evmetor.Client.WinApps.POS.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.PrintPreView
{
    /// <summary>
    /// 选项(描述：小号、大号等!)
    /// </summary>
    public partial class SelectItem : UserControl
    {
        /// <summary>
        /// 数据源
        /// </summary>
        private List<ComItemData> m_source;

        /// <summary>
        /// 数据源-字符串方式
        /// </summary>
        private string m_stringSource;

        /// <summary>
        /// 是否为多选
        /// </summary>
        private bool m_isMultiple;

        /// <summary>
        /// 选择项点击事件
        /// </summary>
        private EventHandler m_itemClick;

        /// <summary>
        /// Only the two designer labels exist at this point; they stay until BindData runs, which
        /// removes them whether or not it gets data.
        /// </summary>
        public SelectItem()
        {
            InitializeComponent();
        }

        #region 属性

        /// <summary>
        /// 数据源
        /// </summary>
        public List<ComItemData> Source
        {
            // There is no setter; the value comes only from BindData or from InitFace, and it
            // stays null until one of them runs.
            get { return m_source; }
        }

        /// <summary>
        /// 数据源-字符串方式 (字符串:分隔符 分隔)
        /// </summary>
        public string StringSource
        {
            get { return m_stringSource; }
            set { m_stringSource = value; }
        }

        /// <summary>
        /// 是否为多选
        /// </summary>
        public bool IsMultiple
        {
            get { return m_isMultiple; }
            set { m_isMultiple = value; }
        }

        /// <summary>
        /// 边框的颜色
        /// </summary>
        public Color borderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        /// <summary>
        /// Item 的 背景色
        /// </summary>
        public Color ItemBackColor
        {
            get { return m_itemBackColor; }
            set { m_itemBackColor = value; }
        }

        /// <summary>
        /// Item 选择时背景色
        /// </summary>
        public Color ItemSelectBackColor
        {
            get { return m_itemSelectBackColor; }
            set { m_itemSelectBackColor = value; }
        }

        /// <summary>
        /// 当前选择项序列
        /// </summary>
        public int SelectIndex
        {
            get
            {
                // Gives -1 when nothing is chosen yet or when BindData has just rebuilt the
                // labels.
                if (m_curSelectLable == null)
                {
                    return -1;
                }
                else
                {
                    // CreateLabel stores the item's position in the bound list in TabIndex, so
                    // this is the list index and not the position in Controls.
                    return m_curSelectLable.TabIndex;
                }
            }
            set
            {
                // A negative or too-large index is ignored and the current selection stays as it
                // is.
                if (value > -1 && this.Controls.Count > value)
                {
                    // Labels were added last item first, so list index value sits at
                    // Controls[Count - value - 1]; with three items, index 0 maps to Controls[2].
                    // Going through Label_Click raises ItemClick as a real click would.
                    Label_Click(this.Controls[this.Controls.Count - value - 1], null);
                }
            }
        }

        /// <summary>
        /// 当前选择项 Text
        /// </summary>
        public string SelectText
        {
            get
            {
                if (m_curSelectLable == null)
                {
                    return "";
                }
                else
                {
                    return m_curSelectLable.Text;
                }
            }
            set
            {
                // Null or empty text is ignored. Every label whose Text equals the value is
                // clicked in turn, so with duplicate texts ItemClick fires once per match and the
                // last match in Controls becomes the selection.
                if (string.IsNullOrEmpty(value) == false && this.Controls.Count > 0)
                {
                    foreach (object o in this.Controls)
                    {
                        if (o is Label)
                        {
                            if ((o as Label)?.Text == value)
                            {
                                Label_Click(o, null);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 当前选择项 Value
        /// </summary>
        public string SelectValue
        {
            get
            {
                // A Value comes back only when the selected label's Tag is a ComItemData. No
                // selection, or any other tag such as the plain strings of items built from
                // StringSource, gives an empty string.
                if (m_curSelectLable?.Tag != null && m_curSelectLable.Tag is ComItemData)
                {
                    return (m_curSelectLable.Tag as ComItemData).Value;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                if (string.IsNullOrEmpty(value) == false && this.Controls.Count > 0)
                {
                    foreach (object o in this.Controls)
                    {
                        if (o is Label)
                        {
                            // Matches only labels whose Tag is a ComItemData with an equal Value;
                            // each match is clicked as in SelectText.
                            if ((o as Label)?.Tag != null && (o as Label).Tag is ComItemData && ((o as Label).Tag as ComItemData).Value == value)
                            {
                                Label_Click(o, null);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 当前选择项列
        /// </summary>
        public Label CurBar
        {
            get
            {
                return m_curSelectLable;
            }
            set
            {
                // Replaces the current label directly, without recolouring any label or raising
                // ItemClick.
                m_curSelectLable = value;
            }
        }

        /// <summary>
        /// 选择项点击事件
        /// </summary>
        public EventHandler ItemClick
        {
            get { return m_itemClick; }
            set { m_itemClick = value; }
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// 显示选项数据
        /// </summary>
        /// <param name="datas"></param>
        public void BindData(List<ComItemData> datas)
        {
            // Keeps the caller's list itself; in multiple mode the GetAllSelect methods read
            // Checked from its items.
            m_source = datas;
            // The old labels are copied out first because Clear empties the collection; they are
            // then disposed so that a rebind leaves no detached controls alive.
            List<Control> oldControls = this.Controls.Cast<Control>().ToList();
            this.Controls.Clear();
            oldControls.ForEach(c => c.Dispose());
            // The previous selection points at a disposed label, so it is dropped before any new
            // item can be preselected.
            m_curSelectLable = null;
            // With a null or empty list the control is left with no labels and no selection.
            if (m_source == null || m_source.Count == 0)
            {
                return;
            }
            // Integer split of the current width: 100 pixels over 3 items gives 33 for each
            // Left-docked label, and the Fill label takes what remains.
            int intLabelWith = this.Width / m_source.Count;
            Label label = null;
            ComItemData item = null;
            // WinForms docks controls from the end of Controls backwards. Because item 0 is added
            // last, it docks leftmost, and the final item, added first with Fill, takes the space
            // on the right.
            for (int i = datas.Count - 1; i >= 0; i--)
            {
                item = datas[i];
                DockStyle dock;
                if (i == datas.Count - 1)
                {
                    dock = DockStyle.Fill;
                }
                else
                {
                    dock = DockStyle.Left;
                }

                label = CreateLabel(i, item.Text, intLabelWith, dock, item.Tag);

                this.Controls.Add(label);
                // A preselected item is highlighted without raising ItemClick. If several are
                // marked, each is highlighted and the one with the lowest index, added last, ends
                // as the current label.
                if (item.Checked == "1")
                {
                    label.BackColor = m_itemSelectBackColor;
                    m_curSelectLable = label;
                }
            }
        }

        /// <summary>
        /// 根据选项文本设置选项 
        /// </summary>
        /// <param name="_text">选项文本</param>
        public void SetCurrentItem(string _text, bool _isTriggerClick)
        {
            // Selection goes through SelectText; ItemClick is raised on a match only when requested.
            EventHandler handler = m_itemClick;
            // When _isTriggerClick is false the handler is detached for the lookup, so matching
            // labels are selected and recoloured silently.
            if (!_isTriggerClick)
            {
                m_itemClick = null;
            }
            try
            {
                SelectText = _text;
            }
            finally
            {
                // Restored in finally so the handler comes back even if the selection throws.
                m_itemClick = handler;
            }
        }

        /// <summary>
        /// 根据选项索引设置选项
        /// </summary>
        /// <param name="_index">选项索引</param>
        public void SetCurrentItem(int _index)
        {
            // An out-of-range index does nothing; a valid one raises ItemClick.
            SelectIndex = _index;
        }

        /// <summary>
        /// 获取所有选择的数据
        /// </summary>
        /// <returns></returns>
        public List<ComItemData> GetAllSelectData()
        {
            //单选的情况 返回选择的数据
            if (!m_isMultiple)
            {
                // Single mode returns a one-item list with the selected label's ComItemData tag.
                // It returns null, not an empty list, when nothing is selected or the tag is of
                // another type.
                if (m_curSelectLable?.Tag != null && m_curSelectLable.Tag is ComItemData)
                {
                    return new List<ComItemData>() { (ComItemData)m_curSelectLable.Tag };
                }
                return null;
            }

            //多选的情况 返回已选择的所有数据
            if (m_source == null)
            {
                return null;
            }

            // Multiple mode reads Checked == "1" from the bound list: none checked gives an empty
            // list, while no source gives null.
            return m_source.FindAll(f => f.Checked == "1");
        }

        /// <summary>
        /// 获取所有选择的Text
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllSelectText()
        {
            //单选的情况 返回选择的数据
            if (!m_isMultiple)
            {
                // A selection with empty text counts as no selection and returns null.
                if (!string.IsNullOrEmpty(SelectText))
                {
                    return new List<string> { SelectText };
                }
                return null;
            }

            //多选的情况 返回已选择的所有数据
            if (m_source == null)
            {
                return null;
            }

            // Duplicate texts among the checked items appear only once.
            return m_source.FindAll(f => f.Checked == "1")
                .Select(v => v.Text)
                .Distinct().ToList();
        }

        /// <summary>
        /// 获取所有选择的Value
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllSelectValue()
        {
            //单选的情况 返回选择的数据
            if (!m_isMultiple)
            {
                // Goes through SelectValue, so a selected label whose tag is not a ComItemData
                // gives null here.
                if (!string.IsNullOrEmpty(SelectValue))
                {
                    return new List<string> { SelectValue };
                }
                return null;
            }

            //多选的情况 返回已选择的所有数据
            if (m_source == null)
            {
                return null;
            }

            // Same rule as the text list, applied to Value: duplicates among checked items appear
            // once.
            return m_source.FindAll(f => f.Checked == "1")
                .Select(v => v.Value)
                .Distinct().ToList();
        }
        #endregion

        #region 事件

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Builds the labels when the control first loads, so a StringSource set before the
            // control is shown takes effect.
            InitFace();
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitFace()
        {
            //绑定数据源
            if (m_source == null && string.IsNullOrEmpty(m_stringSource) == false)
            {
                // Splits on commas, removes duplicates and skips empty pieces: "A,B,,A" gives
                // items A and B, each using the string as Text, Value and Tag.
                string[] arrs = m_stringSource.Split(',');
                m_source = new List<ComItemData>();
                foreach (string st in arrs.Distinct())
                {
                    if (!string.IsNullOrEmpty(st))
                    {
                        m_source.Add(new ComItemData { Text = st, Value = st, Tag = st });
                    }
                }
            }

            if (m_source != null)
            {
                // A list that was already bound is bound again here, which recreates its labels
                // and reapplies its Checked flags.
                BindData(m_source);
            }

        }

        /// <summary>
        /// 展示label边框
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">参数</param>
        private void Label_Paint(object sender, PaintEventArgs e)
        {
            Label label1 = (Label)sender;
            if (label1 != null)
            {
                // Draws a solid frame in m_borderColor around the label's full width and height.
                DrawBorder(label1, e.Graphics, Color.Transparent, label1.Width, label1.Height);
            }
        }


        /// <summary>
        /// 标签点击时触发
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">参数</param>
        private void Label_Click(object sender, EventArgs e)
        {
            // A null sender is ignored; every label reaching here was created by CreateLabel or
            // filtered with an is Label check.
            Label label = (Label)sender;
            if (label == null)
            {
                return;
            }
            ClickItem(label, e);
        }
        #endregion

        #region private

        /// <summary>
        /// 边框的颜色
        /// </summary>
        private Color m_borderColor = Color.Black;

        /// <summary>
        /// Item 的 背景色
        /// </summary>
        private Color m_itemBackColor = Color.Transparent;

        /// <summary>
        /// Item 选择时背景色
        /// </summary>
        private Color m_itemSelectBackColor = Color.FromArgb(255, 195, 0);

        /// <summary>
        /// 绘制边框
        /// </summary>
        /// <param name="label1">标记</param>
        /// <param name="g">背景色</param>
        /// <param name="color"></param>
        /// <param name="x">x坐标</param>
        /// <param name="y">y坐标</param>
        private void DrawBorder(Label label1, Graphics g, Color color, int x, int y)
        {
            Rectangle borderRectangle = new Rectangle(0, 0, x, y);
            ControlPaint.DrawBorder(g, borderRectangle, m_borderColor, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// 当前选择项
        /// </summary>
        private Label m_curSelectLable;



        /// <summary>
        /// 选项执行方法
        /// </summary>
        /// <param name="obtener">事件源</param>
        /// <param name="e">参数</param>
        private void ClickItem(Label sender, EventArgs e)
        {
            if (m_isMultiple)
            {
                // In multiple mode a click toggles the item's Checked flag and the colour follows
                // it. A label whose tag is not a ComItemData keeps its colour.
                if (sender.Tag is ComItemData)
                {
                    if ((sender.Tag as ComItemData).Checked == "1")
                    {
                        (sender.Tag as ComItemData).Checked = "0";
                        sender.BackColor = m_itemBackColor;
                    }
                    else
                    {
                        (sender.Tag as ComItemData).Checked = "1";
                        sender.BackColor = m_itemSelectBackColor;
                    }
                }
            }
            else
                if (sender != null && sender != m_curSelectLable)
                {
                    // Only the previous label is reset to the plain colour. Clicking the current
                    // label again skips this whole block, so that label stays highlighted.
                    if (m_curSelectLable != null)
                    {
                        m_curSelectLable.BackColor = m_itemBackColor;
                    }
                    sender.BackColor = m_itemSelectBackColor;
                }

            // Recorded in both modes, so in multiple mode SelectIndex, SelectText and CurBar
            // report the last clicked label, whether it was just checked or unchecked.
            m_curSelectLable = sender;

            if (m_itemClick != null)
            {
                // Raised on every real click and on every selection made through the setters, even
                // for a label that was already selected; the sender is the label.
                m_itemClick.Invoke(sender, e);
            }
        }

        /// <summary>
        /// 创建label
        /// </summary>
        /// <param name="text"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        private Label CreateLabel(int index, string text, int width, DockStyle dock, object tag)
        {
            // Each label takes the control's current Font and plain back colour, and its TabIndex
            // carries the list index that SelectIndex reports.
            Label label = new Label
            {
                Width = width,
                Font = Font,
                Text = text,
                TabIndex = index,
                Tag = tag,
                Dock = dock,
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = m_itemBackColor
            };
            label.Paint += new PaintEventHandler(Label_Paint);
            label.Click += (ss, ee) => { Label_Click(ss, ee); };
            return label;
        }
        #endregion
    }

}
