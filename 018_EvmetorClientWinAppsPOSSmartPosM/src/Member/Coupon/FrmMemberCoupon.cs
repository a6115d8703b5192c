/*
 * Shows a member's coupons as rounded cards in a paged grid and offers a usage-rule popup for the
 * selected coupon. On load the grid is styled with ColumnCount card columns, the coupon list from
 * MemberData is handed to the processor, and the paging buttons and empty-list label are synced.
 * Each card column holds five drawn items whose text GetCellItemContent supplies by item name from
 * the MemberCoupon in the cell. The grid's cell clicks and the buttons page or close the dialog,
 * then re-run SetEnabled so the buttons match which rows are visible.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.ListView;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPos.Properties;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Coupon
{
	public class FrmMemberCoupon : FlatMaskBase
	{
		/// <summary>
		/// Number of coupon cards per grid row; it defaults to 1 and is read only when SetGridStyle
		/// runs, so it must be set before the form loads.
		/// </summary>
		private int m_columnCount = 1;

		public FrmMemberCouponProcessor processor;

		private IContainer components;

		private Label label1;

		private Panel dgcc;

		private Label lblEmpty;

		public DataGridViewEx dg;

		private ButtonEx btnPrevious;

		private ButtonEx btnNext;

		private ButtonEx btnCancel;

		private ButtonEx btnConfirm;

		public int ColumnCount
		{
			get
			{
				return m_columnCount;
			}
			set
			{
				m_columnCount = value;
			}
		}

		/// <summary>
		/// Holds the coupons shown. When it is null or has no CouponList, no data is loaded and the
		/// empty-list label stays visible.
		/// </summary>
		public MemberData MemberData { get; set; }

		public FrmMemberCoupon()
		{
			InitializeComponent();
			// Created after InitializeComponent so the processor is built against a form whose
			// controls already exist.
			processor = new FrmMemberCouponProcessor(this);
		}

		/// <summary>
		/// Order matters: InitFace sets MinRowHeight to 146 and builds the columns before InitData
		/// fills rows. Paging divides by MinRowHeight, which is 0 until then.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			InitFace();
			InitData();
			SetEnabled();
		}

		public void InitData()
		{
			if (MemberData != null && MemberData.CouponList != null)
			{
				processor.ShowData(MemberData.CouponList);
			}
		}

		private void frm_keyUp(object sender, KeyEventArgs e)
		{
			System.Windows.Forms.Keys keyCode = e.KeyCode;
			// Only Escape gets past this test; Return already fails the second condition, and
			// every other key returns as well.
			if (keyCode == System.Windows.Forms.Keys.Return || keyCode != System.Windows.Forms.Keys.Escape)
			{
				return;
			}
			base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		private void buttons_click(object sender, EventArgs e)
		{
			// Logs the control's name and caption before acting, for every button wired to this
			// handler.
			GLog.Instance.WriteLog($"点击[{(sender as Control).Name}]按钮[{(sender as Control).Text}]:" + "FrmCoupon", GLogEnum.Info);
			switch ((sender as Control).Name)
			{
			case "btnPrevious":
				// Page size is the number of whole rows that fit: at the designed grid height of
				// 320, 320 / 146 = 2 rows per step.
				dg.FixPageUp(dg.Height / dg.MinRowHeight);
				break;
			case "btnNext":
				dg.FixPageDown(dg.Height / dg.MinRowHeight);
				break;
			case "btnConfirm":
				base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				break;
			case "btnCancel":
				base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				break;
			}
			// Each click redraws the grid and then recomputes the paging buttons from the new
			// scroll position.
			dg.Refresh();
			SetEnabled();
		}

		/// <summary>
		/// Selecting a card only changes drawing and visibility, so redrawing and re-syncing the
		/// buttons is all that is needed.
		/// </summary>
		private void dg_cellClick(object sender, DataGridViewCellEventArgs e)
		{
			dg.Refresh();
			SetEnabled();
		}

		private void InitFace()
		{
			SetGridStyle();
			SetEnabled();
		}

		/// <summary>
		/// Replaces most of the designer's grid settings with a card list view. Rows are 146 high,
		/// headers are hidden, and one rich-label column is created per ColumnCount.
		/// </summary>
		private void SetGridStyle()
		{
			int columnCount = ColumnCount;
			DataGridViewEx gridView = dg;
			gridView.Columns.Clear();
			gridView.CrossColumns.Clear();
			gridView.ViewMode = GridViewMode.ListViewMode;
			gridView.VirtualMode = true;
			gridView.ScrollBars = ScrollBars.None;
			gridView.SuppressKeyPress = true;
			gridView.IsRepairBorder = true;
			gridView.RowHeadersVisible = false;
			gridView.AutoGenerateColumns = false;
			gridView.AllowUserToAddRows = false;
			gridView.AllowUserToResizeColumns = false;
			gridView.AllowUserToResizeRows = false;
			gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			gridView.MultiSelect = false;
			gridView.HideSelection = false;
			gridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
			gridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			gridView.IsDrawCellOutBorder = true;
			gridView.ShowCellToolTips = false;
			DataGridViewRow rowTemplate = gridView.RowTemplate;
			// One chained assignment gives the list item height, the minimum row height and the
			// row template the same 146.
			int num = (gridView.ListViewItemParameters.Height = (gridView.MinRowHeight = 146));
			rowTemplate.Height = num;
			gridView.TextQuality = TextRenderingHint.SystemDefault;
			((Control)gridView).Font = new Font("微软雅黑", 12f);
			gridView.BackgroundColor = Color.White;
			gridView.CellBorderColor = Color.FromArgb(220, 220, 220);
			gridView.RowsDefaultCellStyle.BackColor = Color.White;
			gridView.CellBorderWidth = 1;
			gridView.SelectedCellBorderColor = Color.FromArgb(220, 220, 220);
			gridView.SelectedCellBorderWidth = 1;
			gridView.IsIgnoreCurrentCellBackground = true;
			gridView.ColumnHeadersVisible = false;
			gridView.ColumnHeadersHeight = 22;
			gridView.ColumnHeaderRowCount = ColumnCount;
			gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			gridView.CellBorderStyle = DataGridViewCellBorderStyle.None;
			gridView.ListViewItemParameters.Space = 8;
			gridView.ListViewItemParameters.Radius = 12;
			gridView.DisableForeColor = Color.Gray;
			gridView.DisableBackColor = Color.White;
			gridView.DisableBorderWidth = 5;
			gridView.DisableCircleScale = 5;
			gridView.DisableFont = new Font("微软雅黑", 24f, FontStyle.Bold);
			gridView.IsRepairBorder = true;
			gridView.RepairBottomLineColor = Color.Empty;
			gridView.RepairBottomLineOffsetY = -43;
			gridView.BeforeButtonClick = dg_buttonClick;
			// The grid calls these handlers back while drawing: item text comes from
			// GetCellItemContent and border colors from GetCellBorderColor.
			gridView.GetCellItemContentHandler = GetCellItemContent;
			gridView.CellFormatting += dg_cellFormatting;
			gridView.GetCellBorderColorHandler = GetCellBorderColor;
			for (int i = 0; i < columnCount; i++)
			{
				DataGridViewRichLabelColumnEx dataGridViewRichLabelColumnEx = new DataGridViewRichLabelColumnEx();
				dataGridViewRichLabelColumnEx.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				dataGridViewRichLabelColumnEx.CellPadding = new Padding(6);
				dataGridViewRichLabelColumnEx.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				// Columns bind to properties named C0, C1 and so on. Each item's DisplayMember is
				// built from this name, for example "C0.CouponName".
				dataGridViewRichLabelColumnEx.DataPropertyName = "C" + i;
				dataGridViewRichLabelColumnEx.ReadOnly = true;
				gridView.CrossColumns.Add(dataGridViewRichLabelColumnEx);
				SetCellItems(dataGridViewRichLabelColumnEx);
			}
			gridView.CreateStyleColumns();
		}

		/// <summary>
		/// The empty label is hidden only when MemberData has a non-empty CouponList. The arrows
		/// are enabled only when the first or last row is scrolled out of view. With no rows, both
		/// arrows are disabled and the method returns early.
		/// </summary>
		public void SetEnabled()
		{
			DataGridViewEx gridView = dg;
			if (MemberData == null)
			{
				lblEmpty.Visible = true;
			}
			else if (MemberData.CouponList != null && MemberData.CouponList.Count > 0)
			{
				lblEmpty.Visible = false;
			}
			else
			{
				lblEmpty.Visible = true;
			}
			if (gridView.Rows.Count == 0)
			{
				btnPrevious.Enabled = false;
				btnNext.Enabled = false;
				return;
			}
			btnPrevious.Enabled = !gridView.Rows[0].Visible;
			btnNext.Enabled = !gridView.Rows[gridView.Rows.Count - 1].Visible;
			GC.Collect();
		}

		/// <summary>
		/// Picks the text for one card item by its Name, with the cell's value taken as a
		/// MemberCoupon. Names not listed fall back to the grid's default content.
		/// </summary>
		private object GetCellItemContent(Graphics _g, DataGridViewColumn _column, DataGridViewCell _cell, RichLabelItem _item, object _rowData, object _cellData, object _defaultData, int _defaultRowCount, Rectangle _referBounds)
		{
			MemberCoupon memberCoupon = _cellData as MemberCoupon;
			object obj = _defaultData;
			if (_defaultData != null)
			{
				_defaultData.ToString();
			}
			switch (_item.Name)
			{
			case "CouponName":
				obj = memberCoupon.CouponName;
				break;
			case "MiniConsume":
			{
				// A negative MiniConsume marks a coupon with no minimum spend. Otherwise the
				// amount is shown with two decimals, for example 50 becomes "50.00".
				if (memberCoupon.MiniConsume < 0m)
				{
					obj = "不限最低消费";
					break;
				}
				obj = string.Format("消费满{0}元可用", memberCoupon.MiniConsume.ToString(".00"));
				break;
			}
			case "TermValidity":
				// TimeSpan coupons run from CreateTime for ValidDay days. ValidDay 30 gives an end
				// date 30 days after creation, and a null ValidDay gives an end date equal to the
				// start.
				if (memberCoupon.ValidityType == ECouponValidType.TimeSpan)
				{
					obj = ("有效期:" + memberCoupon.CreateTime.ToString("yyyy-MM-dd") + " 至 " + memberCoupon.CreateTime.AddDays(memberCoupon.ValidDay ?? 0).ToString("yyyy-MM-dd"));
				}
				else
				{
					// Fixed-range coupons show ValidBeginDate to ValidEndDate, and either bound
					// that is null is shown as today.
					string[] validityParts = new string[5]
					{
						"有效期:",
						(memberCoupon.ValidBeginDate ?? DateTime.Now).ToString("yyyy-MM-dd"),
						" 至 ",
						null,
						null
					};
					DateTime? validEndDate = memberCoupon.ValidEndDate;
					validityParts[3] = (validEndDate ?? DateTime.Now).ToString("yyyy-MM-dd");
					obj = string.Concat(validityParts);
				}
				break;
			case "Value":
			{
				// Cash coupons show their Value, with null treated as 0. Other types show the
				// original price of the first entry in ItemList.
				if (memberCoupon.CouponType == ECouponType.CASH)
				{
					string arg = "￥";
					decimal valueOrDefault = memberCoupon.Value ?? 0m;
					obj = arg + valueOrDefault.ToString(".00");
					break;
				}
				string arg2 = "￥";
				decimal orignalPrice = memberCoupon.ItemList[0].OrignalPrice;
				obj = arg2 + orignalPrice.ToString(".00");
				break;
			}
			case "Type":
				obj = memberCoupon.CouponType;
				break;
			case "Status":
				obj = memberCoupon.Status;
				break;
			// Every cell button item shares this name, so its caption is returned as its content.
			case "buttons":
				obj = _item.Text;
				break;
			}
			return obj;
		}

		private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
			{
				return;
			}
		}

		/// <summary>
		/// Buttons are told apart by their Action name. Only "ViewRegulation", added by
		/// SetCellItems, opens a popup; any other button is only logged.
		/// </summary>
		private void dg_buttonClick(DataGridViewCell _cell, Button _button, int _lastCurrentIndex)
		{
			GLog.Instance.WriteLog($"点击[{_button.Name}]按钮[{_button.Text}]:" + "FrmCoupon.dg_buttonClick", GLogEnum.Info);
			if (_button.Name == "ViewRegulation")
			{
				ShowRegulation();
			}
		}

		/// <summary>
		/// Passes the grid's own color through unchanged, so no card gets a special border.
		/// </summary>
		private Color GetCellBorderColor(DataGridViewCell _cell, object _cellData, Color _color)
		{
			return _color;
		}

		/// <summary>
		/// Lays out each card: the name on the left, 155 wide. Minimum spend and validity sit at
		/// OffsetX 165, just to the right of it. The value is docked at the bottom and the rules
		/// button on the right.
		/// </summary>
		private void SetCellItems(DataGridViewRichLabelColumnEx _col)
		{
			Color empDefaultFontColor = Color.FromArgb(40, 40, 40);
			int num = 10;
			RichLabelItem richLabelItem = new RichLabelItem
			{
				Name = "CouponName",
				Dock = ContentItemDockStyle.Top,
				Quality = TextRenderingHint.AntiAlias,
				Font = new Font(((Control)dg).Font.FontFamily, 14f, FontStyle.Regular),
				ForeColor = empDefaultFontColor,
				SelectedForeColor = empDefaultFontColor,
				IsFillLine = false,
				OffsetX = 5,
				OffsetY = 0,
				DisplayMember = _col.DataPropertyName + ".CouponName",
				IsDefaultContent = false,
				Width = 155,
				Height = 120,
				RightMargin = 5,
				TextVerticalAlign = TextVerticalAlign.Center
			};
			_col.Items.Add(richLabelItem);
			richLabelItem = new RichLabelItem();
			richLabelItem.Name = "MiniConsume";
			richLabelItem.Dock = ContentItemDockStyle.BeforeFillTop;
			richLabelItem.Quality = TextRenderingHint.AntiAlias;
			richLabelItem.Font = new Font(((Control)dg).Font.FontFamily, num, FontStyle.Regular);
			richLabelItem.ForeColor = (richLabelItem.SelectedForeColor = Color.FromArgb(173, 173, 173));
			richLabelItem.IsFillLine = false;
			richLabelItem.OffsetX = 165;
			richLabelItem.OffsetY = 10;
			richLabelItem.DisplayMember = _col.DataPropertyName + ".MiniConsume";
			richLabelItem.IsDefaultContent = false;
			_col.Items.Add(richLabelItem);
			richLabelItem = new RichLabelItem
			{
				Name = "Value",
				LabelType = RichLabelType.Normal,
				Dock = ContentItemDockStyle.Bottom,
				Quality = TextRenderingHint.AntiAlias,
				Font = new Font("微软雅黑", num, FontStyle.Bold),
				ForeColor = Color.FromArgb(173, 173, 173),
				SelectedForeColor = Color.FromArgb(173, 173, 173),
				DisplayMember = _col.DataPropertyName + ".Value",
				IsFillLine = true,
				OffsetX = -15,
				OffsetY = 10,
				IsDefaultContent = false
			};
			_col.Items.Add(richLabelItem);
			richLabelItem = new RichLabelItem
			{
				Name = "TermValidity",
				LabelType = RichLabelType.Normal,
				Dock = ContentItemDockStyle.AfterFillBottom,
				Quality = TextRenderingHint.AntiAlias,
				Font = new Font("微软雅黑", num, FontStyle.Regular),
				ForeColor = Color.FromArgb(173, 173, 173),
				SelectedForeColor = Color.FromArgb(173, 173, 173),
				IsFillLine = true,
				OffsetX = 165,
				OffsetY = 0,
				IsDefaultContent = false
			};
			_col.Items.Add(richLabelItem);
			// The action text here must match the name checked in dg_buttonClick.
			RichLabelItem item = CreateCellButtonItem("ViewRegulation", "使用规则∨", 1);
			_col.Items.Add(item);
		}

		/// <summary>
		/// Builds a clickable text item docked to the right, using gray text in its normal,
		/// selected and hover states.
		/// </summary>
		private RichLabelItem CreateCellButtonItem(string _action, string _text, int _index)
		{
			RichLabelItem richLabelItem = new RichLabelItem
			{
				Name = "buttons",
				Action = _action,
				Dock = ContentItemDockStyle.Right
			};
			RichLabelItem richLabelItem3 = richLabelItem;
			RichLabelItem richLabelItem5 = richLabelItem3;
			Color color = (richLabelItem5.SelectedForeColor = (richLabelItem5.MouseOverForeColor = Color.FromArgb(173, 173, 173)));
			richLabelItem3.ForeColor = color;
			richLabelItem.LabelType = RichLabelType.Normal;
			richLabelItem.Radius = 8;
			richLabelItem.DisplayMember = "";
			richLabelItem.Font = new Font("微软雅黑", 10f, FontStyle.Regular);
			richLabelItem.Text = _text;
			richLabelItem.OffsetX = -10;
			richLabelItem.OffsetY = -10;
			richLabelItem.TextHorizontalAlign = TextHorizontalAlign.Right;
			richLabelItem.IsFillLine = false;
			richLabelItem.ClickOffsetX = 0;
			richLabelItem.ClickOffsetY = 0;
			richLabelItem.IsDefaultContent = false;
			richLabelItem.IsHotArea = true;
			return richLabelItem;
		}

		/// <summary>
		/// Opens the usage-rule dialog for the current cell's coupon; a cell value that is not a
		/// MemberCoupon yields a null CouponInfo.
		/// </summary>
		private void ShowRegulation()
		{
			FrmUsageRule frm = new FrmUsageRule
			{
				IsShowCloseButton = true,
				CouponInfo = (dg.CurrentCell.Value as MemberCoupon)
			};
			SysUIAssistor.ShowMaskFlatDialog(frm, false, null, true);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the controls and wires the button and cell-click handlers. SetGridStyle later
		/// replaces the grid's view mode, row heights and borders set here.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			GridListViewItemParameters gridListViewItemParameters = new GridListViewItemParameters();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			ListTreeViewConfig listTreeViewConfig = new ListTreeViewConfig();
			MarkSign markSign = new MarkSign();
			label1 = new Label();
			dgcc = new Panel();
			lblEmpty = new Label();
			dg = new DataGridViewEx();
			btnPrevious = new ButtonEx();
			btnNext = new ButtonEx();
			btnCancel = new ButtonEx();
			btnConfirm = new ButtonEx();
			((Control)contentPanel).SuspendLayout();
			dgcc.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dg).BeginInit();
			((Control)this).SuspendLayout();
			contentPanel.BorderColor = Color.Empty;
			((Control)contentPanel).Controls.Add(btnConfirm);
			((Control)contentPanel).Controls.Add(btnCancel);
			((Control)contentPanel).Controls.Add(btnPrevious);
			((Control)contentPanel).Controls.Add(btnNext);
			((Control)contentPanel).Controls.Add(dgcc);
			((Control)contentPanel).Controls.Add(label1);
			((Control)contentPanel).Size = new Size(466, 480);
			((Control)contentPanel).Controls.SetChildIndex(label1, 0);
			((Control)contentPanel).Controls.SetChildIndex(dgcc, 0);
			((Control)contentPanel).Controls.SetChildIndex(btnNext, 0);
			((Control)contentPanel).Controls.SetChildIndex(btnPrevious, 0);
			((Control)contentPanel).Controls.SetChildIndex(btnCancel, 0);
			((Control)contentPanel).Controls.SetChildIndex(btnConfirm, 0);
			label1.AutoSize = true;
			label1.Font = new Font("微软雅黑", 16f, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
			label1.Location = new Point(203, 13);
			label1.Name = "label1";
			label1.Size = new Size(79, 30);
			label1.TabIndex = 83;
			label1.Text = "优惠券";
			dgcc.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			dgcc.Controls.Add(lblEmpty);
			dgcc.Controls.Add(dg);
			dgcc.Location = new Point(3, 50);
			dgcc.Name = "dgcc";
			dgcc.Size = new Size(460, 340);
			dgcc.TabIndex = 89;
			lblEmpty.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			lblEmpty.BackColor = Color.White;
			lblEmpty.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
			lblEmpty.ForeColor = Color.DarkGray;
			lblEmpty.Location = new Point(150, 120);
			lblEmpty.Name = "lblEmpty";
			lblEmpty.Size = new Size(160, 33);
			lblEmpty.TabIndex = 3;
			lblEmpty.Text = " 暂无优惠券！";
			lblEmpty.TextAlign = ContentAlignment.MiddleCenter;
			lblEmpty.Visible = false;
			((DataGridView)dg).AllowUserToAddRows = false;
			((DataGridView)dg).AllowUserToResizeColumns = false;
			((DataGridView)dg).AllowUserToResizeRows = false;
			((Control)dg).Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			((DataGridView)dg).BackgroundColor = Color.White;
			((DataGridView)dg).BorderStyle = System.Windows.Forms.BorderStyle.None;
			dg.CellBorderColor = Color.White;
			dg.CellBorderIndent = 0;
			dg.CellBorderPattern = null;
			((DataGridView)dg).CellBorderStyle = DataGridViewCellBorderStyle.None;
			dg.CellBorderWidth = 1;
			dg.CellOffsetHeight = 0;
			dg.CheckColumnName = null;
			dg.ClickSpeedSpan = 0;
			dg.ColumnHeaderRowCount = 1;
			((DataGridView)dg).ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = SystemColors.Control;
			dataGridViewCellStyle.Font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
			((DataGridView)dg).ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			((DataGridView)dg).ColumnHeadersHeight = 40;
			((DataGridView)dg).ColumnHeadersVisible = false;
			dg.CurrentRowOffsetHeight = 0;
			dg.CurrentRowOffsetHeightVisible = true;
			dg.CustomCellBorderVisible = true;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Window;
			dataGridViewCellStyle2.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(192, 192, 255);
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			((DataGridView)dg).DefaultCellStyle = dataGridViewCellStyle2;
			dg.DisableBackColor = Color.WhiteSmoke;
			dg.DisableBorderWidth = 5;
			dg.DisableCircleScale = 6;
			dg.DisableFont = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			dg.DisableForeColor = Color.FromArgb(150, 150, 150, 150);
			dg.DisableMode = CellDisableMode.UseParentBackColor;
			((DataGridView)dg).GridColor = Color.White;
			dg.HeaderBackgroundImage = null;
			dg.HeaderHorizontalBorderColor = Color.Silver;
			dg.HeaderVerticalBorderColor = Color.Silver;
			dg.HideSelection = false;
			dg.IgnoreCustomDraw = false;
			dg.IsApplyCustomMutilSelect = false;
			dg.IsChangeCursorWhenMouseMove = true;
			dg.IsDrawCellOutBorder = false;
			dg.IsIgnoreCurrentCellBackground = false;
			dg.IsIgnoreEc = false;
			dg.IsIgnoreHalfRow = false;
			dg.IsRefreshVisibleRangeWhenEc = true;
			dg.IsRepairBorder = false;
			dg.IsSetFocusWhenClick = true;
			dg.IsSuspending = false;
			gridListViewItemParameters.Height = 143;
			gridListViewItemParameters.Radius = 0;
			gridListViewItemParameters.Space = 0;
			gridListViewItemParameters.Width = 125;
			dg.ListViewItemParameters = gridListViewItemParameters;
			((Control)dg).Location = new Point(10, 10);
			dg.MinRowHeight = 0;
			((DataGridView)dg).MultiSelect = false;
			((Control)dg).Name = "dg";
			dg.PrimaryKeyField = null;
			dg.RepairBottomLineColor = Color.Empty;
			dg.RepairBottomLineOffsetY = -25;
			dataGridViewCellStyle3.BackColor = Color.White;
			dataGridViewCellStyle3.ForeColor = Color.Black;
			dataGridViewCellStyle3.SelectionBackColor = Color.White;
			dataGridViewCellStyle3.SelectionForeColor = Color.Black;
			((DataGridView)dg).RowsDefaultCellStyle = dataGridViewCellStyle3;
			dg.RowStateIconFieldName = null;
			dg.RowStateIconList = null;
			dg.RowStateIconOffsetX = 0;
			dg.RowStateIconOffsetY = 0;
			((DataGridView)dg).RowTemplate.Height = 40;
			dg.SelectedCellBorderColor = Color.Empty;
			dg.SelectedCellBorderWidth = 1;
			((DataGridView)dg).SelectionMode = DataGridViewSelectionMode.CellSelect;
			((Control)dg).Size = new Size(440, 320);
			dg.SuppressKeyPress = false;
			dg.SuspendFirstVisibleIndex = 0;
			((Control)dg).TabIndex = 84;
			dg.TextQuality = TextRenderingHint.SystemDefault;
			listTreeViewConfig.ChildListName = null;
			listTreeViewConfig.CollapsedValue = null;
			listTreeViewConfig.EcIconPropertyName = null;
			listTreeViewConfig.ExpandedValue = null;
			listTreeViewConfig.Indent = 12;
			markSign.FillColor = Color.FromArgb(10, 10, 10);
			markSign.OffstX = 14;
			markSign.OffstY = 3;
			markSign.Size = new Size(9, 9);
			markSign.Type = MarkSignType.CrissCross;
			listTreeViewConfig.MarkSign = markSign;
			listTreeViewConfig.ParentPropertyName = null;
			listTreeViewConfig.RowSpanPropertyName = null;
			listTreeViewConfig.StatusPropertyName = null;
			dg.TreeConfig = listTreeViewConfig;
			dg.ViewMode = GridViewMode.Normal;
			((DataGridView)dg).VirtualMode = true;
			((DataGridView)dg).CellClick += dg_cellClick;
			btnPrevious.ArcAnchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			((Control)btnPrevious).BackColor = Color.FromArgb(232, 233, 238);
			btnPrevious.BorderColor = Color.FromArgb(201, 201, 201);
			btnPrevious.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
			btnPrevious.CornerTip.Font = new Font("微软雅黑", 9f, FontStyle.Bold);
			btnPrevious.CornerTip.ForeColor = Color.White;
			btnPrevious.CornerTip.Height = 20;
			btnPrevious.CornerTip.MinValue = 99;
			btnPrevious.CornerTip.OffsetY = 0;
			btnPrevious.CornerTip.OffseX = 0;
			btnPrevious.CornerTip.Value = 0;
			btnPrevious.CornerTip.Width = 25;
			btnPrevious.DisabledBackColor = Color.FromArgb(240, 240, 240);
			btnPrevious.DisabledBorderColor = Color.Silver;
			btnPrevious.DisableForeColor = SystemColors.GrayText;
			btnPrevious.FaltStyle = FlatStyle.Flat;
			((ButtonBase)btnPrevious).FlatStyle = FlatStyle.Flat;
			btnPrevious.FocusBackColor = Color.FromArgb(210, 210, 210);
			btnPrevious.FocusBorderColor = Color.Silver;
			btnPrevious.FocusForeColor = Color.Silver;
			((Control)btnPrevious).Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
			((Control)btnPrevious).ForeColor = Color.White;
			btnPrevious.IgnoreFocused = false;
			btnPrevious.IgnoreMouseOver = true;
			btnPrevious.IgnoreMouseOverOffset = false;
			btnPrevious.Image = Resources.arrow_s0_up;
			btnPrevious.ImageGrayLevelWhenDisable = 60;
			btnPrevious.ImageOffsetX = 0;
			btnPrevious.ImageOffsetY = 3;
			btnPrevious.IsAloneLayoutImage = false;
			btnPrevious.IsCallMouseDownWhenEnter = true;
			btnPrevious.IsHideVriticalBorder = false;
			btnPrevious.IsIgnoreBrushBorder = false;
			btnPrevious.IsIgnoreEnter = false;
			btnPrevious.IsProcessImageWhenDisable = true;
			btnPrevious.IsProcessTransparentBackground = true;
			btnPrevious.IsShowTip = false;
			((Control)btnPrevious).Location = new Point(20, 410);
			((Control)btnPrevious).Margin = new Padding(5, 0, 3, 0);
			btnPrevious.MouseOverBackColor = Color.FromArgb(108, 139, 211);
			btnPrevious.MouseOverBorderColor = Color.Empty;
			btnPrevious.MouseOverForeColor = Color.White;
			((Control)btnPrevious).Name = "btnPrevious";
			btnPrevious.Radius = 8;
			((Control)btnPrevious).Size = new Size(83, 40);
			((Control)btnPrevious).TabIndex = 10;
			((ButtonBase)btnPrevious).TextAlign = ContentAlignment.BottomCenter;
			btnPrevious.TextOffsetX = 0;
			btnPrevious.TextOffsetY = 1;
			btnPrevious.TextRenderingHint = TextRenderingHint.AntiAlias;
			btnPrevious.Tip.BackColor = Color.FromArgb(203, 72, 72);
			btnPrevious.Tip.Count = 0;
			btnPrevious.Tip.Font = new Font("微软雅黑", 9f);
			btnPrevious.Tip.ForeColor = Color.White;
			btnPrevious.Tip.OffsetY = 0;
			btnPrevious.Tip.OffseX = 0;
			btnPrevious.Tip.Radius = 8;
			((ButtonBase)btnPrevious).UseVisualStyleBackColor = false;
			((Control)btnPrevious).Click += buttons_click;
			btnNext.ArcAnchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			((Control)btnNext).BackColor = Color.FromArgb(232, 233, 238);
			btnNext.BorderColor = Color.FromArgb(201, 201, 201);
			btnNext.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
			btnNext.CornerTip.Font = new Font("微软雅黑", 9f, FontStyle.Bold);
			btnNext.CornerTip.ForeColor = Color.White;
			btnNext.CornerTip.Height = 20;
			btnNext.CornerTip.MinValue = 99;
			btnNext.CornerTip.OffsetY = 0;
			btnNext.CornerTip.OffseX = 0;
			btnNext.CornerTip.Value = 0;
			btnNext.CornerTip.Width = 25;
			btnNext.DisabledBackColor = Color.FromArgb(240, 240, 240);
			btnNext.DisabledBorderColor = Color.Silver;
			btnNext.DisableForeColor = SystemColors.GrayText;
			btnNext.FaltStyle = FlatStyle.Flat;
			((ButtonBase)btnNext).FlatStyle = FlatStyle.Flat;
			btnNext.FocusBackColor = Color.FromArgb(210, 210, 210);
			btnNext.FocusBorderColor = Color.Silver;
			btnNext.FocusForeColor = Color.Silver;
			((Control)btnNext).Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
			((Control)btnNext).ForeColor = Color.White;
			btnNext.IgnoreFocused = false;
			btnNext.IgnoreMouseOver = true;
			btnNext.IgnoreMouseOverOffset = false;
			btnNext.Image = Resources.arrow_s0_down;
			btnNext.ImageGrayLevelWhenDisable = 60;
			btnNext.ImageOffsetX = 0;
			btnNext.ImageOffsetY = 3;
			btnNext.IsAloneLayoutImage = false;
			btnNext.IsCallMouseDownWhenEnter = true;
			btnNext.IsHideVriticalBorder = false;
			btnNext.IsIgnoreBrushBorder = false;
			btnNext.IsIgnoreEnter = false;
			btnNext.IsProcessImageWhenDisable = true;
			btnNext.IsProcessTransparentBackground = true;
			btnNext.IsShowTip = false;
			((Control)btnNext).Location = new Point(120, 410);
			((Control)btnNext).Margin = new Padding(5, 0, 3, 0);
			btnNext.MouseOverBackColor = Color.FromArgb(108, 139, 211);
			btnNext.MouseOverBorderColor = Color.Empty;
			btnNext.MouseOverForeColor = Color.White;
			((Control)btnNext).Name = "btnNext";
			btnNext.Radius = 8;
			((Control)btnNext).Size = new Size(83, 40);
			((Control)btnNext).TabIndex = 20;
			((ButtonBase)btnNext).TextAlign = ContentAlignment.BottomCenter;
			btnNext.TextOffsetX = 2;
			btnNext.TextOffsetY = 1;
			btnNext.TextRenderingHint = TextRenderingHint.AntiAlias;
			btnNext.Tip.BackColor = Color.FromArgb(203, 72, 72);
			btnNext.Tip.Count = 0;
			btnNext.Tip.Font = new Font("微软雅黑", 9f);
			btnNext.Tip.ForeColor = Color.White;
			btnNext.Tip.OffsetY = 0;
			btnNext.Tip.OffseX = 0;
			btnNext.Tip.Radius = 8;
			((ButtonBase)btnNext).UseVisualStyleBackColor = false;
			((Control)btnNext).Click += buttons_click;
			btnCancel.ArcAnchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			((Control)btnCancel).BackColor = Color.FromArgb(232, 233, 238);
			btnCancel.BorderColor = Color.FromArgb(201, 201, 201);
			btnCancel.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
			btnCancel.CornerTip.Font = new Font("微软雅黑", 9f, FontStyle.Bold);
			btnCancel.CornerTip.ForeColor = Color.White;
			btnCancel.CornerTip.Height = 20;
			btnCancel.CornerTip.MinValue = 99;
			btnCancel.CornerTip.OffsetY = 0;
			btnCancel.CornerTip.OffseX = 0;
			btnCancel.CornerTip.Value = 0;
			btnCancel.CornerTip.Width = 25;
			((Control)btnCancel).Cursor = Cursors.Hand;
			btnCancel.DisabledBackColor = Color.FromArgb(200, 200, 200);
			btnCancel.DisabledBorderColor = Color.Silver;
			btnCancel.DisableForeColor = SystemColors.GrayText;
			btnCancel.FaltStyle = FlatStyle.Flat;
			((ButtonBase)btnCancel).FlatStyle = FlatStyle.Flat;
			btnCancel.FocusBackColor = Color.FromArgb(232, 233, 238);
			btnCancel.FocusBorderColor = Color.FromArgb(201, 201, 201);
			btnCancel.FocusForeColor = Color.FromArgb(40, 40, 40);
			((Control)btnCancel).Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			((Control)btnCancel).ForeColor = Color.FromArgb(40, 40, 40);
			btnCancel.IgnoreFocused = false;
			btnCancel.IgnoreMouseOver = true;
			btnCancel.IgnoreMouseOverOffset = false;
			btnCancel.Image = null;
			btnCancel.ImageGrayLevelWhenDisable = 60;
			btnCancel.ImageOffsetX = 6;
			btnCancel.ImageOffsetY = 3;
			btnCancel.IsAloneLayoutImage = false;
			btnCancel.IsCallMouseDownWhenEnter = true;
			btnCancel.IsHideVriticalBorder = false;
			btnCancel.IsIgnoreBrushBorder = false;
			btnCancel.IsIgnoreEnter = false;
			btnCancel.IsProcessImageWhenDisable = true;
			btnCancel.IsProcessTransparentBackground = true;
			btnCancel.IsShowTip = false;
			((Control)btnCancel).Location = new Point(246, 410);
			((Control)btnCancel).Margin = new Padding(5, 0, 3, 0);
			btnCancel.MouseOverBackColor = Color.FromArgb(232, 233, 238);
			btnCancel.MouseOverBorderColor = Color.FromArgb(201, 201, 201);
			btnCancel.MouseOverForeColor = Color.FromArgb(40, 40, 40);
			((Control)btnCancel).Name = "btnCancel";
			btnCancel.Radius = 8;
			((Control)btnCancel).Size = new Size(90, 40);
			((Control)btnCancel).TabIndex = 206;
			((Control)btnCancel).Text = "取消";
			((ButtonBase)btnCancel).TextAlign = ContentAlignment.BottomCenter;
			btnCancel.TextOffsetX = 0;
			btnCancel.TextOffsetY = 0;
			btnCancel.TextRenderingHint = TextRenderingHint.AntiAlias;
			btnCancel.Tip.BackColor = Color.FromArgb(203, 72, 72);
			btnCancel.Tip.Count = 0;
			btnCancel.Tip.Font = new Font("微软雅黑", 9f);
			btnCancel.Tip.ForeColor = Color.White;
			btnCancel.Tip.OffsetY = 0;
			btnCancel.Tip.OffseX = 0;
			btnCancel.Tip.Radius = 8;
			((ButtonBase)btnCancel).UseVisualStyleBackColor = false;
			((Control)btnCancel).Click += buttons_click;
			btnConfirm.ArcAnchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			((Control)btnConfirm).BackColor = Color.FromArgb(255, 195, 0);
			btnConfirm.BorderColor = Color.FromArgb(255, 195, 0);
			btnConfirm.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
			btnConfirm.CornerTip.Font = new Font("微软雅黑", 9f, FontStyle.Bold);
			btnConfirm.CornerTip.ForeColor = Color.White;
			btnConfirm.CornerTip.Height = 20;
			btnConfirm.CornerTip.MinValue = 99;
			btnConfirm.CornerTip.OffsetY = 0;
			btnConfirm.CornerTip.OffseX = 0;
			btnConfirm.CornerTip.Value = 0;
			btnConfirm.CornerTip.Width = 25;
			((Control)btnConfirm).Cursor = Cursors.Hand;
			btnConfirm.DisabledBackColor = Color.FromArgb(210, 210, 210);
			btnConfirm.DisabledBorderColor = Color.Silver;
			btnConfirm.DisableForeColor = SystemColors.GrayText;
			btnConfirm.FaltStyle = FlatStyle.Flat;
			((ButtonBase)btnConfirm).FlatStyle = FlatStyle.Flat;
			btnConfirm.FocusBackColor = Color.FromArgb(255, 195, 0);
			btnConfirm.FocusBorderColor = Color.FromArgb(255, 195, 0);
			btnConfirm.FocusForeColor = Color.FromArgb(40, 40, 40);
			((Control)btnConfirm).Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			((Control)btnConfirm).ForeColor = Color.White;
			btnConfirm.IgnoreFocused = false;
			btnConfirm.IgnoreMouseOver = true;
			btnConfirm.IgnoreMouseOverOffset = false;
			btnConfirm.Image = null;
			btnConfirm.ImageGrayLevelWhenDisable = 60;
			btnConfirm.ImageOffsetX = 6;
			btnConfirm.ImageOffsetY = 3;
			btnConfirm.IsAloneLayoutImage = false;
			btnConfirm.IsCallMouseDownWhenEnter = true;
			btnConfirm.IsHideVriticalBorder = false;
			btnConfirm.IsIgnoreBrushBorder = false;
			btnConfirm.IsIgnoreEnter = false;
			btnConfirm.IsProcessImageWhenDisable = true;
			btnConfirm.IsProcessTransparentBackground = true;
			btnConfirm.IsShowTip = false;
			((Control)btnConfirm).Location = new Point(356, 410);
			((Control)btnConfirm).Margin = new Padding(5, 0, 3, 0);
			btnConfirm.MouseOverBackColor = Color.FromArgb(255, 195, 0);
			btnConfirm.MouseOverBorderColor = Color.FromArgb(255, 195, 0);
			btnConfirm.MouseOverForeColor = Color.FromArgb(40, 40, 40);
			((Control)btnConfirm).Name = "btnConfirm";
			btnConfirm.Radius = 8;
			((Control)btnConfirm).Size = new Size(90, 40);
			((Control)btnConfirm).TabIndex = 206;
			((Control)btnConfirm).Text = "确定";
			((ButtonBase)btnConfirm).TextAlign = ContentAlignment.BottomCenter;
			btnConfirm.TextOffsetX = 0;
			btnConfirm.TextOffsetY = 0;
			btnConfirm.TextRenderingHint = TextRenderingHint.AntiAlias;
			btnConfirm.Tip.BackColor = Color.FromArgb(203, 72, 72);
			btnConfirm.Tip.Count = 0;
			btnConfirm.Tip.Font = new Font("微软雅黑", 9f);
			btnConfirm.Tip.ForeColor = Color.White;
			btnConfirm.Tip.OffsetY = 0;
			btnConfirm.Tip.OffseX = 0;
			btnConfirm.Tip.Radius = 8;
			((ButtonBase)btnConfirm).UseVisualStyleBackColor = false;
			((Control)btnConfirm).Click += buttons_click;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.WhiteSmoke;
			((Control)this).ClientSize = new Size(486, 500);
			base.IsShowCloseButton = true;
			((Control)this).Name = "FrmMemberCoupon";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			Text = "FrmCoupon";
			((Control)contentPanel).ResumeLayout(false);
			((Control)contentPanel).PerformLayout();
			dgcc.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)dg).EndInit();
			((Control)this).ResumeLayout(false);
		}
	}
}
