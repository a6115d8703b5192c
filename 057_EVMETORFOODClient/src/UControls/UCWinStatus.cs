/*
 * Draws and runs a strip of three window buttons: minimize, maximize/restore and close. Each
 * button is a picture box placed in one column of a single-row table. Each picture box has its own
 * Paint handler that draws its glyph with the shared green pen, inset by _borderSize from the
 * paint rectangle. Hovering a button sets a background image, and leaving clears it. Clicks act on
 * the form that hosts the control, so the control must sit on a form for them to do anything.
 */
using EVMETOR.FOOD.Client.Properties;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using EVMETOR.FOOD.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.UControls
{
	public class UCWinStatus : UserControl
	{
		/// <summary>
		/// A two-pixel pen shared by all three Paint handlers, so the glyphs always match in colour
		/// and thickness.
		/// </summary>
		private Pen _pen = new Pen(Color.FromArgb(54, 123, 16), 2f);

		/// <summary>
		/// Inset in pixels from every edge of the paint rectangle. With an 18-pixel-high area, the
		/// glyphs span rows 5 to 13.
		/// </summary>
		private int _borderSize = 5;

		private IContainer components;

		private EVMETOR.Renbenor.ExControls.PictureBoxEx picMin;

		private EVMETOR.Renbenor.ExControls.PictureBoxEx picMax;

		private EVMETOR.Renbenor.ExControls.PictureBoxEx picClose;

		private EVMETOR.Renbenor.ExControls.TableLayoutPanelEx tableLayoutPanelEx1;

		public UCWinStatus()
		{
			this.InitializeComponent();
		}

		private void picMin_Paint(object sender, PaintEventArgs e)
		{
			Point location = e.ClipRectangle.Location;
			// A horizontal line near the bottom. For a 48x18 area at the origin, it runs from
			// (5,13) to (43,13).
			int x = location.X + this._borderSize;
			Point location2 = e.ClipRectangle.Location;
			Point point = new Point(x, location2.Y + e.ClipRectangle.Height - this._borderSize);
			Rectangle clipRectangle = e.ClipRectangle;
			Point location3 = clipRectangle.Location;
			int x2 = location3.X + e.ClipRectangle.Width - this._borderSize;
			Point location4 = e.ClipRectangle.Location;
			Point point2 = new Point(x2, location4.Y + e.ClipRectangle.Height - this._borderSize);
			e.Graphics.DrawLine(this._pen, point, point2);
		}

		private void picMax_Paint(object sender, PaintEventArgs e)
		{
			Point location = e.ClipRectangle.Location;
			int x = location.X + this._borderSize;
			Point location2 = e.ClipRectangle.Location;
			// Width and height shrink by twice the inset so the border is kept on both sides. A
			// 48x18 area gives a 38x8 box at (5,5).
			Rectangle clipRectangle = new Rectangle(x, location2.Y + this._borderSize, e.ClipRectangle.Width - this._borderSize * 2, e.ClipRectangle.Height - this._borderSize * 2);
			e.Graphics.DrawRectangle(this._pen, clipRectangle);
		}

		private void picClose_Paint(object sender, PaintEventArgs e)
		{
			Point location = e.ClipRectangle.Location;
			int x = location.X + this._borderSize;
			Point location2 = e.ClipRectangle.Location;
			Point point = new Point(x, location2.Y + this._borderSize);
			Rectangle clipRectangle = e.ClipRectangle;
			Point location3 = clipRectangle.Location;
			int x2 = location3.X + e.ClipRectangle.Width - this._borderSize;
			Point location4 = e.ClipRectangle.Location;
			Point point2 = new Point(x2, location4.Y + this._borderSize);
			Rectangle clipRectangle2 = e.ClipRectangle;
			Point location5 = clipRectangle2.Location;
			int x3 = location5.X + this._borderSize;
			Point location6 = e.ClipRectangle.Location;
			Point point3 = new Point(x3, location6.Y + e.ClipRectangle.Height - this._borderSize);
			Rectangle clipRectangle3 = e.ClipRectangle;
			Point location7 = clipRectangle3.Location;
			int x4 = location7.X + e.ClipRectangle.Width - this._borderSize;
			Point location8 = e.ClipRectangle.Location;
			Point point4 = new Point(x4, location8.Y + e.ClipRectangle.Height - this._borderSize);
			// The two diagonals form an X. For a 48x18 area they are (5,5)-(43,13) and
			// (43,5)-(5,13).
			e.Graphics.DrawLine(this._pen, point, point4);
			e.Graphics.DrawLine(this._pen, point2, point3);
		}

		private void picMin_MouseEnter(object sender, EventArgs e)
		{
			this.picMin.BackgroundImage = Resources.model_select;
		}

		private void picMin_MouseLeave(object sender, EventArgs e)
		{
			this.picMin.BackgroundImage = null;
		}

		private void picMax_MouseEnter(object sender, EventArgs e)
		{
			this.picMax.BackgroundImage = Resources.model_select;
		}

		private void picMax_MouseLeave(object sender, EventArgs e)
		{
			this.picMax.BackgroundImage = null;
		}

		private void picClose_MouseEnter(object sender, EventArgs e)
		{
			this.picClose.BackgroundImage = Resources.model_select;
		}

		private void picClose_MouseLeave(object sender, EventArgs e)
		{
			this.picClose.BackgroundImage = null;
		}

		private void picMin_Click(object sender, EventArgs e)
		{
			if (base.ParentForm != null)
			{
				base.ParentForm.WindowState = FormWindowState.Minimized;
			}
		}

		private void picMax_Click(object sender, EventArgs e)
		{
			if (base.ParentForm != null)
			{
				// Any state other than Maximized, including Minimized, becomes Maximized. Only
				// Maximized returns to Normal.
				if (base.ParentForm.WindowState != FormWindowState.Maximized)
				{
					base.ParentForm.WindowState = FormWindowState.Maximized;
				}
				else
				{
					base.ParentForm.WindowState = FormWindowState.Normal;
				}
			}
		}

		private void picClose_Click(object sender, EventArgs e)
		{
			// The form closes only after the user answers Yes to a prompt naming AppInfo.AppName.
			if (base.ParentForm != null && MsgBox.ShowYesNo("是否要退出" + AppInfo.AppName + "？") == DialogResult.Yes)
			{
				base.ParentForm.Close();
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The picture boxes and table panel were built with this container, so disposing it
			// disposes them too.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The 96-pixel table splits into two 50% columns around a 0-pixel absolute middle column.
		/// picMin goes in column 0, picMax in column 1 and picClose in column 2.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.picMin = new EVMETOR.Renbenor.ExControls.PictureBoxEx(this.components);
			this.picMax = new EVMETOR.Renbenor.ExControls.PictureBoxEx(this.components);
			this.picClose = new EVMETOR.Renbenor.ExControls.PictureBoxEx(this.components);
			this.tableLayoutPanelEx1 = new EVMETOR.Renbenor.ExControls.TableLayoutPanelEx(this.components);
			((ISupportInitialize)this.picMin).BeginInit();
			((ISupportInitialize)this.picMax).BeginInit();
			((ISupportInitialize)this.picClose).BeginInit();
			this.tableLayoutPanelEx1.SuspendLayout();
			base.SuspendLayout();
			this.picMin.BackColor = Color.Transparent;
			this.picMin.BackgroundImageLayout = ImageLayout.Stretch;
			this.picMin.Dock = DockStyle.Fill;
			this.picMin.Location = new Point(0, 0);
			this.picMin.Margin = new Padding(0);
			this.picMin.Name = "picMin";
			this.picMin.Size = new Size(47, 18);
			this.picMin.TabIndex = 0;
			this.picMin.TabStop = false;
			this.picMin.MouseLeave += new EventHandler(picMin_MouseLeave);
			this.picMin.Click += new EventHandler(picMin_Click);
			this.picMin.Paint += new PaintEventHandler(picMin_Paint);
			this.picMin.MouseEnter += new EventHandler(picMin_MouseEnter);
			this.picMax.BackColor = Color.Transparent;
			this.picMax.BackgroundImageLayout = ImageLayout.Stretch;
			this.picMax.Dock = DockStyle.Fill;
			this.picMax.Location = new Point(47, 0);
			this.picMax.Margin = new Padding(0);
			this.picMax.Name = "picMax";
			this.picMax.Size = new Size(1, 18);
			this.picMax.TabIndex = 1;
			this.picMax.TabStop = false;
			this.picMax.MouseLeave += new EventHandler(picMax_MouseLeave);
			this.picMax.Click += new EventHandler(picMax_Click);
			this.picMax.Paint += new PaintEventHandler(picMax_Paint);
			this.picMax.MouseEnter += new EventHandler(picMax_MouseEnter);
			this.picClose.BackColor = Color.Transparent;
			this.picClose.BackgroundImageLayout = ImageLayout.Stretch;
			this.picClose.Dock = DockStyle.Fill;
			this.picClose.Location = new Point(47, 0);
			this.picClose.Margin = new Padding(0);
			this.picClose.Name = "picClose";
			this.picClose.Size = new Size(49, 18);
			this.picClose.TabIndex = 2;
			this.picClose.TabStop = false;
			this.picClose.MouseLeave += new EventHandler(picClose_MouseLeave);
			this.picClose.Click += new EventHandler(picClose_Click);
			this.picClose.Paint += new PaintEventHandler(picClose_Paint);
			this.picClose.MouseEnter += new EventHandler(picClose_MouseEnter);
			this.tableLayoutPanelEx1.ColumnCount = 3;
			this.tableLayoutPanelEx1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.tableLayoutPanelEx1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 0f));
			this.tableLayoutPanelEx1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.00001f));
			this.tableLayoutPanelEx1.Controls.Add(this.picMin, 0, 0);
			this.tableLayoutPanelEx1.Controls.Add(this.picClose, 2, 0);
			this.tableLayoutPanelEx1.Controls.Add(this.picMax, 1, 0);
			this.tableLayoutPanelEx1.Dock = DockStyle.Fill;
			this.tableLayoutPanelEx1.Location = new Point(0, 0);
			this.tableLayoutPanelEx1.Margin = new Padding(0);
			this.tableLayoutPanelEx1.Name = "tableLayoutPanelEx1";
			this.tableLayoutPanelEx1.RowCount = 1;
			this.tableLayoutPanelEx1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.tableLayoutPanelEx1.Size = new Size(96, 18);
			this.tableLayoutPanelEx1.TabIndex = 3;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.BackColor = Color.Transparent;
			base.Controls.Add(this.tableLayoutPanelEx1);
			base.Margin = new Padding(0);
			base.Name = "UCWinStatus";
			base.Size = new Size(96, 18);
			((ISupportInitialize)this.picMin).EndInit();
			((ISupportInitialize)this.picMax).EndInit();
			((ISupportInitialize)this.picClose).EndInit();
			this.tableLayoutPanelEx1.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
