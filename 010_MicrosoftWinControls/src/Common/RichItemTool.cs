/*
 * Lays out and paints a list of configured rich label items (text, lists, numeric spinners,
 * images, count tips, spinner glyphs, a clear button and a bottom rule) inside one rectangle, and
 * builds the clickable hot areas for them. DrawRichLabel walks the items in order and keeps a
 * running x/y offset, so Float_Left items flow across a row while Top or fill-line items start a
 * new row below the tallest item so far. Each item type is drawn by its own helper, and all of
 * them place themselves through GetRichElementBounts. Text and images can come from the bound data
 * object, or from a content handler on the calling DataGridViewEx or CheckBoxEx. Hot areas are
 * created during drawing and stored on each item; the hit-test methods set their IsIn flag, and
 * the next draw reads that flag to pick mouse-over colors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Common;
using System.Windows.Forms;
using Microsoft.WinControls.Default.ListView;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// Stateless static helper; all state lives in the RichLabelItem configurations, the HotArea
    /// objects attached to them, and the argument object passed through every call.
    /// </summary>
    public class RichItemTool
    {
        /// <summary>
        /// 绘制RichLabel
        /// </summary>
        /// <param name="_g">Draw句柄</param>
        /// <param name="_rect">内容区域</param>
        /// <param name="_items">配置项</param>
        /// <param name="_data">绑定的数据</param>
        /// <param name="_args">参数</param>
        /// <param name="_checked">是否选定</param>
        /// <returns>绘制结果</returns>
        public static RichItemsDrawResult DrawRichLabel(Graphics _g, Rectangle _rect, List<RichLabelItem> _items, object _data, RichItemGetContentHandlerConfig _args, bool _checked = false)
        {
            // The Graphics text hint and smoothing mode are saved here because each item and
            // helper changes them; they are put back just before returning.
            System.Drawing.Text.TextRenderingHint hint = _g.TextRenderingHint;
            System.Drawing.Drawing2D.SmoothingMode mode = _g.SmoothingMode;

            // iccRect never changes, so every item is positioned against the same outer rectangle;
            // only ox and oy move.
            Rectangle iccRect = _rect;
            int dx = iccRect.X;
            int dy = iccRect.Y;

            //Ox==0,Oy==0为相对应 整个 rich 的偏移量
            //紧密布局hor情况下，偏移量x随数据绘制变化
            int ox = 0;
            //hor情况下，偏移量y框架开始位置
            int oy = 0;
            //maximum 数据绘制高度
            int maxHeight = 0;

            // dr holds the rectangle returned for the current item; the hot-area, row-height and
            // Float_Left steps after the switch all read it.
            Rectangle dr = Rectangle.Empty;

            //HotArea Array
            List<HotArea> hotAreas = new List<HotArea>();

            foreach (RichLabelItem item in _items)
            {
                // Hidden items take no space: they are skipped before any offset or row height is
                // updated.
                if (!item.Visible) continue;

                _g.TextRenderingHint = item.Quality;

                int bot = item.BottomMargin == -9999 ? 0 : item.BottomMargin;
                // Only BottomLine reads the right margin; a value of -9999 is treated as zero.
                int rim = item.RightMargin == -9999 ? 0 : item.RightMargin;

                string action = "";
                bool createHotArea = false;
                switch (item.LabelType)
                {
                    case RichLabelType.Text://文本
                    case RichLabelType.List:
                    case RichLabelType.NumericSpinner:
                        // Text-like items create a hot area only when something was drawn
                        // (DrawText returns Rectangle.Empty for empty text) and the item is hot,
                        // enabled and visible.
                        dr = DrawText(_g, iccRect, dx, dy, ox, oy, item, _data, _args, _checked);
                        if (IsCreateHotArea(item) && dr != Rectangle.Empty)
                        {
                            createHotArea = true;
                            action = item.Action;
                        }

                        break;
                    case RichLabelType.Image:
                        dr = DrawImage(_g, iccRect, dx, dy, ox, oy, item, _data, _args, _checked);
                        if(IsCreateHotArea(item))
                        {
                            createHotArea = true;
                            action = item.Action;
                        }
                        break;
                    case RichLabelType.NumericTip:
                    case RichLabelType.TextTip:
                        dr = DrawTip(_g, iccRect, dx, dy, ox, oy, item, _data, _args, _checked);
                        if (IsCreateHotArea(item))
                        {
                            createHotArea = true;
                            action = item.Action;
                        }
                        break;
                    #region Draw
                    // The spinner glyph cases are drawn only while the row is checked, so
                    // unchecked rows get no glyph and no hot area for them; the action string is
                    // fixed to add or sub instead of taken from item.Action.
                    case RichLabelType.CircleAdd:
                    case RichLabelType.CircleSubtract:
                        if (_checked)
                        {
                            string displayText = item.LabelType == RichLabelType.CircleAdd ? "+" : "-";
                            dr = GetRichElementBounts(iccRect, item, dx + ox, dy + oy, item.Width, item.Height, 0, 0);

                            NumericSpinnerData args = CreateNumericSpinnerConfig(item);
                            IconProvider.DrawSpinnerChar(_g, dr, args, displayText, Color.Empty);

                            action = displayText == "+" ? "add" : "sub";
                            createHotArea = true;
                        }
                        break;
                    case RichLabelType.ArrowSubtract:
                        if (_checked)
                        {
                            string displayText = item.LabelType == RichLabelType.ArrowSubtract ? "-" : "+";
                            dr = GetRichElementBounts(iccRect, item, dx + ox, dy + oy, item.Width, item.Height, 0, 0);

                            NumericSpinnerData args = CreateNumericSpinnerConfig(item);
                            IconProvider.DrawSpinnerArrow(_g, dr, args, displayText);
                            
                            action = "sub";
                            createHotArea = true;
                        }
                        break;
                    // Like the glyph cases, the clear button appears only on checked rows and
                    // always reports the action clear.
                    case RichLabelType.ButtonClear:
                        if (_checked)
                        {
                            dr = GetRichElementBounts(iccRect, item, dx + ox, dy + oy, item.Width, item.Height, 0, 0);

                            NumericSpinnerData args = CreateNumericSpinnerConfig(item);
                            IconProvider.DrawRectText(_g, dr, args);
                            
                            action = "clear";
                            createHotArea = true;
                        }
                        break;
                    case RichLabelType.BottomLine:
                        // The rule runs along the bottom edge of the area, from the left edge plus
                        // OffsetX to the right edge minus the right margin, and is moved
                        // vertically by OffsetY.
                        Point start = new Point(iccRect.Left + item.OffsetX, iccRect.Bottom + item.OffsetY);
                        Point end = new Point(iccRect.Right - rim, start.Y);
                        using (Pen linePen = new Pen(item.BorderColor, item.BorderWidth)) _g.DrawLine(linePen, start, end);
                        break;
                    #endregion
                }

                // Adding a hot area needs three things: the item flag, a case that asked for one,
                // and a non-empty drawn rectangle.
                if (item.IsHotArea && createHotArea != false && dr != Rectangle.Empty)
                {
                    CreateHotArea(item, iccRect, dr, _args, hotAreas, action);
                }
                // maxHeight tracks the tallest item in the current row, so the next row starts
                // below it instead of below the last item.
                if (dr != Rectangle.Empty && dr.Height > maxHeight) maxHeight = dr.Height;
                // A Top dock or IsFillLine ends the row: x returns to the row start and y moves
                // down by the row height. For example, items 20 and 30 pixels high in one row move
                // oy down by 30. A Bottom-docked fill-line item does not move the row.
                if (item.Dock == ContentItemDockStyle.Top || item.IsFillLine)
                {
                    if (item.Dock != ContentItemDockStyle.Bottom)
                    {
                        ox = 0;
                        oy += maxHeight;
                        maxHeight = 0;//重置
                    }
                }
                else if (item.Dock == ContentItemDockStyle.Float_Left)
                {
                    // Float_Left items advance x by their drawn width, so the next floating item
                    // is placed just to the right of this one.
                    ox += dr.Width;
                }
            }
            _g.TextRenderingHint = hint;
            _g.SmoothingMode = mode;

            // OffsetY is the total height taken by the rows that were closed, which callers can
            // use as the content height.
            RichItemsDrawResult result = new RichItemsDrawResult() { OffsetY = oy, HotAreas = hotAreas };
            return result;
        }
        /// <summary>
        /// Copies the item's colors, font and text into the spinner data the icon drawer expects.
        /// The foreground switches to the mouse-over color only when the item's last hot area is
        /// currently marked IsIn and a mouse-over color is set.
        /// </summary>
        private static NumericSpinnerData CreateNumericSpinnerConfig(RichLabelItem _item)
        {
            return new NumericSpinnerData()
            {
                BorderWidth = _item.BorderWidth,
                BorderColor = _item.BorderColor,
                ForeColor = _item.HotArea != null && _item.HotArea.IsIn && _item.MouseOverForeColor != Color.Empty ? _item.MouseOverForeColor : _item.ForeColor,
                BackColor = _item.BackColor,
                ParentColor = _item.ParentColor,
                Font = _item.Font,
                Text = _item.Text
            };
        }
        /// <summary>
        /// Builds the hot area or areas for one drawn item and appends them to the list. For a
        /// DataGridView caller the bounds are made relative to the rectangle passed in, then
        /// shifted by the caller's hot-area offsets.
        /// </summary>
        private static void CreateHotArea(RichLabelItem _item, Rectangle _srect, Rectangle _irect, RichItemGetContentHandlerConfig _args, List<HotArea> _hotAreas, string _action)
        {
            HotArea area;
            //Winform Grid Move Checked
            if (_args.Caller is DataGridView)
            {
                area = GetHotArea(_item, _irect);
                area.Bounds = new Rectangle(area.Bounds.Left - _srect.Left + _args.HotAreaOffsetX, area.Bounds.Top - _srect.Top + _args.HotAreaOffsetY, area.Bounds.Width, area.Bounds.Height);
            }
            else
            {
                area = GetHotArea(_item, _irect);
            }

            switch (_item.LabelType)
            {
                // A numeric spinner is split into three areas: left button, text box and right
                // button. For example, with bounds 100 wide and ButtonWidth 20, the areas are 20,
                // 60 and 20 wide. Each GetHotArea call replaces _item.HotArea, so the item keeps
                // the last area created here.
                case RichLabelType.NumericSpinner:
                    RichSpinnerData data = _item.NumericSpinner;
                    Rectangle setRect = new Rectangle(area.Bounds.Left, area.Bounds.Top, data.ButtonWidth, area.Bounds.Height);
                    HotArea tempArea = GetHotArea(_item, setRect);
                    tempArea.Bounds = setRect;
                    tempArea.Action = data.LetButtonName;
                    _hotAreas.Add(tempArea);

                    // All three areas have their bounds reset to the exact rectangles.
                    setRect = new Rectangle(area.Bounds.Left + data.ButtonWidth, area.Bounds.Top, area.Bounds.Width - 2 * data.ButtonWidth, area.Bounds.Height);
                    tempArea = GetHotArea(_item, setRect);
                    tempArea.Bounds = setRect;
                    tempArea.Action = data.TextBoxName;
                    _hotAreas.Add(tempArea);

                    setRect = new Rectangle(area.Bounds.Right - data.ButtonWidth, area.Bounds.Top, data.ButtonWidth, area.Bounds.Height);
                    tempArea = GetHotArea(_item, setRect);
                    tempArea.Bounds = setRect;
                    tempArea.Action = data.RightButtonName;

                    _hotAreas.Add(tempArea);
                    break;
                default:
                    // Other item types get one area whose action is the value chosen by
                    // DrawRichLabel, replacing the item name that GetHotArea set.
                    area.Config = _item;
                    area.Action = _action;
                    _hotAreas.Add(area);
                    break;
            }
            // Copies the item's Enabled state to the area so hit handling can ignore disabled
            // items.
            if (area.Config != null && area.Config is RichLabelItem)
            {
                area.Enable = _item.Enabled;
            }
        }

        /// <summary>
        /// Returns the first area containing the point, or null. The edges count as outside: with
        /// X=10 and Width=20, only x from 11 to 29 hits. IsIn is cleared on each area checked
        /// before the match and set on the match; areas after the match are not visited.
        /// </summary>
        public static HotArea GetHotArea(List<HotArea> _hotAreas, int _x, int _y)
        {
            if (_hotAreas == null) return null;
            foreach (HotArea area in _hotAreas)
            {
                area.IsIn = false;
                Rectangle recHotArea = area.Bounds;
                if (_x > recHotArea.X && _x < recHotArea.X + recHotArea.Width && _y > recHotArea.Y && _y < recHotArea.Y + recHotArea.Height)
                {
                    area.IsIn = true;
                    return area;
                }
            }
            return null;
        }
        /// <summary>
        /// Single-area version of the hit test, using the same edges-excluded rule; it also
        /// refreshes the area's IsIn flag, which later draws read for hover colors.
        /// </summary>
        public static bool IsHotArea(HotArea _area, int _x, int _y)
        {
            if (_area == null) return false;
            bool isIn = false;

            _area.IsIn = false;
            Rectangle recHotArea = _area.Bounds;
            if (_x > recHotArea.X && _x < recHotArea.X + recHotArea.Width && _y > recHotArea.Y && _y < recHotArea.Y + recHotArea.Height)
            {
                _area.IsIn = true;
                return true;
            }
            return isIn;
        }
        #region Draw Item
        /// <summary>
        /// 绘制Text项
        /// </summary>
        private static Rectangle DrawText(Graphics _g, Rectangle _icc, int _sx, int _sy, int _ox, int _oy, RichLabelItem _item, object _data, RichItemGetContentHandlerConfig _args, bool _checked)
        {
            // The caller's smoothing mode and text hint are saved so they can be restored after
            // this item's text is drawn.
            System.Drawing.Drawing2D.SmoothingMode tmpSmoothingMode = _g.SmoothingMode;
            System.Drawing.Text.TextRenderingHint hint = _g.TextRenderingHint;

            //默认值
            if (_item.Font == null)
            {
                // Falls back to a 9-point italic font and stores it on the item, so later
                // measurements and GetDefaultLineCount always have a font.
                _item.Font = new Font("宋体", 9, FontStyle.Italic);
            }

            string defaultText = "";
            // The bound value is read through DisplayMember, which may be a nested property path;
            // with no DisplayMember the default text stays empty.
            if (!string.IsNullOrEmpty(_item.DisplayMember)) defaultText = Entity.GetComplexProperty<string>(_data, _item.DisplayMember);
            int lineCount = GetDefaultLineCount(_g, _icc, _item, _data, defaultText);

            _g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            #region Get Bounds
            //1.获取该项的绝对Bounds
            if (!string.IsNullOrEmpty(_item.Text))
            {
                // When the item has static Text, its measured bounds are stored in _args.Bounds,
                // with y made relative to the start y. CallCustomHandler later passes them to the
                // grid's content handler.
                SizeF defaultSize = _g.MeasureString(_item.Text, _item.Font, _icc.Width);
                Rectangle rtText = GetRichElementBounts(_icc, _item, _sx + _ox, _sy + _oy, (int)defaultSize.Width, (int)defaultSize.Height, 2, (int)defaultSize.Width);
                rtText = new Rectangle(rtText.X, rtText.Y - _sy, rtText.Width, rtText.Height);

                //赋值 Bounds据 文本框 要在父层绘制
                _args.Bounds = rtText;
            }
            #endregion

            #region Text
            //获取替换文本
            string text = GetText(_g, _item, _data, defaultText, lineCount, _args);

            Rectangle rtf = new Rectangle();

            // Text wraps at the container width; TextWidth acts as a minimum width. The extra 2
            // passed to GetRichElementBounts widens the box slightly past the measured text.
            SizeF size = _g.MeasureString(text, _item.Font, _icc.Width);
            int x = _sx + _ox;
            int y = _sy + _oy;
            int w = (int)size.Width;
            int h = (int)size.Height;
            if (_item.TextWidth > w) w = _item.TextWidth;
            rtf = GetRichElementBounts(_icc, _item, x, y, w, h, 2, w);
            #endregion

            // Empty text with IsDrawWhenEmpty off draws nothing and returns Rectangle.Empty, so
            // the item adds no hot area and no row height.
            if (!_item.IsDrawWhenEmpty && string.IsNullOrEmpty(text))
            {
                rtf = Rectangle.Empty;

                return rtf;//返回 位置大下
            }
            else 
            {
                #region Border And Back
                // Background priority is checked colors over normal, then mouse-over when the hot
                // area is under the pointer, and disabled colors override all of them.
                Color setBorderColor = (!_checked ? _item.BorderColor : _item.SelectedBorderColor);
                Color setBackColor = (!_checked ? _item.BackColor : _item.SelectedBackColor);
                setBackColor = _item.HotArea != null && _item.HotArea.IsIn && _item.MouseOverBackColor != Color.Empty ?  _item.MouseOverBackColor : setBackColor;

                if (!_item.Enabled)
                {
                    setBorderColor = _item.DisabledBorderColor;
                    setBackColor = _item.DisabledBackColor;
                }
                // Without a radius or arc settings, the border is made by filling the whole box
                // with the border color and then the inset area with the back color. For example,
                // a 100x20 box with BorderWidth 1 gets a 98x18 fill at (+1,+1).
                if (_item.Radius == 0 && _item.ArcArgs == null)
                {
                    if (_item.BorderWidth > 0 && setBorderColor != Color.Empty)
                    {
                        using (SolidBrush borderBrush = new SolidBrush(setBorderColor)) _g.FillRectangle(borderBrush, rtf);
                    }
                    if (setBackColor != Color.Empty)
                    {
                        Rectangle paintRect = new Rectangle(rtf.Left + _item.BorderWidth, rtf.Top + _item.BorderWidth, rtf.Width - 2 * _item.BorderWidth, rtf.Height - 2 * _item.BorderWidth);
                        using (SolidBrush backBrush = new SolidBrush(setBackColor)) _g.FillRectangle(backBrush, paintRect);
                    }
                }
                else
                {
                    Rectangle arcRect = new Rectangle(rtf.Left, rtf.Top, rtf.Width, rtf.Height);

                    if (_item.ArcArgs == null)
                    {
                        BorderTool.FillArcArea(_g, arcRect, setBackColor, _item.ParentColor, _item.Radius);
                    }
                    else
                    {
                        BorderTool.FillArcArea(_g, arcRect, setBackColor, _item.ParentColor, _item.ArcArgs, true);
                    }
                    
                    // The rounded border is drawn on a box one pixel larger than the fill, in each
                    // direction.
                    arcRect = new Rectangle(arcRect.Left, arcRect.Top, arcRect.Width + 1, arcRect.Height + 1);
                    if (_item.ArcArgs == null)
                    { 
                        BorderTool.DrawArcBorder(_g, arcRect, setBorderColor, _item.Radius);
                    }
                    else
                    {
                        BorderTool.DrawArcBorder(_g, arcRect, setBorderColor, _item.ArcArgs, true);
                    }
                }
                #endregion

                #region Numeric
                if (_item.LabelType == RichLabelType.NumericSpinner && !string.IsNullOrEmpty(text))
                {
                    // The spinner's text box and buttons are painted over the background before
                    // the value text, so the text stays on top.
                    DrawNumericSpinner(_g, _item, rtf);
                }
                #endregion

                // Text color priority is mouse-over (when set and hovered), then selected or
                // normal; disabled items are always drawn in silver.
                Color setForeColor = _item.HotArea != null && _item.HotArea.IsIn && _item.MouseOverForeColor != Color.Empty ? _item.MouseOverForeColor : (!_checked ? _item.ForeColor : _item.SelectedForeColor);
                if (!_item.Enabled) setForeColor = Color.Silver;
                SolidBrush brush = new SolidBrush(setForeColor);

                // x and y are rebuilt from rtf. The right-aligned case starts x at rtf.Left and relies on
                // StringFormat.Far within the width w.
                x = 0;
                y = 0;
                size = _g.MeasureString(text, _item.Font, rtf.Width);

                if (_item.TextWidth > w) w = _item.TextWidth;
                StringAlignment alignment = StringAlignment.Near;
                switch (_item.TextHorizontalAlign)
                {
                    case TextHorizontalAlign.Center:
                        x = rtf.Left;
                        alignment = StringAlignment.Center;
                        break;
                    case TextHorizontalAlign.Right:
                        x = rtf.Left;
                        alignment = StringAlignment.Far;
                        break;
                    default:
                        x = rtf.Left;
                        break;
                }
                switch (_item.TextVerticalAlign)
                {
                    case TextVerticalAlign.Middle:
                        // Middle alignment centers the measured text height in the box. For
                        // example, a box 30 high with text 14 high puts y 8 pixels below the top.
                        int temp = (int)(rtf.Height - size.Height) / 2;
                        y = rtf.Top + temp;
                        break;
                    default:
                        y = rtf.Top;
                        break;
                }

                // Clamping y keeps text from starting above the container when the box was moved
                // upward.
                if (y < _icc.Top) y = _icc.Top;
                _g.TextRenderingHint = _item.Quality;

                // The drawing width is the item Width when set, otherwise TextWidth when positive,
                // otherwise the box width; the text alignment then works inside that width.
                if (_item.Width == 0)
                {
                    w = _item.TextWidth > 0 ? _item.TextWidth : rtf.Width;
                }
                else
                {
                    w = _item.Width;
                }

                StringFormat format = new StringFormat() { Alignment = alignment };
                Rectangle rtf2 = new Rectangle(x + _item.TextOffsetX, y + _item.TextOffsetY, w, rtf.Height);
                _g.DrawString(text, _item.Font, brush, rtf2, format);
                brush.Dispose();
                format.Dispose();
    
                _g.SmoothingMode = tmpSmoothingMode;
                _g.TextRenderingHint = hint;

                // When IsDrawWhenEmpty lets empty text through, the border and background are
                // still painted, but the empty rectangle keeps the item out of hot areas and row
                // height.
                return string.IsNullOrEmpty(text) ? Rectangle.Empty : rtf;
            }
        }
        /// <summary>
        /// Paints the spinner's text-box area between the two buttons and centers the button
        /// captions. For example, a box 100 wide with ButtonWidth 20 gives a text box starting 20
        /// pixels in and 58 pixels wide, inset one pixel at top and bottom.
        /// </summary>
        private static void DrawNumericSpinner(Graphics _g, RichLabelItem _item, Rectangle _irect)
        {
            Rectangle rect = Rectangle.Empty;
            var data = _item.NumericSpinner;
            #region 区域
            Color color = _item.Enabled ? data.TextBoxBackColor : data.DisabledTextBoxBackColor;
            SolidBrush brush = new SolidBrush(color);
            int w = _irect.Width - 2 * (data.ButtonWidth) - 2;

            rect = new Rectangle(_irect.Left + data.ButtonWidth, _irect.Top + 1, w, _irect.Height - 2);
            _g.FillRectangle(brush, rect);

            // Disabled spinners use a fixed light gray for the separator lines instead of the item
            // border color.
            color = _item.Enabled ? _item.BorderColor : Color.FromArgb(210, 210, 210);

            Pen pen = new Pen(color, 1);
            //两侧边框
            _g.DrawLine(pen, rect.Left, rect.Top, rect.Left, rect.Top + _irect.Height - 1);
            _g.DrawLine(pen, rect.Right, rect.Top, rect.Right, rect.Top + _irect.Height - 1);
            #endregion

            #region 文字
            Color foreColor = _item.Enabled ? data.ButtonForeColor : Color.Silver;
            SolidBrush br = new SolidBrush(foreColor);
            if (!string.IsNullOrEmpty(data.LeftButtonText))
            {
                //左-文本
                rect = new Rectangle(_irect.Left, _irect.Top, data.ButtonWidth, rect.Height);
                SizeF size = _g.MeasureString(data.LeftButtonText, data.ButtonFont);
                // Captions are centered inside each button's width and the full item height, using
                // float coordinates.
                float x = rect.Left + (data.ButtonWidth - size.Width) / 2;
                float y = rect.Top + (_irect.Height - size.Height) / 2;
                _g.DrawString(data.LeftButtonText, data.ButtonFont, br, x, y);
            }
            if (!string.IsNullOrEmpty(data.RightButtonText))
            {
                //右-文本
                rect = new Rectangle(_irect.Right - data.ButtonWidth, _irect.Top, data.ButtonWidth, rect.Height);
                SizeF size = _g.MeasureString(data.RightButtonText, data.ButtonFont);
                float x = rect.Left + (data.ButtonWidth - size.Width) / 2;
                float y = rect.Top + (_irect.Height - size.Height) / 2;
                _g.DrawString(data.RightButtonText, data.ButtonFont, br, x, y);
            }
            brush.Dispose();
            pen.Dispose();
            br.Dispose();
            #endregion
        }
        /// <summary>
        /// 绘制Image 
        /// </summary>
        private static Rectangle DrawImage(Graphics _g, Rectangle _srect, int _sx, int _sy, int _ox, int _oy, RichLabelItem _item, object _data, RichItemGetContentHandlerConfig _args, bool _checked)
        {
            // An image is resolved in three steps: the bound property, then GetImage_Default, then
            // the caller's content handler when one is set. Each step may replace the result of
            // the one before.
            int bot = _item.BottomMargin == -9999 ? 0 : _item.BottomMargin;
            Image image = GraphicsTool.GetImageByData(_data, _item.DisplayMember, null);
            image = GetImage_Default(_g, _item, _data, image, _args) as Image;
            if (_args.GetContentHandler != null)
            {
                image = CallCustomHandler(_g, _item, image, 0, _args) as Image;
            }
            bool isBlank = image == null;
            // With no image, a blank bitmap of the item size (16 pixels per side when a size is
            // zero) still reserves layout space and keeps hot areas working. It is disposed after
            // drawing because it was created here.
            if (image == null)
            {
                image = new Bitmap(_item.Width == 0 ? 16 : _item.Width, _item.Height == 0 ? 16 : _item.Height);
            }

            // A Top-docked image is stretched to the full container width and to the height less
            // the bottom margin; otherwise it keeps its own size. One pixel is added to the width.
            int setWidth = _item.Dock == ContentItemDockStyle.Top ? _srect.Width : image.Width;
            int setHeight = _item.Dock == ContentItemDockStyle.Top ? _srect.Height - bot : image.Height;
            Rectangle rt = GetRichElementBounts(_srect, _item, _sx + _ox, _sy + _oy, setWidth + 1, setHeight, 0, 0);
            _g.DrawImage(image, rt);

            // The drawn bounds are stored in the image Tag.
            image.Tag = rt;
            if (isBlank) image.Dispose();

            return rt;
        }
        /// <summary>
        /// 绘制Tip项
        /// </summary>
        private static Rectangle DrawTip(Graphics _g,Rectangle _srect, int _sx, int _sy, int _ox, int _oy, RichLabelItem _item, object _data, RichItemGetContentHandlerConfig _args, bool _checked)
        {
            // The tip value is read from DisplayMember and passed through the text pipeline with a
            // line count of 1.
            string count = Entity.GetValue<string>(_data, _item.DisplayMember);
            count = GetText(_g, _item, _data, count, 1, _args);

            Rectangle dr = GetRichElementBounts(_srect, _item, _sx + _ox, _sy + _oy, _item.Width, _item.Height, 0, 0);
            bool creteTip = false;

            switch (_item.LabelType)
            {
                case RichLabelType.NumericTip:
                    // A numeric tip is shown for any non-numeric text, or for a number greater
                    // than zero, so "0" and negative values show nothing. decimal.Parse only runs
                    // after the numeric check passes.
                    creteTip = !string.IsNullOrEmpty(count) && (NumericTool.IsNumeric(count, true) == false || decimal.Parse(count) > 0);

                    break;
                case RichLabelType.TextTip:
                    creteTip = !string.IsNullOrEmpty(count);
                    break;
            }
            if (creteTip)
            {
                IconProvider.DrawCircleTip(_g, dr, _item.BorderWidth, _item.BorderColor, _item.ForeColor, _item.BackColor, _item.Font, count, _item.TextOffsetX, _item.TextOffsetY);
            }

            // The rectangle is returned even when no tip is drawn, so the tip still takes layout
            // space and can still get a hot area.
            return dr;
        }
        /// <summary>
        /// 获取绝对位置
        /// </summary>
        private static Rectangle GetRichElementBounts(Rectangle _icc, RichLabelItem _item, int _ox, int _oy, int _width, int _height, int _ow, int _tw = 0)
        {
            Rectangle result = new Rectangle();
            if (_item.Dock == ContentItemDockStyle.Float_Left)
            {
                // IsFillHeight makes a floating item as tall as the container, less its vertical
                // offset.
                if (_item.IsFillHeight) _height = _icc.Height - _item.OffsetY;//直接获取Item高度
                result = new Rectangle(_ox + _item.OffsetX, _oy + _item.OffsetY, _width + _ow, _height);
            }
            else if (_item.Dock == ContentItemDockStyle.Top)
            {
                result = new Rectangle(_ox + _item.OffsetX, _oy + _item.OffsetY, _width + _ow, _height);
            }
            else if (_item.Dock == ContentItemDockStyle.Top_Left)
            {
                int x = _icc.Left + _item.OffsetX;
                int y = _icc.Top + _item.OffsetY;
                result = new Rectangle(x, y, _width + _ow, _height);
            }
            else if (_item.Dock == ContentItemDockStyle.Top_Center)//tw:Text Width ; W == Item.Width
            {
                int w = (_icc.Width - _width) / 2;
                if (w < 0) w = 0;
                int x = _icc.Left + w + _item.OffsetX;
                int y = _icc.Top + _item.OffsetY;
                result = new Rectangle(x, y, _width + _ow, _height);
            }
            else if (_item.Dock == ContentItemDockStyle.Top_Right)
            {
                int x = _icc.Right - _width + _item.OffsetX;
                int y = _icc.Top + _item.OffsetY;
                result = new Rectangle(x, y, _width + _ow, _height);
            }
            //Item 绘制的区域，相对位置
            else if (_item.Dock == ContentItemDockStyle.Center)
            {
                int x = _icc.Left + (_icc.Width - _width) / 2 + _item.OffsetX;
                int y = _icc.Top + (_icc.Height - _height) / 2 + _item.OffsetY;
                result = new Rectangle(x, y, _width + _ow, _height);
            }
            else if (_item.Dock == ContentItemDockStyle.Bottom)
            {
                int x = _icc.Left + _item.OffsetX;
                int y = _icc.Bottom - _height + _item.OffsetY;
                // Bottom dock spans the full container width plus OffsetWidth, whatever width was
                // asked for.
                result = new Rectangle(x, y, _icc.Width + _item.OffsetWidth, _height + _item.OffsetHeight);
            }
            else if (_item.Dock == ContentItemDockStyle.Bottom_Left)
            {
                int x = _icc.Left + _item.OffsetX;
                int y = _icc.Bottom - _height + _item.OffsetY;
                result = new Rectangle(x, y, _width + _ow, _height);
            }
            else if (_item.Dock == ContentItemDockStyle.Bottom_Center) 
            {
                int w = (_icc.Width - _tw) / 2;
                if (w < 0) w = 0;
                int x = _icc.Left + w + _item.OffsetX;
                int y = _icc.Bottom - _height + _item.OffsetY;
                result = new Rectangle(x, y, _width + _ow, _height);
            }
            else if (_item.Dock == ContentItemDockStyle.Bottom_Right)
            {
                int x = _icc.Right - _width + _item.OffsetX;
                int y = _icc.Bottom - _height + _item.OffsetY;
                result = new Rectangle(x, y, _width + _ow, _height);
            }
            else if (_item.Dock == ContentItemDockStyle.Middle_Left)
            {
                int x = _icc.Left + _item.OffsetX;
                int y = _icc.Top + (_icc.Height - _height) / 2 + _item.OffsetY;
                result = new Rectangle(x, y, _width + _ow, _height);
            }
            else if (_item.Dock == ContentItemDockStyle.Middle_Right)
            {
                int x = _icc.Right - _width + _item.OffsetX;
                int y = _icc.Top + (_icc.Height - _height) / 2 + _item.OffsetY;
                result = new Rectangle(x, y, _width + _ow, _height);
            } 

            // After placement, a positive item Width or Height overrides the computed size, and
            // OffsetWidth and OffsetHeight are then added. An unmatched dock style leaves an empty
            // rectangle at the origin that is only resized here.
            int w1 = result.Width;
            if (_item.Width > 0) w1 = _item.Width;
            w1 += _item.OffsetWidth;

            int h1 = result.Height;
            if (_item.Height > 0)
            {
                h1 = _item.Height;

                // For Bottom dock with a fixed height, the top is recomputed from that height so
                // the box stays flush with the container bottom.
                if (_item.Dock == ContentItemDockStyle.Bottom)
                {
                    result = new Rectangle(result.Left + _item.OffsetX, _icc.Bottom - h1 + _item.OffsetY, result.Width + _item.OffsetWidth, result.Height + _item.OffsetHeight);
                }
            }
            else if (_item.BottomMargin != -9999)
            {
                h1 = _icc.Height - _item.BottomMargin;
            }

            h1 += _item.OffsetHeight;

            result = new Rectangle(result.Left, result.Top, w1, h1);



            return result;
        }
        #endregion

        #region Public Method
        /// <summary>
        /// 获取 该项的值
        /// </summary>
        /// <param name="_defaultText">该项 绑定的属性值,List时 为 显示的属性值</param>
        /// <param name="_defaultLineCount">绑定属性 可绘制区域行数，暂时只有存在FormatString时需要传入，否则根据可绘图区域自动计算</param>
        private static string GetText(Graphics _g, RichLabelItem _item, object _data,string _defaultText, int _defaultLineCount, RichItemGetContentHandlerConfig _args)
        {
            string text = "";
            if (_item.LabelType == RichLabelType.Text
                || _item.LabelType == RichLabelType.NumericTip
                )
            {
                text = GetText_Default(_g, _item, _data, _defaultText, _defaultLineCount, _args);
            }
            else//列表
            {
                text = GetText_List(_g, _item, _data, _defaultText, _defaultLineCount, _args);
            }
            if (_item.MaxLength > 0 && text.Length > _item.MaxLength)
            {
                text = text.Substring(0, _item.MaxLength) + "…";
            }
            return text;
        }
        private static string GetText_Default(Graphics _g, RichLabelItem _item, object _data, string _defaultText, int _defaultLineCount, RichItemGetContentHandlerConfig _args)
        {
            string text = "";
            // IsDefaultContent uses the bound value as is. Otherwise the caller's handler decides,
            // and a null result leaves the text empty.
            if (_item.IsDefaultContent)
            {
                text = _defaultText;
            }
            else if (_args != null && _args.Caller != null)
            {
                object o = CallCustomHandler(_g, _item, _defaultText, _defaultLineCount, _args);
                if (o != null)
                {
                    text = o.ToString();
                }
            }

            //Format 主要提供对 Text 的操作
            if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(_item.Format))
            {
                // Format is a template where each {0} is replaced by the text; for example,
                // "({0})" with "5" gives "(5)". Empty text skips formatting, so an empty value
                // never shows only the template.
                text = _item.Format.Replace("{0}", text);
            }

            return text;
        }
        private static string GetText_List(Graphics _g, RichLabelItem _item, object _data, string _defaultText, int _defaultLineCount, RichItemGetContentHandlerConfig _args)
        {
            string text = "";
            // When both members are set, the bound object is fetched and its child property
            // becomes the default text, replacing the value passed in.
            if (!string.IsNullOrEmpty(_item.DisplayMember) && !string.IsNullOrEmpty(_item.ChildDisplayMember))
            {
                object obj = Entity.GetValue<object>(_data, _item.DisplayMember);
                _defaultText = Entity.GetValueString(obj, _item.ChildDisplayMember,null);
            }

            if (_item.IsDefaultContent)
            {
                text = _defaultText;
            }
            else if (_args != null && _args.Caller != null)
            {
                object o = CallCustomHandler(_g, _item, _defaultText, _defaultLineCount, _args);
                if (o != null)
                {
                    text = o.ToString();
                }
            }

            //Format 主要提供对 Text 的操作
            if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(_item.Format))
            {
                text = _item.Format.Replace("{0}", text);
            }

            return text;
        }
        /// <summary>
        /// Image 的值
        /// </summary>
        private static object GetImage_Default(Graphics _g, RichLabelItem _item, object _data, object _defaultValue, RichItemGetContentHandlerConfig _args)
        {
            // The handler is consulted only when the caller and its parameter list are both set;
            // otherwise the bound image is returned unchanged.
            if (_item.IsDefaultContent) return _defaultValue;
            else
            {
                object result = _defaultValue;
                if (_args != null && _args.Caller != null && _args.Parameters != null)
                {
                    result = CallCustomHandler(_g, _item, _defaultValue, 0, _args);
                }
                return result;
            }
        }
        /// <summary>
        /// 能否创建热点区域
        /// </summary>
        private static bool IsCreateHotArea(RichLabelItem _item)
        {
            // An item can take part in hit testing only when it is hot, enabled and visible.
            return _item.IsHotArea && _item.Enabled && _item.Visible;
        }
        /// <summary>
        /// 使用定义的方法
        /// </summary>
        /// <param name="_defaultValue">Item绑定的值</param>
        /// <param name="_defaultLineCount">defaultValue 可绘制的行数</param>
        private static object CallCustomHandler(Graphics _g, RichLabelItem _item, object _defaultValue, int _defaultLineCount, RichItemGetContentHandlerConfig _args)
        {
            object _result = null;
            // Dispatch uses the runtime type's simple name, so only types named exactly
            // DataGridViewEx or CheckBoxEx reach a handler. Any other caller, or a missing
            // handler, returns null.
            switch (_args.Caller.GetType().Name)
            {
                case "DataGridViewEx":
                    var callerDGV = _args.Caller as DataGridViewEx;
                    if (callerDGV.GetCellItemContentHandler != null)
                    {
                        // For a grid, Parameters[0] must hold the column and Parameters[1] the
                        // cell.
                        var column = _args.Parameters[0] as DataGridViewColumn;
                        var cell = _args.Parameters[1] as DataGridViewCell;

                        _result = callerDGV.GetCellItemContentHandler(_g, column, cell, _item, _args.Data, _args.Value, _defaultValue, _defaultLineCount, _args.Bounds);
                    }
                    break;
                case "CheckBoxEx":
                    var callerItemList = _args.Caller as Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx;
                    if (callerItemList.GetItemContentHandler != null)
                    {
                        _result = callerItemList.GetItemContentHandler(_g, callerItemList, _item, callerItemList.Data, _defaultValue, _defaultLineCount);
                    }
                    break;
            }

            return _result;
        }
        /// <summary>
        /// RichLabel 的矩形区域（当前RichLabel）
        /// </summary>
        /// <param name="_rect">该Item 的 Bounds</param>
        private static HotArea GetHotArea(RichLabelItem _item, Rectangle _rect)
        {
            // The click area grows by ClickOffsetX or ClickOffsetY when positive, otherwise by
            // ClickOffset, on each side. Only x and y are clamped at zero. For example,
            // (3,10,20,10) with an offset of 5 gives (0,5,30,20).
            int nOx = _item.ClickOffsetX > 0 ? _item.ClickOffsetX : _item.ClickOffset;
            int nOy = _item.ClickOffsetY > 0 ? _item.ClickOffsetY : _item.ClickOffset;
            int x = _rect.X - nOx;
            if (x < 0) x = 0;
            int y = _rect.Y - nOy;
            if (y < 0) y = 0;
            Rectangle nRect = new Rectangle(x, y, _rect.Width + 2 * nOx, _rect.Height + 2 * nOy);
            HotArea result = new HotArea() { Action = _item.Name, Config = _item, Bounds = nRect };
            // The new area is stored on the item so later draws can read its IsIn flag for hover
            // colors.
            _item.HotArea = result;

            return result;
        }
        /// <summary>
        /// String 的默认行数。Rich中的值相当于设置的行数，阅读（HTMLLabel）的就是 清液的行数。
        /// </summary>
        private static int GetDefaultLineCount(Graphics _g, Rectangle _icc, RichLabelItem _item, object _data, string _defaultText)
        {
            // Returns how many lines the default text takes at the container width: its wrapped
            // height divided by the height of one measured sample line, rounded up. For example,
            // 30/12 = 2.5 gives 3, and 24/12 gives 2.
            if (_item.Font == null) return 1;
            SizeF t = _g.MeasureString(_defaultText, _item.Font, _icc.Width);
            SizeF h = _g.MeasureString("P高", _item.Font, _icc.Width);
            float count = t.Height / h.Height;
            return (int)count == count ? (int)count : (int)count + 1;
        }
        #endregion
    }

    /// <summary> 绘制结果 </summary>
    [Serializable]
    public class RichItemsDrawResult
    {
        /// <summary> 出进Y值 </summary>
        public int OffsetY { get; set; }
        /// <summary> 区域 </summary>
        public List<HotArea> HotAreas { get; set; }
    }
}
