/*
 * Owner-drawn combo box that paints each item's text itself and repaints its drop-down arrow from
 * a bitmap chosen by ArrowStyle. OnDrawItem turns each item into a text and value pair through
 * GetOptionSummary, then takes the text colour from that value and from Enabled. WndProc keeps
 * four message numbers away from the base procedure. After the base has handled message 15, it
 * calls DrawIcon, which covers the right edge with the back colour and draws the arrow on it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Linq;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;


namespace Microsoft.WinControls
{
    public class ComboBoxEx : System.Windows.Forms.ComboBox
    {
        private GridParameterData m_gridParameter;
        [DllImport("user32.dll", EntryPoint = "GetWindowDC")]
        static extern IntPtr GetWindowDC(IntPtr hWnd);
        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        private System.Drawing.Color m_borderColor = Color.Silver;
        /// <summary>
        /// DrawIcon reads this to choose the arrow bitmap; Icon and any value other than the two
        /// TextArrow styles take the default branch.
        /// </summary>
        private ArrowStyle m_arrowStyle=ArrowStyle.Icon;
        
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ComboBoxEx()
        {
            // InitializeComponent sets DrawMode to OwnerDrawFixed, which routes item painting to
            // OnDrawItem; ResizeRedraw repaints after a size change, so DrawIcon runs again at the
            // new right edge.
            InitializeComponent();
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public GridParameterData GridParameter
        {
            get { return m_gridParameter; }
            set { m_gridParameter = value; }
        }

     

        public Color BorderColor
        {
            get
            {
                return m_borderColor;
            }
            set
            {
                m_borderColor = value;
            }
        }

        public ArrowStyle ArrowStyle
        {
            get
            {
                return m_arrowStyle;
            }
            set
            {
                m_arrowStyle = value;
            }
        }

        /// <summary>
        /// Both parts always come from ToString. A DataRowView is read by the DisplayMember and
        /// ValueMember column names, a string item "A" gives Text "A" and Value "A", and any other
        /// object is read through Entity.GetProperty with the same two names.
        /// </summary>
        public OptionSummaryData GetOptionSummary(object _optionData)
        {
            string text = "";
            string value = "";
            if(_optionData is DataRowView)
            {
                DataRowView drv=_optionData as DataRowView;
                text=drv[this.DisplayMember].ToString();
                value=drv[this.ValueMember].ToString();
            }
            else
            {
                if(_optionData is string)
                {
                    text = _optionData.ToString();
                    value = _optionData.ToString();
                }
                else
                {
                    text=Microsoft.Common.Entity.GetProperty(_optionData,this.DisplayMember).ToString();
                    value=Microsoft.Common.Entity.GetProperty(_optionData,this.ValueMember).ToString();
                }
            }
            

            return new OptionSummaryData() { Text = text, Value = value };
        }

        protected override void OnNotifyMessage(Message m)
        {
            if (m.Msg != 0x14) // 如果去掉这个消息的处理，控件的底色就是白色的
            {
                base.OnNotifyMessage(m);
            }
        }

        protected override void WndProc(ref Message m) 
        {
            // Messages 20, 512, 675 and 673 never reach the base procedure and keep their incoming
            // Result; every other message, 15 included, is handled by the base first, so the arrow
            // is drawn over what the native control painted.
            if(m.Msg!=20 && m.Msg!=512 && m.Msg!=675 && m.Msg!=673)
            {
                base.WndProc(ref m);
            }

                   if (m.Msg == 15)
            {
                // The window DC is only tested for a non-zero handle and then released; DrawIcon
                // paints through its own CreateGraphics.
                IntPtr windowDC = GetWindowDC(m.HWnd);
                if (windowDC.ToInt32() != 0)
                {
                    //处理ComboBox的绘制
                    this.DrawIcon();
                    m.Result = IntPtr.Zero;
                    ReleaseDC(m.HWnd, windowDC);
                }
            }
        }

        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            e.DrawBackground();

            // An index of -1 gets the cleared background and nothing else.
            if (e.Index < 0) return;
            ComboBoxEx comboBox = this;

            OptionSummaryData os = GetOptionSummary(comboBox.Items[e.Index]);

            StringFormat format = new StringFormat();

            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;

            // Items whose Value is the string "-999999" are drawn in blue; when the control is
            // disabled, every item is silver instead.
            Color cr = os.Value=="-999999"?Color.Blue:e.ForeColor;

            if(!this.Enabled)
                cr = Color.Silver;

            using (format)
            using (SolidBrush itemBrush = new SolidBrush(cr))
                e.Graphics.DrawString(os.Text, e.Font, itemBrush, e.Bounds, format);

            e.DrawFocusRectangle();
        }

        #region 绘制图标

        private void DrawIcon() //绘制下拉按钮
        {
            Bitmap newImage;
            // The two text-arrow images go through GraphicsTool.GetTransparentBackgroundImage; the
            // default image is drawn as loaded.
            switch (this.ArrowStyle)
            {
                case ArrowStyle.TextArrow_Left:
                    newImage = GraphicsTool.GetTransparentBackgroundImage(Resources.arrow_s1_left);
                    break;
                case ArrowStyle.TextArrow_Down:
                    newImage = GraphicsTool.GetTransparentBackgroundImage(Resources.arrow_s1_down);
                    break;
                default:
                    newImage = Resources.arrow_s4_down;
                    break;
            }

            int w = newImage.Width;

            // The button strip is at least 20 pixels wide: a control 120 wide with a 12-pixel
            // image gives w 20 and x 100, with the image at the strip's left.
            if (w < 20)
            {
                w = 20;
            }


            //计算下拉按钮位置
            int x = this.Width - w;
            // Height 24 with a 16-pixel image gives y 4; a control shorter than the image would
            // give a negative y, which becomes 1.
            int y = (this.Height - newImage.Height) / 2;
            if (y < 0) y = 1;
            int high = this.Height;
            Color backColor = this.Enabled ? this.BackColor : System.Drawing.SystemColors.Control;
            using (Graphics g = this.CreateGraphics())
            using (SolidBrush brush = new SolidBrush(backColor))
            {
                // The strip starts one pixel left of x and leaves the top and bottom pixel rows
                // alone; a disabled control uses SystemColors.Control instead of BackColor.
                g.FillRectangle(brush, x - 1, 1, w, high - 2);
                g.DrawImage(newImage, x, y);
            }
        }

        /// <summary>
        /// 清除下拉按钮
        /// </summary>
        private void ClearIcon()
        {
            // Fills the same 20-pixel minimum strip that DrawIcon uses at the right edge, with the
            // same colour rule and the same untouched top and bottom rows.
            int x = 20;
            int high = this.Height;
            Color backColor = this.Enabled ? this.BackColor : System.Drawing.SystemColors.Control;

            using (Graphics g = this.CreateGraphics())
            using (SolidBrush brush = new SolidBrush(backColor))
                g.FillRectangle(brush, this.Width - x, 1, x, high - 2);
        }
        #endregion



        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ComboBoxEx
            // 
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ResumeLayout(false);
      

        }


        #endregion
    }

    /// <summary>
    /// 选项概要数据
    /// </summary>
    public class OptionSummaryData
    {
        /// <summary>
        /// 选项文本
        /// </summary>
        public string Text { get; set; }
       
        /// <summary>
        /// 选项值
        /// </summary>
        public string Value { get; set; }
    }


    /// <summary>
    /// 表格参数数据
    /// </summary>
    public class GridParameterData
    {
        /// <summary>
        /// 表格
        /// </summary>
        public DataGridView Grid { get; set; }
        /// <summary>
        /// 单元格行
        /// </summary>
        public DataGridViewRow Row { get; set; }
        /// <summary>
        /// 单元格列
        /// </summary>
        public DataGridViewColumn Column { get; set; }
        /// <summary>
        /// 处理标志
        /// </summary>
        public bool IsProcessing { get; set; }
    }
}
