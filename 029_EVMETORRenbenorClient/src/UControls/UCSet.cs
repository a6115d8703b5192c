/*
 * One row of a column settings list: the title label holds the row's 1-based position, checkboxes
 * mark the column as shown and printed, and text boxes hold its caption and width. Hidden labels
 * carry the column code and format, so they travel with the row. The arrow images swap the row
 * with its neighbour in the parent's Controls collection and renumber both titles, so titles must
 * equal child index plus one.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.UControls
{
	/// <summary>
	/// 此标识用于报表栏目调整
	/// </summary>
	public partial class UCSet : UserControl
	{
		private bool _isItemColunnEnable = true;

		public UCSet(string titleparam, bool isSelectparam, string defaultHeaderparam, string modHeaderparam, string modWidthparam, string oldCode, string format, bool isPrint, bool isSheet)
		{
			InitializeComponent();
			this.title = titleparam;
			this.isSelect = isSelectparam;
			this.isPrint = isPrint;
			this.defaultHeader = defaultHeaderparam;
			this.modHeader = modHeaderparam;
			this.modWidth = modWidthparam;
            this.colCode = oldCode;
            this.colFormat = format;
			if (isSheet)
			{
				// In sheet mode the item_no column cannot be deselected and the print checkbox is
				// hidden for every row.
				if (oldCode.Trim().Equals("item_no"))
				{
					this.cboSelect.Enabled = false;
				}
				this.cboPrint.Visible = false;
			} 
            if (defaultHeaderparam.Equals("收银员名称") || defaultHeaderparam.Equals("缴款名称"))
            {
                this.cboSelect.Visible = false;
            }
		}

		public string title
		{
			set { this.lblText.Text = value; }
			get { return this.lblText.Text; }
		}

		public bool isSelect
		{
			set { this.cboSelect.Checked = value; }
			get { return this.cboSelect.Checked; }
		}
		public bool IsItemColunnEnable
		{
			set { _isItemColunnEnable = value; }
			get { return _isItemColunnEnable; }
		}

		public bool isPrint
		{
			set { this.cboPrint.Checked = value; }
			get { return this.cboPrint.Checked; }
		}

		public string defaultHeader
		{
			set { this.lblContext.Text = value; }
			get { return this.lblContext.Text; }
		}
		public string modHeader
		{
			set { this.txtHeader.Text = value; }
			get { return this.txtHeader.Text; }
		}
		public string modWidth
		{
			set { this.txtWidth.Text = value; }
			get { return this.txtWidth.Text; }
		}

        public string colCode
        {
            set { this.lblCode.Text = value; }
            get { return this.lblCode.Text; }
        }

        public string colFormat
        {
            set { this.lblFormat.Text = value; }
            get { return this.lblFormat.Text; }
        }

		private void picBox_MoveUp_Click(object sender, EventArgs e)
		{
			// The title is the row number; for title "3" the row above (child 1) gets title "3",
			// this row moves to child 1 and becomes "2".
			int oldIndex = SIString.TryInt(this.title);
			// Moving to the top hides this row's up arrow and shows it on the row that moves down.
			if (oldIndex == 2)
			{
				this.picBox_MoveUp.Visible = false;
				((UCSet)this.Parent.Controls[oldIndex - 2]).picBox_MoveUp.Visible = true;
			}
			// Leaving the bottom row gives this row the down arrow and hides it on the row that
			// takes the last place.
			if (oldIndex == this.Parent.Controls.Count)
			{
				this.picBox_MoveDown.Visible = true;
				((UCSet)this.Parent.Controls[oldIndex - 2]).picBox_MoveDown.Visible = false;
			}
            ((UCSet)this.Parent.Controls[oldIndex - 2]).title = oldIndex.ToString();
			this.Parent.Controls.SetChildIndex(this, oldIndex - 2);
			this.title = (oldIndex - 1).ToString();
		}

		private void picBox_MoveDown_Click(object sender, EventArgs e)
		{
			int oldIndex = SIString.TryInt(this.title);
			// Moving off the top gives this row the up arrow and hides it on the row that becomes
			// first.
			if (oldIndex == 1)
			{
				this.picBox_MoveUp.Visible = true;
				((UCSet)this.Parent.Controls[oldIndex]).picBox_MoveUp.Visible = false;
			}
			// Moving into the last place hides this row's down arrow and shows it on the row that
			// moves up.
			if (oldIndex == this.Parent.Controls.Count - 1)
			{
				this.picBox_MoveDown.Visible = false;
				((UCSet)this.Parent.Controls[oldIndex]).picBox_MoveDown.Visible = true;
			}
			((UCSet)this.Parent.Controls[oldIndex]).title = oldIndex.ToString();
			this.Parent.Controls.SetChildIndex(this, oldIndex);
			this.title = (oldIndex + 1).ToString();
		}

		private void txtWidth_TextChanged(object sender, EventArgs e)
		{
			// Any text that SIString.TryDec reads as zero or less is set to "0".
			if (SIString.TryDec(txtWidth.Text) <= 0)
			{
				txtWidth.Text = "0";
			}
			// Values above 1000 or longer than four characters become "1000", so "100.5" is set to
			// 1000. The reset text fires this handler again, and "0" and "1000" then pass
			// unchanged.
			if (SIString.TryDec(txtWidth.Text) > 1000 ||  txtWidth.Text.Length > 4)
			{
				txtWidth.Text = "1000";
			}
		}
	}
}
