/*
 * A group header row for DataGridViewEx that owns a list of child rows and shows or hides them.
 * AddRowToGroup clones the grid's row template, fills its cells, appends it to the grid and
 * records it in GroupRows, with visibility taken from the current expanded state. A caller can use
 * IsIconHit on a cell mouse event to see whether the expand glyph was clicked, then Toggle flips
 * the visibility of every row in GroupRows. Paint is overridden without calling the base
 * implementation, so the row draws only its background, bottom line, bold title and glyph.
 * ParentGridView must be set before adding rows, hit testing or painting, because each of these
 * dereferences it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using EVMETOR.ExControls;

//该类用于定义添加的组行的行为
namespace EVMETOR.Win.Controls.DataGrid
{
    /// <summary>
    /// 添加分组行的DataGridViewGroupRow，一组数据的分组行或者说是标题行
    /// </summary>
    public class GroupGridViewRow : DataGridViewRow
    {
        //确定该组行是否可以被展开，真代表可以展开的
        public bool IsExpanded;
        /// <summary>
        /// Holds only the rows added through AddRowToGroup. Expanding and collapsing change these
        /// rows and no others. IsExpanded starts false, so new rows are hidden until the group is
        /// expanded.
        /// </summary>
        public List<DataGridViewRow> GroupRows = new List<DataGridViewRow>();

        //默认构造函数
        public GroupGridViewRow()
            : base()
        {
        }

        //定义组行Row的显示文本
        public string Title { get; set; }

        //当前组行所归属的DataGridView对象的GridView属性
        public DataGridViewEx ParentGridView { get; set; }

        //展开组行下的相关行的方法
        public void ExpandGroup()
        {
            //将可展开属性设置为真
            IsExpanded = true;
            //将该组下的相关行进行展开操作
            foreach (DataGridViewRow row in GroupRows)
            {
                // Sets each child row's Visible one by one, in the order the rows were added.
                row.Visible = true;
            }
        }

        //关闭组行下的相关行的方法
        public void CollapseGroup()
        {
            //将可展开属性设置为假
            IsExpanded = false;
            //将该组下的相关行进行隐藏操作
            foreach (DataGridViewRow row in GroupRows)
            {
                row.Visible = false;
            }
        }

        //转换开始关闭的时候，根据IsExpanded的属性值决定，如果他的属性是真的，那么
        //就将组行下的组行进行关闭操作，否则就是展开操作
        public void Toggle()
        {
            // For example, a group created and never expanded starts collapsed, so its first
            // Toggle shows every child row.
            if (IsExpanded)
            {
                CollapseGroup();

            }
            else
            {
                ExpandGroup();
            }
        }

        //判断鼠标是否点中组行的展开与关闭的按钮区域
        public bool IsIconHit(DataGridViewCellMouseEventArgs e)
        {
            //获取到整个行所占的区域
            Rectangle rec = ParentGridView.GetRowDisplayRectangle(e.RowIndex, false);
            // Tests a 10-pixel box starting 5 pixels right of the row's left edge, using the same
            // vertical offset as Paint. For a row 22 pixels high, (22-1-5)/2-2 = 6, so Y must lie
            // strictly between 6 and 16.
            if (e.X > (rec.Left + 5) && e.X < (rec.Left + 5 + 10) && e.Y > (rec.Height - 1 - 5) / 2 - 2 &&
                e.Y < (rec.Height - 1 - 5) / 2 - 2 + 10)
            {
                return true;
            }
            return false;
        }

        //这个方法是向指定的组行下添加子行的方法
        public DataGridViewRow AddRowToGroup(params object[] values)
        {
            //首先克隆行模板作为新行归属于组行下
            DataGridViewRow newRow = ParentGridView.RowTemplate.Clone() as DataGridViewRow;

            //如果克隆出来的行模板为空的话组行的模板不是DataGridViewRow类型的话就抛出空对象异常
            if (newRow == null)
            {
                // A row template that does not clone to a DataGridViewRow makes this throw instead
                // of adding a row.
                throw new NullReferenceException("行模板为空或者组模板类型不是DataGridViewRow");

            }

            //根据传进来的参数进行赋值操作
            newRow.CreateCells(ParentGridView, values);
            // Visibility follows the group state before the row is added. Rows.Add appends to the
            // end of the grid, so a child sits directly under its header only if rows are added in
            // that order.
            newRow.Visible = IsExpanded;
            //将行添加到datagridview里面
            ParentGridView.Rows.Add(newRow);



            //将新创建的行添加到组行的集合里
            GroupRows.Add(newRow);

            //将新创建的行返回
            return newRow;
        }

        //复写表格的绘制事件
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle rowBounds,
            int rowIndex, DataGridViewElementStates rowState, bool isFirstDisplayedRow, bool isLastVisibleRow)
        {
            // 获取到整个表格的可见的宽度
            int Width = ParentGridView.Columns.GetColumnsWidth(DataGridViewElementStates.Visible);
            // 创建画刷
            Brush backBrush = null;
            //根据行是否被选择设置画刷的颜色
            if (Selected)
            {
                // Selected header rows use a fixed light-blue fill, not the grid's selection
                // style.
                backBrush = new SolidBrush(Color.FromArgb(255, 173, 210, 255));
            }
            else
            {
                // The fill spans the total width of the visible columns rather than
                // rowBounds.Width.
                backBrush = new SolidBrush(ParentGridView.DefaultCellStyle.BackColor);
            }

            //利用画刷创建一个矩形，然后填充这个矩形
            graphics.FillRectangle(backBrush, rowBounds.X, rowBounds.Y, Width, rowBounds.Height);
            //释放画刷
            backBrush.Dispose();

            // 创建扁平式画刷，类型为系统的渐变
            Brush glassBrush = new SolidBrush(Color.FromKnownColor(KnownColor.GradientActiveCaption));
            //用扁平式画刷画行底部的分隔线
            graphics.FillRectangle(glassBrush, rowBounds.Left, rowBounds.Top + rowBounds.Height - 2, Width, 2);
            //释放画刷
            glassBrush.Dispose();

            // 创建字符格式化对象
            StringFormat format = new StringFormat();
            // 设置字符格式化对象的行对齐方式
            format.LineAlignment = StringAlignment.Center;


            //设置字体
            Font noticeFont = new Font(ParentGridView.Font, FontStyle.Bold);

            //画一个文本
            graphics.DrawString(Title, noticeFont, System.Drawing.Brushes.Black,
                rowBounds.Left - ParentGridView.HorizontalScrollingOffset + 20,
                rowBounds.Top + rowBounds.Height / 2, format);
            // The font and string format are created and disposed on every paint. The title is
            // drawn 20 pixels in from the left, shifted by the horizontal scroll offset.
            noticeFont.Dispose();
            format.Dispose();

            //绘制组行的开关按钮
            //计算出按钮离左边表格的距离
            int buttonX = rowBounds.Left - ParentGridView.HorizontalScrollingOffset + 5;
            //计算出开关按钮与行的上边框的距离
            int buttonY = rowBounds.Y + (rowBounds.Height - 1 - 5) / 2 - 2;

            //判断操作系统是否启用了可视样式
            if (Application.RenderWithVisualStyles)
            {
                //声明一个用绘制可视化样式的呈现器
                VisualStyleRenderer render = null;

                //判断组行是否可以展开，如果是的话就使用开就开关样式初始化呈现器，否则就使用关闭的开关样式来初始化呈现器
                if (IsExpanded)
                {
                    // The glyph sits in a 10x10 box at buttonY. For a row at Y 100 with height 22,
                    // buttonY = 100 + (22-1-5)/2 - 2 = 106.
                    render =
                        new VisualStyleRenderer(
                            VisualStyleElement.TreeView.Glyph.Opened);
                }
                else
                {
                    // Without visual styles, an 8x8 box with a horizontal bar is drawn instead,
                    // and a vertical bar is added while the group is collapsed.
                    render =
                        new VisualStyleRenderer(
                            VisualStyleElement.TreeView.Glyph.Closed);
                }

                //创建展开或者关闭按钮的矩形
                Rectangle rec = new Rectangle(buttonX, buttonY, 10, 10);
                //调用呈现器的绘制组行开关的方法
                render.DrawBackground(graphics, rec);
            }
            else
            {
                //按钮的高度为
                int buttonHeight = 8;
                //按钮的宽度
                int buttonWidth = 8;

                //绘制按钮的边框 初始化画笔有基本的颜色
                graphics.DrawRectangle(SystemPens.ControlDark, buttonX, buttonY,
                    buttonWidth, buttonHeight);

                //绘制一个框填充为白色
                graphics.FillRectangle(System.Drawing.Brushes.White, buttonX + 1, buttonY + 1,
                    buttonWidth - 1, buttonHeight - 1);

                //绘制一根黑线
                graphics.DrawLine(Pens.Black, buttonX + 2,
                    buttonY + 4, buttonX + buttonWidth - 2, buttonY + 4);

                //如果IsExpanded属性说组行不是展开的状态的话
                if (!IsExpanded)
                {
                    //那么在绘制一条线，这条线是竖直的
                    graphics.DrawLine(Pens.Black,
                        buttonX + 4, buttonY + 2, buttonX + 4, buttonY + buttonHeight - 2);
                }
            }
        }
    }
}
