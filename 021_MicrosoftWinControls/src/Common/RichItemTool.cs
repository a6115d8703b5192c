/*
 * Lays out and paints an ordered list of rich label items (text, lists, numeric spinners, images,
 * tips, spinner glyphs and bottom lines) inside one rectangle, and records the clickable hot areas
 * they produce. DrawRichLabel walks the items with a layout cursor and hands each one to a
 * per-type drawing helper. Each helper places its element through GetRichElementBounds and returns
 * the bounds, which then drive row height, cursor movement and hot-area creation. Text and images
 * come from the data object through a member path, or from a content handler on the calling
 * DataGridViewEx or CheckBoxEx. Later mouse tests through GetHotArea and IsHotArea set IsIn on the
 * stored areas, and the next paint reads that flag through item.HotArea to choose mouse-over
 * colours.
 */
using Microsoft.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.CheckBoxList;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.ListView;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
namespace Microsoft.WinControls.Common
{
	public class RichItemTool
	{
		/// <summary>
		/// Paints every visible item in list order and returns the total vertical advance plus the
		/// hot areas created. The Graphics text hint and smoothing mode are saved first and
		/// restored at the end, because the helpers change them per item.
		/// </summary>
		public static RichItemsDrawResult DrawRichLabel(Graphics _g, Rectangle _rect, List<RichLabelItem> _items, object _data, RichItemGetContentHandlerConfig _args, bool _checked = false)
		{
			TextRenderingHint textRenderingHint = _g.TextRenderingHint;
			SmoothingMode smoothingMode = _g.SmoothingMode;
			Rectangle rectangle = _rect;
			int x = rectangle.X;
			int y = rectangle.Y;
			// offsetX and offsetY are the x and y offsets of the layout cursor from the origin, and rowHeight
			// is the tallest element on the current row.
			int offsetX = 0;
			int offsetY = 0;
			int rowHeight = 0;
			// srect is not reset between items, so a case that draws nothing (an unchecked circle,
			// or a bottom line) leaves the previous item's bounds in place for the row-height and
			// cursor steps below.
			Rectangle srect = rectangle;
			List<HotArea> hotAreas = new List<HotArea>();
			foreach (RichLabelItem item in _items)
			{
				if (!item.Visible)
				{
					continue;
				}
				// Each item may ask for its own text rendering quality, so the hint is set again
				// for every item.
				_g.TextRenderingHint = item.Quality;
				// A right margin of -9999 is replaced by 0. The result is used only by the bottom
				// line.
				int rightMargin = (item.RightMargin != -9999) ? item.RightMargin : 0;
				string action = "";
				bool hotAreaAllowed = false;
				switch (item.LabelType)
				{
				case RichLabelType.Text:
				case RichLabelType.List:
				case RichLabelType.NumericSpinner:
				{
					srect = DrawText(_g, rectangle, x, y, offsetX, offsetY, item, _data, _args, _checked);
					// Text-like items get a hot area only when they actually drew something.
					// DrawText returns Rectangle.Empty for empty text.
					if (IsCreateHotArea(item) && srect != Rectangle.Empty)
					{
						hotAreaAllowed = true;
						action = item.Action;
					}
					break;
				}
				case RichLabelType.Image:
				{
					srect = DrawImage(_g, rectangle, x, y, offsetX, offsetY, item, _data, _args, _checked);
					// Images and tips get a hot area whenever the item allows one, even if no
					// picture or tip was shown.
					if (IsCreateHotArea(item))
					{
						hotAreaAllowed = true;
						action = item.Action;
					}
					break;
				}
				case RichLabelType.NumericTip:
				case RichLabelType.TextTip:
				{
					srect = DrawTip(_g, rectangle, x, y, offsetX, offsetY, item, _data, _args, _checked);
					if (IsCreateHotArea(item))
					{
						hotAreaAllowed = true;
						action = item.Action;
					}
					break;
				}
				case RichLabelType.CircleAdd:
				case RichLabelType.CircleSubtract:
				{
					// The plus and minus circle glyphs are drawn and made clickable only in the
					// checked state.
					if (_checked)
					{
						string text = ((item.LabelType == RichLabelType.CircleAdd) ? "+" : "-");
						srect = GetRichElementBounds(rectangle, item, x + offsetX, y + offsetY, item.Width, item.Height, 0);
						NumericSpinnerData config = CreateNumericSpinnerConfig(item);
						IconProvider.DrawSpinnerChar(_g, srect, config, text);
						// The action is fixed to "add" or "sub" rather than taken from
						// item.Action, so handlers can tell the two buttons apart.
						action = ((text == "+") ? "add" : "sub");
						hotAreaAllowed = true;
					}
					break;
				}
				case RichLabelType.ArrowSubtract:
				{
					if (_checked)
					{
						// The label type here is always ArrowSubtract, so the operator passed is
						// "-" and the action is "sub".
						string operater = ((item.LabelType == RichLabelType.ArrowSubtract) ? "-" : "+");
						srect = GetRichElementBounds(rectangle, item, x + offsetX, y + offsetY, item.Width, item.Height, 0);
						NumericSpinnerData config2 = CreateNumericSpinnerConfig(item);
						IconProvider.DrawSpinnerArrow(_g, srect, config2, operater);
						action = "sub";
						hotAreaAllowed = true;
					}
					break;
				}
				case RichLabelType.ButtonClear:
				{
					if (_checked)
					{
						// The clear button, like the circle glyphs, exists only while checked and
						// always reports the action "clear".
						srect = GetRichElementBounds(rectangle, item, x + offsetX, y + offsetY, item.Width, item.Height, 0);
						NumericSpinnerData config3 = CreateNumericSpinnerConfig(item);
						IconProvider.DrawRectText(_g, srect, config3);
						action = "clear";
						hotAreaAllowed = true;
					}
					break;
				}
				case RichLabelType.BottomLine:
				{
					// The line runs along the container's bottom edge, shifted by the item
					// offsets, and stops rightMargin pixels short of the right edge. It does not
					// touch srect or the layout cursor.
					Point point = new Point(rectangle.Left + item.OffsetX, rectangle.Bottom + item.OffsetY);
					Point point2 = new Point(rectangle.Right - rightMargin, point.Y);
					{
						using (Pen pen = new Pen(item.BorderColor))
						{
							_g.DrawLine(pen, point, point2);
							break;
						}
					}
				}
				}
				// Hot areas need three things: the item's own flag, the type-specific permission
				// set above, and non-empty bounds.
				if (item.IsHotArea && hotAreaAllowed && srect != Rectangle.Empty)
				{
					CreateHotArea(item, rectangle, srect, _args, hotAreas, action);
				}
				// rowHeight keeps the tallest element placed since the last line break.
				if (srect != Rectangle.Empty && srect.Height > rowHeight)
				{
					rowHeight = srect.Height;
				}
				// An item docked Top, or marked IsFillLine, ends the current row. The cursor
				// returns to the left and moves down by the row height. The inner test stops a
				// Bottom-docked fill-line item from moving the cursor.
				if (item.Dock == ContentItemDockStyle.Top || item.IsFillLine)
				{
					if (item.Dock != ContentItemDockStyle.Bottom)
					{
						offsetX = 0;
						offsetY += rowHeight;
						rowHeight = 0;
					}
				}
				else if (item.Dock == ContentItemDockStyle.Fill)
				{
					// Fill-docked items sit side by side, so the cursor moves right by the width
					// of the element just placed.
					offsetX += srect.Width;
				}
			}
			_g.TextRenderingHint = textRenderingHint;
			_g.SmoothingMode = smoothingMode;
			// OffsetY covers only the rows closed by a line break. The height of a still-open last
			// row is not added.
			return new RichItemsDrawResult
			{
				OffsetY = offsetY,
				HotAreas = hotAreas
			};
		}
		/// <summary>
		/// Builds the colour, font and text settings for the spinner glyph painters. The fore
		/// colour switches to MouseOverForeColor when the item's stored hot area reports the mouse
		/// inside and that colour is set.
		/// </summary>
		private static NumericSpinnerData CreateNumericSpinnerConfig(RichLabelItem _item)
		{
			return new NumericSpinnerData
			{
				BorderWidth = _item.BorderWidth,
				BorderColor = _item.BorderColor,
				ForeColor = ((_item.HotArea != null && _item.HotArea.IsIn && _item.MouseOverForeColor != Color.Empty) ? _item.MouseOverForeColor : _item.ForeColor),
				BackColor = _item.BackColor,
				ParentColor = _item.ParentColor,
				Font = _item.Font,
				Text = _item.Text
			};
		}
		/// <summary>
		/// _srect is the container and _irect is the element. For a DataGridView caller, the bounds
		/// are made relative to the container's top-left and shifted by the caller's hot-area
		/// offsets, so they are expressed in cell coordinates. Numeric spinners get three areas in
		/// place of one.
		/// </summary>
		private static void CreateHotArea(RichLabelItem _item, Rectangle _srect, Rectangle _irect, RichItemGetContentHandlerConfig _args, List<HotArea> _hotAreas, string _action)
		{
			HotArea hotArea;
			if (_args.Caller is DataGridView)
			{
				hotArea = GetHotArea(_item, _irect);
				hotArea.Bounds = new Rectangle(hotArea.Bounds.Left - _srect.Left + _args.HotAreaOffsetX, hotArea.Bounds.Top - _srect.Top + _args.HotAreaOffsetY, hotArea.Bounds.Width, hotArea.Bounds.Height);
			}
			else
			{
				hotArea = GetHotArea(_item, _irect);
			}
			if (_item.LabelType == RichLabelType.NumericSpinner)
			{
				RichSpinnerData richSpinnerData = _item.NumericSpinner;
				// Splits the spinner's area into a left button, a middle text box and a right
				// button. Each button is ButtonWidth wide. For example, a width of 100 with a
				// ButtonWidth of 20 gives 20, 60 and 20. Each part is tagged with its configured
				// name as the action.
				Rectangle rectangle = new Rectangle(hotArea.Bounds.Left, hotArea.Bounds.Top, richSpinnerData.ButtonWidth, hotArea.Bounds.Height);
				// Each GetHotArea call also stores the new area on the item, so after this block
				// item.HotArea refers to the right button.
				HotArea hotArea2 = GetHotArea(_item, rectangle);
				hotArea2.Bounds = rectangle;
				hotArea2.Action = richSpinnerData.LetButtonName;
				_hotAreas.Add(hotArea2);
				rectangle = new Rectangle(hotArea.Bounds.Left + richSpinnerData.ButtonWidth, hotArea.Bounds.Top, hotArea.Bounds.Width - 2 * richSpinnerData.ButtonWidth, hotArea.Bounds.Height);
				hotArea2 = GetHotArea(_item, rectangle);
				hotArea2.Bounds = rectangle;
				hotArea2.Action = richSpinnerData.TextBoxName;
				_hotAreas.Add(hotArea2);
				rectangle = new Rectangle(hotArea.Bounds.Right - richSpinnerData.ButtonWidth, hotArea.Bounds.Top, richSpinnerData.ButtonWidth, hotArea.Bounds.Height);
				hotArea2 = GetHotArea(_item, rectangle);
				hotArea2.Bounds = rectangle;
				hotArea2.Action = richSpinnerData.RightButtonName;
				_hotAreas.Add(hotArea2);
			}
			else
			{
				hotArea.Config = _item;
				hotArea.Action = _action;
				_hotAreas.Add(hotArea);
			}
			if (hotArea.Config != null && hotArea.Config is RichLabelItem)
			{
				hotArea.Enable = _item.Enabled;
			}
		}
		/// <summary>
		/// Returns the first area whose interior holds the point and marks it IsIn. The
		/// inequalities are strict, so points on an area's edge miss it. Areas tested before the
		/// match are reset, while areas after it keep their old IsIn. A null list returns null.
		/// </summary>
		public static HotArea GetHotArea(List<HotArea> _hotAreas, int _x, int _y)
		{
			if (_hotAreas == null)
			{
				return null;
			}
			foreach (HotArea _hotArea in _hotAreas)
			{
				_hotArea.IsIn = false;
				Rectangle bounds = _hotArea.Bounds;
				if (_x > bounds.X && _x < bounds.X + bounds.Width && _y > bounds.Y && _y < bounds.Y + bounds.Height)
				{
					_hotArea.IsIn = true;
					return _hotArea;
				}
			}
			return null;
		}
		/// <summary>
		/// Tests a single area in the same way as the list overload, with the same strict edge
		/// rule. The area's IsIn is cleared first and set again only on a hit. A null area returns
		/// false.
		/// </summary>
		public static bool IsHotArea(HotArea _area, int _x, int _y)
		{
			if (_area == null)
			{
				return false;
			}
			_area.IsIn = false;
			Rectangle bounds = _area.Bounds;
			if (_x > bounds.X && _x < bounds.X + bounds.Width && _y > bounds.Y && _y < bounds.Y + bounds.Height)
			{
				_area.IsIn = true;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Resolves the item's text, places it, paints the background or rounded frame, optional
		/// spinner chrome and the text, and then returns the element bounds. Empty text returns
		/// Rectangle.Empty.
		/// </summary>
		private static Rectangle DrawText(Graphics _g, Rectangle _icc, int _sx, int _sy, int _ox, int _oy, RichLabelItem _item, object _data, RichItemGetContentHandlerConfig _args, bool _checked)
		{
			SmoothingMode smoothingMode = _g.SmoothingMode;
			TextRenderingHint textRenderingHint = _g.TextRenderingHint;
			// A missing font is replaced on the item itself, so later paints reuse that font.
			if (_item.Font == null)
			{
				_item.Font = new Font("宋体", 9f, FontStyle.Italic);
			}
			string text = "";
			if (!string.IsNullOrEmpty(_item.DisplayMember))
			{
				text = Entity.GetComplexProperty<string>(_data, _item.DisplayMember);
			}
			// The line count measured from the raw data text is passed to content handlers, so
			// they can size or trim their output.
			int defaultLineCount = GetDefaultLineCount(_g, _icc, _item, _data, text);
			_g.SmoothingMode = SmoothingMode.HighQuality;
			// When the item has fixed Text, its measured bounds are stored in _args.Bounds, with
			// the starting y removed, before the content handler is called. CallCustomHandler
			// passes those bounds to the grid handler.
			if (!string.IsNullOrEmpty(_item.Text))
			{
				SizeF sizeF = _g.MeasureString(_item.Text, _item.Font, _icc.Width);
				Rectangle rectangle = GetRichElementBounds(_icc, _item, _sx + _ox, _sy + _oy, (int)sizeF.Width, (int)sizeF.Height, 2, (int)sizeF.Width);
				rectangle = new Rectangle(rectangle.X, rectangle.Y - _sy, rectangle.Width, rectangle.Height);
				_args.Bounds = rectangle;
			}
			string displayText = GetText(_g, _item, _data, text, defaultLineCount, _args);
			SizeF sizeF2 = _g.MeasureString(displayText, _item.Font, _icc.Width);
			int left = _sx + _ox;
			int top = _sy + _oy;
			int width = (int)sizeF2.Width;
			int height = (int)sizeF2.Height;
			// TextWidth sets a minimum width. Text narrower than it still gets a box TextWidth
			// wide.
			if (_item.TextWidth > width)
			{
				width = _item.TextWidth;
			}
			Rectangle richElementBounds = GetRichElementBounds(_icc, _item, left, top, width, height, 2, width);
			// With IsDrawWhenEmpty off, empty text paints nothing and gives no bounds, so the item
			// takes no room and creates no hot area.
			if (!_item.IsDrawWhenEmpty && string.IsNullOrEmpty(displayText))
			{
				richElementBounds = Rectangle.Empty;
				return richElementBounds;
			}
			Color borderColor = (!_checked) ? _item.BorderColor : _item.SelectedBorderColor;
			Color backColor = (!_checked) ? _item.BackColor : _item.SelectedBackColor;
			// The background colour comes from one of three sources: disabled colours win, then a
			// set mouse-over colour while the pointer is inside the stored hot area, then the
			// selected or normal colour.
			backColor = ((_item.HotArea != null && _item.HotArea.IsIn && _item.MouseOverBackColor != Color.Empty) ? _item.MouseOverBackColor : backColor);
			if (!_item.Enabled)
			{
				borderColor = _item.DisabledBorderColor;
				backColor = _item.DisabledBackColor;
			}
			// Square corners are painted with plain fills. A radius or ArcArgs switches to
			// BorderTool's arc fill and border, which also use ParentColor.
			if (_item.Radius == 0 && _item.ArcArgs == null)
			{
				if (_item.BorderWidth > 0 && borderColor != Color.Empty)
				{
					using (SolidBrush brush = new SolidBrush(borderColor))
					{
						_g.FillRectangle(brush, richElementBounds);
					}
				}
				if (backColor != Color.Empty)
				{
					using (SolidBrush brush2 = new SolidBrush(backColor))
					{
						_g.FillRectangle(brush2, richElementBounds);
					}
				}
			}
			else
			{
				Rectangle rectangle2 = new Rectangle(richElementBounds.Left, richElementBounds.Top, richElementBounds.Width, richElementBounds.Height);
				if (_item.ArcArgs == null)
				{
					BorderTool.FillArcArea(_g, rectangle2, backColor, _item.ParentColor, _item.Radius);
				}
				else
				{
					BorderTool.FillArcArea(_g, rectangle2, backColor, _item.ParentColor, _item.ArcArgs);
				}
				// The rounded border is drawn on a rectangle one pixel wider and taller than the
				// fill.
				rectangle2 = new Rectangle(rectangle2.Left, rectangle2.Top, rectangle2.Width + 1, rectangle2.Height + 1);
				if (_item.ArcArgs == null)
				{
					BorderTool.DrawArcBorder(_g, rectangle2, borderColor, _item.Radius, 1);
				}
				else
				{
					BorderTool.DrawArcBorder(_g, rectangle2, borderColor, _item.ArcArgs);
				}
			}
			if (_item.LabelType == RichLabelType.NumericSpinner && !string.IsNullOrEmpty(displayText))
			{
				DrawNumericSpinner(_g, _item, richElementBounds);
			}
			// The fore colour follows the same order of precedence, except that any disabled item
			// is drawn in silver.
			Color foreColor = (_item.HotArea != null && _item.HotArea.IsIn && _item.MouseOverForeColor != Color.Empty) ? _item.MouseOverForeColor : ((!_checked) ? _item.ForeColor : _item.SelectedForeColor);
			if (!_item.Enabled)
			{
				foreColor = Color.Silver;
			}
			// For every alignment, the layout box starts at the element's left edge and
			// StringAlignment does the aligning.
			left = 0;
			top = 0;
			sizeF2 = _g.MeasureString(displayText, _item.Font, richElementBounds.Width);
			if (_item.TextWidth > width)
			{
				width = _item.TextWidth;
			}
			StringAlignment alignment = StringAlignment.Near;
			switch (_item.TextHorizontalAlign)
			{
			case TextHorizontalAlign.Center:
				left = richElementBounds.Left;
				alignment = StringAlignment.Center;
				break;
			case TextHorizontalAlign.Right:
				left = richElementBounds.Left;
				alignment = StringAlignment.Far;
				break;
			default:
				left = richElementBounds.Left;
				break;
			}
			if (_item.TextVerticalAlign == TextVerticalAlign.Middle)
			{
				// Middle alignment centres the measured text height. For example, a box 30 high
				// with text 14 high gives an offset of (30 - 14) / 2 = 8.
				int verticalOffset = (int)((float)richElementBounds.Height - sizeF2.Height) / 2;
				top = richElementBounds.Top + verticalOffset;
			}
			else
			{
				top = richElementBounds.Top;
			}
			// The text never starts above the container's top edge.
			if (top < _icc.Top)
			{
				top = _icc.Top;
			}
			_g.TextRenderingHint = _item.Quality;
			// The width of the layout box is the item's Width when set, otherwise TextWidth when
			// positive, otherwise the element width.
			if (_item.Width == 0)
			{
				width = ((_item.TextWidth > 0) ? _item.TextWidth : richElementBounds.Width);
			}
			else
			{
				width = _item.Width;
			}
			StringFormat format = new StringFormat
			{
				Alignment = alignment
			};
			Rectangle layoutRectangle = new Rectangle(left + _item.TextOffsetX, top + _item.TextOffsetY, width, richElementBounds.Height);
			using (SolidBrush brush3 = new SolidBrush(foreColor))
			{
				_g.DrawString(displayText, _item.Font, brush3, layoutRectangle, format);
			}
			format.Dispose();
			_g.SmoothingMode = smoothingMode;
			_g.TextRenderingHint = textRenderingHint;
			if (!string.IsNullOrEmpty(displayText))
			{
				return richElementBounds;
			}
			return Rectangle.Empty;
		}
		/// <summary>
		/// Paints the spinner chrome inside the text element. A filled text box sits between the
		/// buttons, inset by one pixel, with vertical separator lines at its edges. Each button's
		/// text is centred in its ButtonWidth slot.
		/// </summary>
		private static void DrawNumericSpinner(Graphics _g, RichLabelItem _item, Rectangle _irect)
		{
			Rectangle rectangle = Rectangle.Empty;
			RichSpinnerData numericSpinner = _item.NumericSpinner;
			Color color = _item.Enabled ? numericSpinner.TextBoxBackColor : numericSpinner.DisabledTextBoxBackColor;
			// For example, a width of 100 with a ButtonWidth of 20 gives a box at Left + 20 that
			// is 100 - 40 - 2 = 58 wide.
			int width = _irect.Width - 2 * numericSpinner.ButtonWidth - 2;
			rectangle = new Rectangle(_irect.Left + numericSpinner.ButtonWidth, _irect.Top + 1, width, _irect.Height - 2);
			using (SolidBrush brush = new SolidBrush(color))
			{
				_g.FillRectangle(brush, rectangle);
			}
			using (Pen pen = new Pen(_item.Enabled ? _item.BorderColor : Color.FromArgb(210, 210, 210), 1f))
			{
				int x = rectangle.Left;
				int y = rectangle.Top;
				int x2 = rectangle.Left;
				int bottom = rectangle.Top + _irect.Height - 1;
				_g.DrawLine(pen, x, y, x2, bottom);
				x = rectangle.Right;
				y = rectangle.Top;
				x2 = rectangle.Right;
				bottom = rectangle.Top + _irect.Height - 1;
				_g.DrawLine(pen, x, y, x2, bottom);
			}
			using (SolidBrush brush2 = new SolidBrush(_item.Enabled ? numericSpinner.ButtonForeColor : Color.Silver))
			{
				if (!string.IsNullOrEmpty(numericSpinner.LeftButtonText))
				{
					Rectangle rectangle2 = new Rectangle(_irect.Left, _irect.Top, numericSpinner.ButtonWidth, rectangle.Height);
					SizeF sizeF = _g.MeasureString(numericSpinner.LeftButtonText, numericSpinner.ButtonFont);
					// The button text is centred horizontally in the button's width, and
					// vertically across the full element height.
					float x3 = (float)rectangle2.Left + ((float)numericSpinner.ButtonWidth - sizeF.Width) / 2f;
					float y2 = (float)rectangle2.Top + ((float)_irect.Height - sizeF.Height) / 2f;
					_g.DrawString(numericSpinner.LeftButtonText, numericSpinner.ButtonFont, brush2, x3, y2);
				}
				if (!string.IsNullOrEmpty(numericSpinner.RightButtonText))
				{
					Rectangle rectangle3 = new Rectangle(_irect.Right - numericSpinner.ButtonWidth, _irect.Top, numericSpinner.ButtonWidth, rectangle.Height);
					SizeF sizeF2 = _g.MeasureString(numericSpinner.RightButtonText, numericSpinner.ButtonFont);
					float x4 = (float)rectangle3.Left + ((float)numericSpinner.ButtonWidth - sizeF2.Width) / 2f;
					float y3 = (float)rectangle3.Top + ((float)_irect.Height - sizeF2.Height) / 2f;
					_g.DrawString(numericSpinner.RightButtonText, numericSpinner.ButtonFont, brush2, x4, y3);
				}
			}
		}
		/// <summary>
		/// Gets the image from the data member, then lets the default-content logic and any
		/// GetContentHandler replace it. A null result is swapped for a blank bitmap, sized from
		/// the item's dimensions or 16 when those are zero, so the element still takes room and can
		/// carry a hot area.
		/// </summary>
		private static Rectangle DrawImage(Graphics _g, Rectangle _srect, int _sx, int _sy, int _ox, int _oy, RichLabelItem _item, object _data, RichItemGetContentHandlerConfig _args, bool _checked)
		{
			// A bottom margin of -9999 counts as 0. The value is subtracted from the container
			// height for Top-docked images.
			int num = (_item.BottomMargin != -9999) ? _item.BottomMargin : 0;
			Image image = GraphicsTool.GetImageByData(_data, _item.DisplayMember);
			image = (GetImage_Default(_g, _item, _data, image, _args) as Image);
			if (_args.GetContentHandler != null)
			{
				image = (CallCustomHandler(_g, _item, image, 0, _args) as Image);
			}
			bool blank = image == null;
			if (image == null)
			{
				image = new Bitmap((_item.Width == 0) ? 16 : _item.Width, (_item.Height == 0) ? 16 : _item.Height);
			}
			// Top-docked images stretch to the container's width. Other docks use the image's own
			// pixel size.
			int width = (_item.Dock == ContentItemDockStyle.Top) ? _srect.Width : image.Width;
			int height = (_item.Dock == ContentItemDockStyle.Top) ? (_srect.Height - num) : image.Height;
			Rectangle richElementBounds = GetRichElementBounds(_srect, _item, _sx + _ox, _sy + _oy, width + 1, height, 0);
			_g.DrawImage(image, richElementBounds);
			// The drawn bounds are stored in the image's Tag.
			image.Tag = richElementBounds;
			// Only the placeholder bitmap created here is disposed. Images supplied by data or by
			// handlers are left to their owners.
			if (blank)
			{
				image.Dispose();
			}
			return richElementBounds;
		}
		/// <summary>
		/// Draws a circular badge with the resolved value. The bounds come from the item's Width
		/// and Height and are returned even when no badge is drawn.
		/// </summary>
		private static Rectangle DrawTip(Graphics _g, Rectangle _srect, int _sx, int _sy, int _ox, int _oy, RichLabelItem _item, object _data, RichItemGetContentHandlerConfig _args, bool _checked)
		{
			string value = Entity.GetValue<string>(_data, _item.DisplayMember);
			value = GetText(_g, _item, _data, value, 1, _args);
			Rectangle richElementBounds = GetRichElementBounds(_srect, _item, _sx + _ox, _sy + _oy, _item.Width, _item.Height, 0);
			bool show = false;
			switch (_item.LabelType)
			{
			case RichLabelType.NumericTip:
				// A NumericTip is hidden when its value is empty or a number that is not positive.
				// For example, "0" is hidden, while "3" and "abc" are shown.
				show = (!string.IsNullOrEmpty(value) && (!NumericTool.IsNumeric(value, true) || decimal.Parse(value) > 0m));
				break;
			case RichLabelType.TextTip:
				show = !string.IsNullOrEmpty(value);
				break;
			}
			if (show)
			{
				IconProvider.DrawCircleTip(_g, richElementBounds, _item.BorderWidth, _item.BorderColor, _item.ForeColor, _item.BackColor, _item.Font, value, _item.TextOffsetX, _item.TextOffsetY);
			}
			return richElementBounds;
		}
		/// <summary>
		/// Places an element of the given size by its dock style. Fill and Top follow the layout
		/// cursor (_ox, _oy), and every other style anchors to an edge or centre of _icc. _ow
		/// widens the box, and _tw is the width used to centre Bottom_Center. The item's Width,
		/// Height, BottomMargin and offset values then override or adjust the size.
		/// </summary>
		private static Rectangle GetRichElementBounds(Rectangle _icc, RichLabelItem _item, int _ox, int _oy, int _width, int _height, int _ow, int _tw = 0)
		{
			Rectangle rectangle = default(Rectangle);
			if (_item.Dock == ContentItemDockStyle.Fill)
			{
				if (_item.IsFillHeight)
				{
					// IsFillHeight stretches a Fill element to the container height minus the
					// item's vertical offset.
					_height = _icc.Height - _item.OffsetY;
				}
				rectangle = new Rectangle(_ox + _item.OffsetX, _oy + _item.OffsetY, _width + _ow, _height);
			}
			else if (_item.Dock == ContentItemDockStyle.Top)
			{
				rectangle = new Rectangle(_ox + _item.OffsetX, _oy + _item.OffsetY, _width + _ow, _height);
			}
			else if (_item.Dock == ContentItemDockStyle.Top_Left)
			{
				int x = _icc.Left + _item.OffsetX;
				int y = _icc.Top + _item.OffsetY;
				rectangle = new Rectangle(x, y, _width + _ow, _height);
			}
			else if (_item.Dock == ContentItemDockStyle.Top_Center)
			{
				// Centring is clamped at the left edge. With a container 100 wide, a width of 40
				// gives an offset of 30, and a width of 120 gives 0 instead of -10.
				int centerOffset = (_icc.Width - _width) / 2;
				if (centerOffset < 0)
				{
					centerOffset = 0;
				}
				int x2 = _icc.Left + centerOffset + _item.OffsetX;
				int y2 = _icc.Top + _item.OffsetY;
				rectangle = new Rectangle(x2, y2, _width + _ow, _height);
			}
			else if (_item.Dock == ContentItemDockStyle.Top_Right)
			{
				int x3 = _icc.Right - _width + _item.OffsetX;
				int y3 = _icc.Top + _item.OffsetY;
				rectangle = new Rectangle(x3, y3, _width + _ow, _height);
			}
			else if (_item.Dock == ContentItemDockStyle.Center)
			{
				int x4 = _icc.Left + (_icc.Width - _width) / 2 + _item.OffsetX;
				int y4 = _icc.Top + (_icc.Height - _height) / 2 + _item.OffsetY;
				rectangle = new Rectangle(x4, y4, _width + _ow, _height);
			}
			else if (_item.Dock == ContentItemDockStyle.Bottom)
			{
				int x5 = _icc.Left + _item.OffsetX;
				int y5 = _icc.Bottom - _height + _item.OffsetY;
				rectangle = new Rectangle(x5, y5, _icc.Width + _item.OffsetWidth, _height + _item.OffsetHeight);
			}
			else if (_item.Dock == ContentItemDockStyle.Bottom_Left)
			{
				int x6 = _icc.Left + _item.OffsetX;
				int y6 = _icc.Bottom - _height + _item.OffsetY;
				rectangle = new Rectangle(x6, y6, _width + _ow, _height);
			}
			else if (_item.Dock == ContentItemDockStyle.Bottom_Center)
			{
				int centerOffset = (_icc.Width - _tw) / 2;
				if (centerOffset < 0)
				{
					centerOffset = 0;
				}
				int x7 = _icc.Left + centerOffset + _item.OffsetX;
				int y7 = _icc.Bottom - _height + _item.OffsetY;
				rectangle = new Rectangle(x7, y7, _width + _ow, _height);
			}
			else if (_item.Dock == ContentItemDockStyle.Bottom_Right)
			{
				int x8 = _icc.Right - _width + _item.OffsetX;
				int y8 = _icc.Bottom - _height + _item.OffsetY;
				rectangle = new Rectangle(x8, y8, _width + _ow, _height);
			}
			else if (_item.Dock == ContentItemDockStyle.Middle_Left)
			{
				int x9 = _icc.Left + _item.OffsetX;
				int y9 = _icc.Top + (_icc.Height - _height) / 2 + _item.OffsetY;
				rectangle = new Rectangle(x9, y9, _width + _ow, _height);
			}
			else if (_item.Dock == ContentItemDockStyle.Middle_Right)
			{
				int x10 = _icc.Right - _width + _item.OffsetX;
				int y10 = _icc.Top + (_icc.Height - _height) / 2 + _item.OffsetY;
				rectangle = new Rectangle(x10, y10, _width + _ow, _height);
			}
			int width = rectangle.Width;
			// A positive item Width or Height replaces the computed size, and OffsetWidth and
			// OffsetHeight are then added.
			if (_item.Width > 0)
			{
				width = _item.Width;
			}
			width += _item.OffsetWidth;
			int height = rectangle.Height;
			if (_item.Height > 0)
			{
				height = _item.Height;
				// A fixed height on a Bottom-docked item moves the element so its bottom edge
				// still meets the container bottom.
				if (_item.Dock == ContentItemDockStyle.Bottom)
				{
					rectangle = new Rectangle(rectangle.Left + _item.OffsetX, _icc.Bottom - height + _item.OffsetY, rectangle.Width + _item.OffsetWidth, rectangle.Height + _item.OffsetHeight);
				}
			}
			else if (_item.BottomMargin != -9999)
			{
				height = _icc.Height - _item.BottomMargin;
			}
			height += _item.OffsetHeight;
			rectangle = new Rectangle(rectangle.Left, rectangle.Top, width, height);
			return rectangle;
		}
		private static string GetText(Graphics _g, RichLabelItem _item, object _data, string _defaultText, int _defaultLineCount, RichItemGetContentHandlerConfig _args)
		{
			string text = "";
			// Text and NumericTip go through the plain path. List, NumericSpinner and TextTip go
			// through the list path, which can read a child member.
			text = ((_item.LabelType == RichLabelType.Text || _item.LabelType == RichLabelType.NumericTip) ? GetText_Default(_g, _item, _data, _defaultText, _defaultLineCount, _args) : GetText_List(_g, _item, _data, _defaultText, _defaultLineCount, _args));
			// For example, a MaxLength of 5 turns "abcdefgh" into "abcde…".
			if (_item.MaxLength > 0 && text.Length > _item.MaxLength)
			{
				text = text.Substring(0, _item.MaxLength) + "…";
			}
			return text;
		}
		private static string GetText_Default(Graphics _g, RichLabelItem _item, object _data, string _defaultText, int _defaultLineCount, RichItemGetContentHandlerConfig _args)
		{
			string text = "";
			// With IsDefaultContent the data text is used as it is. Otherwise the caller's content
			// handler supplies it, and a null result from the handler leaves the text empty.
			if (_item.IsDefaultContent)
			{
				text = _defaultText;
			}
			else if (_args != null && _args.Caller != null)
			{
				object obj = CallCustomHandler(_g, _item, _defaultText, _defaultLineCount, _args);
				if (obj != null)
				{
					text = obj.ToString();
				}
			}
			// Format is a template in which "{0}" is replaced. For example, "({0})" with "7" gives
			// "(7)". Empty text is not formatted.
			if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(_item.Format))
			{
				text = _item.Format.Replace("{0}", text);
			}
			return text;
		}
		private static string GetText_List(Graphics _g, RichLabelItem _item, object _data, string _defaultText, int _defaultLineCount, RichItemGetContentHandlerConfig _args)
		{
			string text = "";
			// When both member paths are set, the default text is the child member read from the
			// object found at DisplayMember.
			if (!string.IsNullOrEmpty(_item.DisplayMember) && !string.IsNullOrEmpty(_item.ChildDisplayMember))
			{
				_defaultText = Entity.GetValueString(Entity.GetValue<object>(_data, _item.DisplayMember), _item.ChildDisplayMember);
			}
			if (_item.IsDefaultContent)
			{
				text = _defaultText;
			}
			else if (_args != null && _args.Caller != null)
			{
				object obj = CallCustomHandler(_g, _item, _defaultText, _defaultLineCount, _args);
				if (obj != null)
				{
					text = obj.ToString();
				}
			}
			if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(_item.Format))
			{
				text = _item.Format.Replace("{0}", text);
			}
			return text;
		}
		private static object GetImage_Default(Graphics _g, RichLabelItem _item, object _data, object _defaultValue, RichItemGetContentHandlerConfig _args)
		{
			if (_item.IsDefaultContent)
			{
				return _defaultValue;
			}
			object result = _defaultValue;
			// For images, the handler is consulted only when the caller passed Parameters as well.
			// Without them, the default value is kept.
			if (_args != null && _args.Caller != null && _args.Parameters != null)
			{
				result = CallCustomHandler(_g, _item, _defaultValue, 0, _args);
			}
			return result;
		}
		/// <summary>
		/// A hot area needs the item to be marked as one, enabled and visible.
		/// </summary>
		private static bool IsCreateHotArea(RichLabelItem _item)
		{
			if (_item.IsHotArea && _item.Enabled)
			{
				return _item.Visible;
			}
			return false;
		}
		private static object CallCustomHandler(Graphics _g, RichLabelItem _item, object _defaultValue, int _defaultLineCount, RichItemGetContentHandlerConfig _args)
		{
			object result = null;
			// Dispatch uses the exact runtime type name, so a caller of any other type, including
			// a subclass with a different name, gets null.
			string name = _args.Caller.GetType().Name;
			string text = name;
			if (!(text == "DataGridViewEx"))
			{
				if (text == "CheckBoxEx")
				{
					CheckBoxEx checkBoxEx = _args.Caller as CheckBoxEx;
					if (checkBoxEx.GetItemContentHandler != null)
					{
						result = checkBoxEx.GetItemContentHandler(_g, checkBoxEx, _item, checkBoxEx.Data, _defaultValue, _defaultLineCount);
					}
				}
			}
			else
			{
				DataGridViewEx dataGridViewEx = _args.Caller as DataGridViewEx;
				if (dataGridViewEx.GetCellItemContentHandler != null)
				{
					// The grid handler expects Parameters to hold the column at index 0 and the
					// cell at index 1.
					DataGridViewColumn column = _args.Parameters[0] as DataGridViewColumn;
					DataGridViewCell cell = _args.Parameters[1] as DataGridViewCell;
					result = dataGridViewEx.GetCellItemContentHandler(_g, column, cell, _item, _args.Data, _args.Value, _defaultValue, _defaultLineCount, _args.Bounds);
				}
			}
			return result;
		}
		/// <summary>
		/// Grows the element bounds by the click offset on each side, to make small targets easier
		/// to hit. A positive per-axis offset takes precedence over ClickOffset. The new area is
		/// also stored on the item, so the next paint can read IsIn for hover colours.
		/// </summary>
		private static HotArea GetHotArea(RichLabelItem _item, Rectangle _rect)
		{
			int clickOffsetX = (_item.ClickOffsetX > 0) ? _item.ClickOffsetX : _item.ClickOffset;
			int clickOffsetY = (_item.ClickOffsetY > 0) ? _item.ClickOffsetY : _item.ClickOffset;
			int left = _rect.X - clickOffsetX;
			// Clamping moves the origin to 0 but keeps the full grown size. For example, x = 3
			// with an offset of 5 gives left 0 and a width of _rect.Width + 10.
			if (left < 0)
			{
				left = 0;
			}
			int top = _rect.Y - clickOffsetY;
			if (top < 0)
			{
				top = 0;
			}
			Rectangle rectangle = new Rectangle(left, top, _rect.Width + 2 * clickOffsetX, _rect.Height + 2 * clickOffsetY);
			HotArea result = new HotArea
			{
				Action = _item.Name,
				Config = _item,
				Bounds = rectangle
			};
			_item.HotArea = result;
			return result;
		}
		/// <summary>
		/// Estimates how many lines the text wraps to at the container width by dividing its
		/// measured height by the height of one fixed sample line, rounding up. For example, a
		/// ratio of 2.5 gives 3 and 2.0 gives 2. A null font counts as 1.
		/// </summary>
		private static int GetDefaultLineCount(Graphics _g, Rectangle _icc, RichLabelItem _item, object _data, string _defaultText)
		{
			if (_item.Font == null)
			{
				return 1;
			}
			SizeF sizeF = _g.MeasureString(_defaultText, _item.Font, _icc.Width);
			SizeF sizeF2 = _g.MeasureString("P高", _item.Font, _icc.Width);
			float num = sizeF.Height / sizeF2.Height;
			if ((int)num != num)
			{
				return (int)num + 1;
			}
			return (int)num;
		}
	}
	/// <summary>
	/// Result of DrawRichLabel: the vertical space taken by completed rows, and the hot areas
	/// created during that paint.
	/// </summary>
	[Serializable]
	public class RichItemsDrawResult
	{
		public int OffsetY
		{
			get;
			set;
		}
		public List<HotArea> HotAreas
		{
			get;
			set;
		}
	}
}
