/*
 * RoundItem is a navigator item drawn entirely by its single label. The label's mouse-down and
 * mouse-up are passed on as ItemMouseDown and ItemClick. The label's paint hook can draw a numeric
 * circle badge taken from the item's Tag. InitFace styles the label and creates its border
 * settings, and SetStatus later recolours that border and the text for the checked or unchecked
 * state.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using System.Windows.Forms.Design;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.RoundNavigate
{
    public partial class RoundItem : RoundItemBase
    {
        private Color m_itemForeColor = Color.Black;
        private Color m_itemBackColor = Color.White;
        private Color m_selectedItemForeColor = Color.FromArgb(108, 139, 211);
        private Color m_selectedItemBackColor = Color.White;
        private System.Drawing.Text.TextRenderingHint m_textRenderingHint;
        
        /// <summary>
        /// 字体渲染提示
        /// </summary>
        public override System.Drawing.Text.TextRenderingHint TextRenderingHint
        {
            get
            {
                return m_textRenderingHint;
            }
            set
            {
                m_textRenderingHint = value;
                // The label draws the text, so the hint is passed on to it as well as stored.
                this.Label.TextRenderingHint = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public RoundItem()
        {
            InitializeComponent();
        }

        #region InitFace & Event
        /// <summary>
        /// label_mousedown 
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void label_mousedown(object sender, MouseEventArgs e)
        {
            if (this.ItemMouseDown != null)
            {
                this.ItemMouseDown(this, e);
            }
            // Focus is taken after any ItemMouseDown handlers have run.
            this.Focus();
        }

        private void label_mouseup(object sender, MouseEventArgs e)
        {
            // ItemClick is raised on every mouse-up, with no check of the button or of where the
            // pointer is.
            if (this.ItemClick != null)
            {
                this.ItemClick(this, e);
            }
        }

        private void label_mouseEnter(object sender, EventArgs e)
        {
        }

        private void label_mouseLeave(object sender, EventArgs e)
        {
        }

        private void label_onPaint(object sender, PaintEventArgs e)
        {
            // No badge is drawn unless tip data exists and names a member to read.
            if (this.TipData == null || string.IsNullOrEmpty(this.TipData.DisplayMember))
            {
                return;
            }
            Graphics g = e.Graphics;
            NumericTipData data = this.TipData;
            Rectangle rect = this.Label.ClientRectangle;
            
            // The badge text is read from the item's Tag by the member name in DisplayMember.
            string value = Microsoft.Common.Entity.GetValue<string>(this.Tag, data.DisplayMember);
            // An empty value or one equal to IgnoreValue hides the badge; decimal.Parse throws if
            // the text is not a number.
            if (string.IsNullOrEmpty(value) || decimal.Parse(value) == (decimal)data.IgnoreValue)
            {
                return;
            }
            // Place the badge against the right edge of the label bounds, shifted by the
            // offsets. For example, Right 200, Raduis 8 and OffsetX 0 give left = 200 - 16 + 0 - 1
            // = 183.
            int left = rect.Right - 2 * data.Raduis + data.OffsetX - 1;
            // The badge's top sits OffsetY below the label's top edge.
            int top = rect.Y + data.OffsetY;
            // The badge box is a square whose side is twice the radius, for example 16 by 16 for
            // Raduis 8.
            Rectangle rect2 = new Rectangle(left, top, 2 * data.Raduis, 2 * data.Raduis);
            IconProvider.DrawCircleTip(g, rect2, data.BorderWidth, data.BorderColor, data.ForeColor, data.BackColor, data.Font, value, 0, 0);
        }

        /// <summary>
        /// 创建按钮
        /// </summary>
        /// <param name="_data">数据</param>
        public override void InitFace(Graphics _g, RoundNavigatorEx _navigator, object _data, string _text)
        {
            // The base setup runs first, and then the label is styled from the item's current
            // properties.
            base.InitFace(_g, _navigator, _data, _text);

            this.Label.EndEllipsis = true;
            this.Label.ForeColor = this.ItemForeColor;
            this.Label.Font = this.Font;

            this.Label.Cursor = Cursors.Hand;
            this.Label.Text = this.Text;
            this.Label.CustomPaint = new PaintEventHandler(label_onPaint);
            // The label leaves ItemSpace on each side, so Width 244 and ItemSpace 4 give a label
            // 236 wide.
            this.Label.Width = this.Width - 2 * this.ItemSpace;
            this.Label.BorderParameters = new BorderParameters();
            this.Label.BorderParameters.Radius = this.ItemRadius;
            this.Label.BorderParameters.Visible = true;
            // The border line and the fill get the same colour, so the rounded shape shows as one
            // solid colour.
            this.Label.BorderParameters.BackColor = this.Label.BorderParameters.Color = this.ItemBackColor;
        }

        /// <summary>
        /// 修改颜色
        /// </summary>
        public override void SetStatus(bool _checked)
        {
            if (_checked)
            {
                this.Label.BorderParameters.BackColor = this.Label.BorderParameters.Color = this.SelectedItemBackColor;
                this.Label.ForeColor = this.SelectedItemForeColor;
            }
            else
            {
                this.Label.BorderParameters.BackColor = this.Label.BorderParameters.Color = this.ItemBackColor;
                this.Label.ForeColor = this.ItemForeColor;
            }
            // Checked is updated after the colours change, and then Refresh repaints the label at
            // once.
            this.Checked = _checked;
            this.Label.Refresh();
        }
        #endregion
    }
}
