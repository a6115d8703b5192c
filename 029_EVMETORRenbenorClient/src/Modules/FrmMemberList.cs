/*
 * Shows membership card records in a paged grid, filtered by the card type picked in a tree on the
 * left and by a keyword box above the grid. The Load handler builds the toolbar (gated by
 * MenuModel grants and a branch system parameter), fills the tree from the card-type BLL and
 * defines the grid columns, including extra columns read from member extension info. The query
 * button, Enter in the keyword box, refresh, the paging handler and every dialog that reports
 * changes all end in LoadData. LoadData turns the selected node, the keyword text and the branch's
 * query_self flag into ListParams and asks the card BLL for one page. The keyword box shows a
 * silver hint sentence while empty, and LoadData and GetAllDataForPrint both treat that sentence
 * as no keyword.
 */
#region using
using PagingEventArg = EVMETOR.ExControls.PagingEventArg;


using System;
using ColumnType = EVMETOR.ExControls.ColumnControl;


using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;


using DataGridViewEx = EVMETOR.Renbenor.ExControls.DataGrid.DataGridViewEx;


using PriceGrantType = EVMETOR.ExControls.PriceGrantType;


using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;


using DataColumnParm = EVMETOR.ExControls.DataColumnParm;


using ButtonEx = Microsoft.WinControls.Default.Buttons.ButtonEx;


using PanelFrameTitleEx = EVMETOR.Win.Controls.PanelFrameTitleEx;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;

using Microsoft.Reporting.WinForms;

using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.Properties;
using EVMETOR.Renbenor.Client.FormCommon;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.ExControls.DataGrid;

#endregion

namespace EVMETOR.Renbenor.Client.Modules
{
	/// <summary>
	/// Builds on FrmList, whose SetDataGridViewColumns overload and
	/// SetPagingDataModelBeforeExecute/AfterExecute helpers this form calls around every query.
	/// </summary>
	public class FrmMemberList : EVMETOR.Renbenor.Client.FormBase.FrmList
	{
		#region 构建 & 销毁

		/// <summary>
		/// Only builds the controls; no data is read until the Load event runs FrmVipInfo_Load.
		/// </summary>
		public FrmMemberList()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			// The components container is released only on an explicit Dispose, not during
			// finalization; base.Dispose runs in both cases.
			if ( disposing && components != null )
			{
				components.Dispose( );
			}
			base.Dispose( disposing );
		}
		#endregion

		#region 共用变量及自定义事件

		/// <summary>
		/// Designer-created Ex controls are constructed with this container, so disposing it
		/// releases them together.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private TableLayoutPanelEx tblpVip;
		private PanelFrameEx pnlItemSelect;
		private ButtonEx btnQuery;
		private System.Windows.Forms.TextBox txtFilter;
		private System.Windows.Forms.Label lbText;
		private PanelFrameTitleEx pnlSearch;
		private PanelFrameEx pnlType;
		private PanelEx pnlTree;
		private TreeViewEx trvList;
		private PanelFrameTitleEx lblTypeTitle;
		private PanelFrameEx pnlList;
		private DataGridViewEx dgvList;
		private ToolStripEx tlMain;
		private PanelFrameTitleEx lblListTitle;
		private TableLayoutPanelEx tableLayoutPanelEx1;
		private PanelEx panelEx1;

		/// <summary>
		/// Card-type records feed the tree, card records and extension info feed the grid, and the
		/// current branch's record decides whether only that branch's cards are listed.
		/// </summary>
		private RMVipTypeBll _viptypeBll = new RMVipTypeBll( );
		private RMVipInfoBll _vipinfoBll = new RMVipInfoBll( );
		private BDBranchInfoBll _branchBill = new BDBranchInfoBll( );

		/// <summary>
		/// 页面条目改变
		/// </summary>
		/// <param name="e"></param>
		private void dgvList_PagingEvent( PagingEventArg e )
		{
			// The PagingEventArg is not read; LoadData takes the page position from the grid
			// through the base paging helpers.
			LoadData();
		}

		#endregion

		#region 页面初始化及窗体事件

		private void FrmVipInfo_Load(object sender, EventArgs e)
		{
			// Order matters: toolbar first, then the tree, then the tree's AfterSelect handler,
			// then the columns.
			UCInit();
			DataInit();

			// This handler is attached only after TreeInit has already selected the first node, so
			// that initial selection does not reach trvList_AfterSelect through this subscription.
			this.trvList.AfterSelect += new TreeViewEventHandler( trvList_AfterSelect );

			// Column definitions must be on the grid before the base-class overload receives the
			// grid and this form's Name; tlMain_Set repeats the same call after its dialog closes.
			dgvList.ListColumn = this.SetDataGridViewColumns();
			base.SetDataGridViewColumns(this.dgvList, this.Name, 1);
		}

		private void UCInit()
		{
			this.LoadToolBar(); //工具条
		}

		private void DataInit()
		{
			TreeInit();
		}

		private void TreeInit()
		{
			// The tree is reset, then filled with one node per card-type row, keyed by type_id and
			// labelled by type_name, under the "会员卡类别" caption.
			trvList.newRoot();
			DataTable dtb = _viptypeBll.Select( );

			trvList.TreeNodeFill(dtb, "会员卡类别", "type_id", "type_name");
			// Selecting the first top-level node gives the toolbar handlers a SelectedNode whose
			// Tag they can read.
			if ( this.trvList.Nodes != null && this.trvList.Nodes.Count > 0 )
			{
				this.trvList.SelectedNode = this.trvList.Nodes[0];
			}
		}

		/// <summary>
		/// 设置DataGridView显示的字段
		/// </summary>
		/// <returns></returns>
		public List< DataColumnParm > SetDataGridViewColumns( )
		{
			// Builds a new list on every call, including a database read of extension info; both
			// FrmVipInfo_Load and tlMain_Set call it.
			List< DataColumnParm > listColumn = new List< DataColumnParm >( );
			listColumn.Add( new DataColumnParm( "card_id", "卡号", 150 ) );
			listColumn.Add( new DataColumnParm( "card_no", "卡面卡号", 100 ) );
			listColumn.Add( new DataColumnParm( "type_name", "类别名称", 80, false ) );// 类别名称 共用卡出示用
			listColumn.Add( new DataColumnParm( "vip_name", "姓名", 100 ) );
			listColumn.Add( new DataColumnParm( "vip_start_date", "积分起始日期", 120, AlignmentMethod.Middle, false, GlobalFormatType.Date, PriceGrantType.None ) );
			listColumn.Add( new DataColumnParm( "vip_end_date", "积分结束日期", 120, AlignmentMethod.Middle, false, GlobalFormatType.Date, PriceGrantType.None ) );
			listColumn.Add( new DataColumnParm( "sav_start_date", "储值起始日期", 120, AlignmentMethod.Middle, false, GlobalFormatType.Date, PriceGrantType.None ) );
			listColumn.Add( new DataColumnParm( "sav_end_date", "储值结束日期", 120, AlignmentMethod.Middle, false, GlobalFormatType.Date, PriceGrantType.None ) );

			// The status column is a combo box whose items come from the lookup for field
			// card_status of table t_rm_vip_info.
			listColumn.Add( new DataColumnParm( "card_status", "状态", 60, ColumnType.ComboBox, GPubClass.GetComboTableData( "t_rm_vip_info", "card_status" ) ) );

			listColumn.Add( new DataColumnParm( "vip_tax", "会费", 80, AlignmentMethod.MiddleRight ) );
			listColumn.Add( new DataColumnParm( "ralvibex_num", "累计积分", 80, AlignmentMethod.MiddleRight ) );
			listColumn.Add( new DataColumnParm( "dec_num", "已用积分", 80, AlignmentMethod.MiddleRight ) );
			listColumn.Add( new DataColumnParm( "oper_id", "操作员", 80 ) );
			listColumn.Add( new DataColumnParm( "oper_date", "操作日期", 120, AlignmentMethod.Middle, false, GlobalFormatType.DateTime, PriceGrantType.None ) );
			
			listColumn.Add( new DataColumnParm( "use_num", "剩余次数", 100, AlignmentMethod.MiddleRight ) );
			listColumn.Add( new DataColumnParm( "branch_name", "发卡门店", 100 ) );
			// 用于自定义会员卡拆会员卡的列
			listColumn.Add( new DataColumnParm( "source_card_id", "原卡ID", 100 ) );

			listColumn.Add( new DataColumnParm( "vip_sex", "性别", 50 ) );
			listColumn.Add( new DataColumnParm( "birthday", "生日", 120, AlignmentMethod.Middle, false, GlobalFormatType.Date, PriceGrantType.None ) );
			listColumn.Add( new DataColumnParm( "mobile", "手机", 100 ) );
			listColumn.Add( new DataColumnParm( "vip_tel", "电话", 100 ) );
			listColumn.Add( new DataColumnParm( "vip_email", "E-mail", 100 ) );
			listColumn.Add( new DataColumnParm( "live_place", "居住地", 100 ) );
			listColumn.Add( new DataColumnParm( "vip_add", "通讯地址", 100 ) );
			listColumn.Add( new DataColumnParm( "memo", "备注" ) );
			 
			#region 取会员扩展信息表

			// Each extension row adds one more column after the fixed ones; with no rows the list
			// ends at the memo column.
			DataTable dt = _vipinfoBll.GetExtendInfo();
			if (dt.Rows.Count > 0)
			{
				string annex_property = string.Empty;
				string property_value = string.Empty;
				string mark = string.Empty;

				foreach (DataRow dr in dt.Rows)
				{
					annex_property = dr["sys_var_id"].ToString();
					property_value = dr["property_value"].ToString();
					// Cleared on every row so a name from the previous row cannot carry over; an
					// id outside the thirteen cases below leaves it empty, and the column is still
					// added with that empty field name.
					mark = string.Empty;

					switch (annex_property)
					{
						// Each vip_pro_codeN maps to field annex_propertyN, and the vip_spec_date
						// ids keep their own names. For example, a row with sys_var_id
						// "vip_pro_code3" and property_value "Hobby" adds a column bound to
						// annex_property3 with header "Hobby".
						case "vip_pro_code1":
							mark = "annex_property1";
							break;
						case "vip_pro_code2":
							mark = "annex_property2";
							break;
						case "vip_pro_code3":
							mark = "annex_property3";
							break;
						case "vip_pro_code4":
							mark = "annex_property4";
							break;
						case "vip_pro_code5":
							mark = "annex_property5";
							break;
						case "vip_pro_code6":
							mark = "annex_property6";
							break;
						case "vip_pro_code7":
							mark = "annex_property7";
							break;
						case "vip_pro_code8":
							mark = "annex_property8";
							break;
						case "vip_pro_code9":
							mark = "annex_property9";
							break;
						case "vip_pro_code10":
							mark = "annex_property10";
							break;
						case "vip_spec_date1":
							mark = "vip_spec_date1";
							break;
						case "vip_spec_date2":
							mark = "vip_spec_date2";
							break;
						case "vip_spec_date3":
							mark = "vip_spec_date3";
							break;
					}

					// The header text is the configured property_value, and every extension column
					// gets width 80.
					listColumn.Add(new DataColumnParm(mark, property_value, 80, true));
				}
			}


			#endregion

			return listColumn;
		}

		/// <summary>
		/// 更加会员类别进行数据显示
		/// </summary>
		/// <param name="viptype"></param>
		/// <param name="cardId"></param>
		/// <param name="status"></param>
		private void dgvListInit(string viptype, string cardId, string status)
		{
			LoadData();
		}

		/// <summary>
		/// 加载工具栏
		/// </summary>
		/// <returns></returns>
		protected void LoadToolBar()
		{
			// Each item gets a Name so the grant checks below can look it up by key in
			// tlMain.Items.
			ToolStripItem tsi = null;

			tsi = tlMain.Items.Add("新增(&N)", Resources.sheet_detail_new, new EventHandler( tlMain_New ) );
			tsi.Name = "tliNew";

			tsi = tlMain.Items.Add("修改(&E)", Resources.sheet_detail_edit, new EventHandler( tlMain_Edit ) );
			tsi.Name = "tliEdit";

			tsi = tlMain.Items.Add("删除(&D)", Resources.sheet_detail_delete, new EventHandler( tlMain_Del ) );
			tsi.Name = "tliDel";
			// Read and write card buttons exist only when the branch's pos_vip_card_type parameter
			// (default "NONE"), trimmed, equals "IC卡"; the grant checks below never look them up.
			if ( GCommonBll.GetSysParm(GVar.BranchNo, "pos_vip_card_type", "NONE").Trim() == "IC卡" )
			{
				tsi = tlMain.Items.Add("读卡(&R)", Resources.sheet_detail_read, new EventHandler( tlMain_Read ) );
				tsi.Name = "tliRead";

				tsi = tlMain.Items.Add("写卡(&W)", Resources.sheet_detail_write, new EventHandler( tlMain_Write ) );
				tsi.Name = "tliWrite";
			}

			tsi = tlMain.Items.Add("刷新(&A)", Resources.sheet_detail_refresh, new EventHandler( tlMain_Refresh ) );
			tsi.Name = "tliRefresh";

            // 设定分隔符
            tlMain.Items.Add(new ToolStripSeparator());

			tsi = tlMain.Items.Add("设置(&H)", Resources.sheet_detail_set, new EventHandler( tlMain_Set ) );
			tsi.Name = "tliSet";
			

			tsi = tlMain.Items.Add("打印(&P)", Resources.sheet_detail_print, new EventHandler( tlMain_Print ) );
			tsi.Name = "tliPrint";
             

			// Each check only disables, so a later check never re-enables an item. For example,
			// GrantOpen true with GrantEdit false leaves edit enabled but new and delete disabled.
			if ( !MenuModel.GrantOpen )
			{
				tlMain.Items[ "tliNew" ].Enabled = false;
				tlMain.Items[ "tliEdit" ].Enabled = false;
				tlMain.Items[ "tliDel" ].Enabled = false;
				tlMain.Items[ "tliRefresh" ].Enabled = false;
				tlMain.Items[ "tliSet" ].Enabled = false;
				tlMain.Items[ "tliPrint" ].Enabled = false;
			}
			if ( !MenuModel.GrantEdit )
			{
				tlMain.Items[ "tliNew" ].Enabled = false;
				tlMain.Items[ "tliDel" ].Enabled = false;
			}
			if ( !MenuModel.GrantDelete )
			{
				tlMain.Items[ "tliDel" ].Enabled = false;
			}
			if ( !MenuModel.GrantSetting )
			{
				tlMain.Items[ "tliSet" ].Enabled = false;
			}
			if ( !MenuModel.GrantPrint )
			{
				tlMain.Items[ "tliPrint" ].Enabled = false;
			}

		}
		#endregion

		#region 工具条按钮事件

		/// <summary>
		/// 新增事件
		/// </summary>
		protected void tlMain_New( object sender, System.EventArgs e )
		{
			FrmMemberInfo frm = new FrmMemberInfo( string.Empty );
			// The new record's card type defaults to the selected tree node's Tag, or to empty
			// when no node is selected.
			if ( trvList.SelectedNode == null )
			{
				frm.CardType = string.Empty;
			}
			else
			{
				frm.CardType = trvList.SelectedNode.Tag.ToString( );
			}

			frm.ShowDialog( );

			// The list is rebuilt only when the dialog reports saved changes, by rerunning the
			// tree handler for the current node.
			if ( frm.UpdateData )
			{
				this.trvList_AfterSelect( null, new TreeViewEventArgs( this.trvList.SelectedNode ) );
			}
		}

		/// <summary>
		/// 修改事件
		/// </summary>
		protected void tlMain_Edit( object sender, System.EventArgs e )
		{
			if ( this.dgvList.CurrentRow == null )
			{
				MsgBox.Show( "请选择所需编辑的会员！" );
				return;
			}

			// The row index is taken before the dialog because the reload rebuilds the rows; the
			// same index is reselected only if it still exists. For example, row 5 is skipped when
			// the reloaded page has 3 rows.
			int rowIndex = this.dgvList.CurrentRow.Index;
			string cardid = SIString.TryStr( this.dgvList.CurrentRow.Cells[ "card_id" ].Value ).Trim( );

			FrmMemberInfo frm = new FrmMemberInfo( cardid, MenuModel );

			// Lets the edit dialog step to the previous or next grid row; each step also moves the
			// grid's current cell.
			frm.SetDataEvent += new FrmMemberInfo.NextOrPreDataRow( NextOrPreDataRow );

			frm.ShowDialog( );

			if ( frm.UpdateData )
			{
				this.trvList_AfterSelect( null, new TreeViewEventArgs( this.trvList.SelectedNode ) );
  
				if ( rowIndex >= 0 && rowIndex < this.dgvList.Rows.Count )
				{
					this.dgvList.Rows[ rowIndex ].Selected = true;
				}
			}
			// A form shown with ShowDialog is not disposed when it closes, so it is released here.
			frm.Dispose( );
		}

		/// <summary>
		/// 删除事件
		/// </summary>
		protected void tlMain_Del( object sender, System.EventArgs e )
		{
			// An empty grid and a missing current row are rejected with separate messages before
			// any confirmation is asked.
			if ( this.dgvList.RowCount <= 0 )
			{
				MessageBox.Show( "没有会员卡信息删除或信息不完整！", AppInfo.AppName );
				return;
			}

			if ( this.dgvList.CurrentRow == null )
			{
				MessageBox.Show( "请选择所需删除的会员！", AppInfo.AppName );
				return;
			}

			string cardid = SIString.TryStr( this.dgvList.CurrentRow.Cells[ "card_id" ].Value ).Trim( );
      
			// Only Yes and No are offered, so every answer other than No goes on to the delete.
			if ( MessageBox.Show( "确认删除会员[" + cardid + "]?", AppInfo.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk ) == DialogResult.No )
			{
				return;
			}

			// The BLL refuses cards that already have business records, and the record is left
			// untouched.
			if ( !this._vipinfoBll.CanDelete( cardid ) )
			{
				MessageBox.Show( "会员[" + cardid + "]已有业务发生，不能删除！", AppInfo.AppName );
				return;
			}

			// Only card_id is set on the model; the system version passed along is GVar.SysVerNo
			// converted to the Sys_Version enum.
			t_rm_vip_info model = new t_rm_vip_info( );
			model.card_id = cardid;

			_vipinfoBll.Delete( model, (Sys_Version)Convert.ToInt32( GVar.SysVerNo ) );


			MessageBox.Show( "删除会员[" + cardid + "]成功！", AppInfo.AppName );

			this.trvList_AfterSelect( null, new TreeViewEventArgs( this.trvList.SelectedNode ) );
		}

		/// <summary>
		/// 设置事件
		/// </summary>
		protected void tlMain_Set( object sender, System.EventArgs e )
		{
			// Commits any pending cell edit, then gives the settings dialog a freshly built column
			// list, including extension columns.
			this.dgvList.EndEdit( );
            List<DataColumnParm> listColumn = this.SetDataGridViewColumns();

            FrmSet frm = new FrmSet(false, listColumn , null, this.Name, this.Text ,false );
			frm.ShowDialog( );

			// Applies whatever the settings dialog saved for this form to the grid again.
			base.SetDataGridViewColumns(this.dgvList, this.Name, 1);
		}

		/// <summary>
		/// 写卡事件
		/// </summary>
		protected void tlMain_Write( object sender, System.EventArgs e )
		{
		}

		/// <summary>
		/// 读卡事件
		/// </summary>
		protected void tlMain_Read( object sender, System.EventArgs e )
		{
			
		}

		/// <summary>
		/// 刷新
		/// </summary>
		protected void tlMain_Refresh( object sender, System.EventArgs e )
		{
			this.trvList_AfterSelect( null, new TreeViewEventArgs( this.trvList.SelectedNode ) );
		}
		#endregion

		#region 树节点选择事件


		private void trvList_AfterSelect( object sender, TreeViewEventArgs e )
		{
			// Passes "%" for card id and status, and the node's Tag as the card type.
			dgvListInit( e.Node.Tag.ToString( ), "%", "%" );
		}
		#endregion

		#region 查询框重写

		/// <summary>
		/// 操作搜索框
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txtFilter_KeyUp( object sender, KeyEventArgs e )
		{
			// Enter runs the query through the button's Click, so both paths share btnQuery_Click.
			if ( e.KeyCode == Keys.Return )
			{
				btnQuery.PerformClick( );
			}
		}

		private void txtFilter_Enter( object sender, EventArgs e )
		{
			// The hint sentence acts as a placeholder: focusing the box clears it and switches to
			// black text, and leaving it empty puts the silver hint back.
			if ( this.txtFilter.Text == "可输入卡号、姓名、操作员、手机、电话、E-mail、通讯地址等作为关键字进行搜索" )
			{
				this.txtFilter.Text = "";
			}
			this.txtFilter.ForeColor = System.Drawing.Color.Black;
		}

		private void txtFilter_Leave( object sender, EventArgs e )
		{
			if ( this.txtFilter.Text == "" )
			{
				this.txtFilter.Text = "可输入卡号、姓名、操作员、手机、电话、E-mail、通讯地址等作为关键字进行搜索";
				this.txtFilter.ForeColor = System.Drawing.Color.Silver;
			}
		}

	    #endregion

		/// <summary>
		/// 双击列表编辑
		/// </summary>
		private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// The server connection is checked before anything else; double-clicks on headers
			// (negative row or column index) are ignored.
			if ( !GConn.CheckDbConnect2( ) )
			{
				MsgBox.Show( "无法连接到服务器，请检查连接后重试！" );
				return;
			}

			if ( e.ColumnIndex < 0 || e.RowIndex < 0 )
			{
				return;
			}


			if ( this.dgvList.CurrentRow == null )
			{
				MsgBox.Show( "请选择所需编辑的会员！" );
				return;
			}

			int rowIndex = this.dgvList.CurrentRow.Index;
			string cardid = SIString.TryStr( this.dgvList.CurrentRow.Cells[ "card_id" ].Value ).Trim( );

			// Same flow as tlMain_Edit: open the dialog with prev/next stepping, then reload and
			// reselect the row index if the dialog saved changes.
			FrmMemberInfo frm = new FrmMemberInfo( cardid, this.MenuModel );

			frm.SetDataEvent += new FrmMemberInfo.NextOrPreDataRow( NextOrPreDataRow );

			frm.ShowDialog( );

			if ( frm.UpdateData )
			{
				this.trvList_AfterSelect( null, new TreeViewEventArgs( this.trvList.SelectedNode ) );

				if ( rowIndex >= 0 && rowIndex < this.dgvList.Rows.Count )
				{
					this.dgvList.Rows[ rowIndex ].Selected = true;
				}
			}
		}


        /// <summary>
		/// 上一个、下一个记录
		/// </summary>
		/// <param name="next">next true 下一条 : false 上一条</param>
		private string NextOrPreDataRow( bool next )
		{
			// Returns the card_id of the row that becomes current. At either end of the grid it
			// shows a message and returns the unchanged current row's id, and with no current row
			// it returns null. For example, with the first row current and next false, row 0's id
			// is returned.
			if ( dgvList.CurrentRow == null )
			{
				MessageBox.Show( "不存在当前行，请检测！", AppInfo.AppName );
				return null;
			}

			string ret = this.dgvList.CurrentRow.Cells[ "card_id" ].Value.ToString().Trim();

			if ( next == false )
			{
				if ( this.dgvList.CurrentRow.Index - 1 >= 0 )
				{
					// Setting CurrentCell also moves CurrentRow, so the grid follows the record
					// shown in the dialog.
					this.dgvList.CurrentCell = this.dgvList[ "card_id", this.dgvList.CurrentRow.Index - 1 ];
					ret = this.dgvList.CurrentCell.Value.ToString().Trim();
				}
				else
				{
					MessageBox.Show( "已经是第一条了!", AppInfo.AppName );
				}
			}
			else
			{
				if ( this.dgvList.CurrentRow.Index + 1 < this.dgvList.Rows.Count )
				{
					this.dgvList.CurrentCell = this.dgvList[ "card_id", this.dgvList.CurrentRow.Index + 1 ];
					ret = this.dgvList.CurrentCell.Value.ToString().Trim();
				}
				else
				{
					MessageBox.Show( "已经是最后一条了!", AppInfo.AppName );
				}
			}

			return ret;
		}

		private void btnQuery_Click(object sender, EventArgs e)
		{
			LoadData();
		}
		#region 加载数据

		/// <summary>
		/// 加载数据
		/// </summary>
		private void LoadData()
		{
			// Without a server connection the grid keeps its previous rows.
			if (!GConn.CheckDbConnect2())
			{
				MsgBox.Show("无法连接到服务器，请检查连接后重试！");
				return;
			}

			string filter = this.txtFilter.Text.Trim( );

			// The hint sentence counts as no keyword.
			if ( filter.Equals( "可输入卡号、姓名、操作员、手机、电话、E-mail、通讯地址等作为关键字进行搜索" ) )
			{
				filter = string.Empty;
			}

			// The keyword is wrapped in wildcards inside the value itself: "138" becomes "%138%",
			// and an empty box gives "%%".
			filter = string.Format( "%{0}%", filter );

			ListParams listParam = new ListParams( );


            // Card type has three cases. With no node selected it is StartWith "%". A node with a
            // non-empty Tag gives Equal to that Tag. A node with an empty Tag gives StartWith "%".
            if (this.trvList.SelectedNode == null)
            {
                listParam.Add("card_type", ComparOperators.StartWith, ParamDataType.String, "%");
            }
            else if(this.trvList.SelectedNode.Tag.ToString() != "")
            {
                listParam.Add("card_type", ComparOperators.Equal, ParamDataType.String, this.trvList.SelectedNode.Tag.ToString() );
            }
            else
            {
                listParam.Add("card_type", ComparOperators.StartWith, ParamDataType.String, this.trvList.SelectedNode.Tag.ToString() + "%");
            }

            // The eight keyword conditions form one bracketed OR group joined to the card-type
            // condition by AND: the opening bracket sits on card_id and the closing bracket on
            // vip_add. A record therefore matches when any one of those fields matches.
            listParam.Add("card_id", ComparOperators.StartWith, ParamDataType.String, filter, LogicalOperator.AND, BracketPart.左括号);
            listParam.Add("card_no", ComparOperators.StartWith, ParamDataType.String, filter, LogicalOperator.OR);
            listParam.Add("vip_name", ComparOperators.StartWith, ParamDataType.String, filter, LogicalOperator.OR);
            listParam.Add("oper_id", ComparOperators.StartWith, ParamDataType.String, filter, LogicalOperator.OR);
            listParam.Add("mobile", ComparOperators.StartWith, ParamDataType.String, filter, LogicalOperator.OR);
            listParam.Add("vip_tel", ComparOperators.StartWith, ParamDataType.String, filter, LogicalOperator.OR);
            listParam.Add("vip_email", ComparOperators.StartWith, ParamDataType.String, filter, LogicalOperator.OR);
            listParam.Add("vip_add", ComparOperators.StartWith, ParamDataType.String, filter, LogicalOperator.OR, BracketPart.右括号);

            // 查看本店会员
            t_bd_branch_info branchModel = _branchBill.GetEntityByBranchNo(GVar.BranchNo);
            // Without a record for the current branch the query is not run and the grid keeps its
            // rows.
            if (branchModel == null)
            {
                return;
            }
            // When the branch's query_self is "1", only cards whose branch_no equals the current
            // branch are listed.
            if (branchModel.query_self == "1")
            {
                listParam.Add("branch_no", ComparOperators.Equal, ParamDataType.String, GVar.BranchNo);
            }

            // The paging model is filled from the grid before the query and handed back to the
            // grid afterwards, so the BLL returns only the current page.
            PagingDataModel pageModel = new PagingDataModel();
            SetPagingDataModelBeforeExecute(pageModel, dgvList);


            this.dgvList.DataSource = _vipinfoBll.Select(listParam, pageModel);

            SetPagingDataModelAfterExecute(pageModel, dgvList);

		}
		#endregion

		/// <summary>
		/// 打印操作
		/// </summary>
		/// <returns></returns>
		protected virtual ReportParameterEntity BuildReportParameter( )
		{
			// The report title comes from the form caption and uses the "BaseInfo" template, with
			// the operator id as a second parameter. Data and columns come from the grid's
			// DtSource and ListColumn, with the columns converted to object for the report entity.
			ReportParameterEntity model = new ReportParameterEntity( );

			model.ReportName = this.Text;
			model.TemplateName = "BaseInfo";

			List< ReportParameter > listParameter = new List< ReportParameter >( );
			listParameter.Add( new ReportParameter( "print_title", model.ReportName ) );
			listParameter.Add( new ReportParameter( "inoper_id", GOper.OperId ) );
			
			model.ReportParams = listParameter.ToArray( );
			model.DataSource = this.dgvList.DtSource;
			model.ListColumn = this.dgvList.ListColumn.ConvertAll<object>(c => c);

			return model;
		}

		/// <summary>
		/// 打印事件
		/// </summary>
		protected virtual void tlMain_Print( object sender, System.EventArgs e )
		{
            // Printing needs at least one grid row; a null entity from an override of
            // BuildReportParameter skips the print dialog.
            if (this.dgvList.Rows.Count > 0)
			{
				ReportParameterEntity printModel = BuildReportParameter();
				if (printModel != null)
				{
					FrmReportPrint frm = new FrmReportPrint( printModel );
					frm.ShowDialog( );
				}
			}
			else
			{
				MsgBox.Show( "无打印信息!" );
			}
		}

		/// <summary>
		/// 获取所有打印数据
		/// </summary>
		/// <returns></returns>
		public DataTable GetAllDataForPrint()
		{
			// Builds the same keyword and branch conditions as LoadData, for the print retrieval.
			string filter = this.txtFilter.Text.Trim( );

			if ( filter.Equals( "可输入卡号、姓名、操作员、手机、电话、E-mail、通讯地址等作为关键字进行搜索" ) )
			{
				filter = string.Empty;
			}

			filter = string.Format( "%{0}%", filter );

			ListParams listParam = new ListParams( );


			// Unlike LoadData, card type has two cases: an empty Tag gives StartWith "%", any
			// other Tag gives Equal.
			if ( string.IsNullOrEmpty(this.trvList.SelectedNode.Tag.ToString( )) )
            {
                listParam.Add("card_type", ComparOperators.StartWith, ParamDataType.String, "%");
            }
            else
            {
                listParam.Add("card_type", ComparOperators.Equal, ParamDataType.String, this.trvList.SelectedNode.Tag.ToString());
            }

            listParam.Add("card_id", ComparOperators.StartWith, ParamDataType.String, filter, LogicalOperator.AND, BracketPart.左括号);
			listParam.Add("card_no", ComparOperators.StartWith, ParamDataType.String, filter, LogicalOperator.OR);
			listParam.Add("vip_name", ComparOperators.StartWith, ParamDataType.String, filter, LogicalOperator.OR);
			listParam.Add("oper_id", ComparOperators.StartWith, ParamDataType.String, filter, LogicalOperator.OR);
			listParam.Add("mobile", ComparOperators.StartWith, ParamDataType.String, filter, LogicalOperator.OR);
			listParam.Add("vip_tel", ComparOperators.StartWith, ParamDataType.String, filter, LogicalOperator.OR);
			listParam.Add("vip_email", ComparOperators.StartWith, ParamDataType.String, filter, LogicalOperator.OR);
			listParam.Add("vip_add", ComparOperators.StartWith, ParamDataType.String, filter, LogicalOperator.OR, BracketPart.右括号);

            // 查看本店会员
            t_bd_branch_info branchModel = _branchBill.GetEntityByBranchNo(GVar.BranchNo);
            if (branchModel == null)
            {
                // Returns null, not an empty table, when the current branch has no record.
                return null;
            }
            if (branchModel.query_self == "1")
            {
                listParam.Add("branch_no", ComparOperators.Equal, ParamDataType.String, GVar.BranchNo);
            }

			PagingDataModel pageModel = new PagingDataModel( );
			SetPagingDataModelBeforeExecute( pageModel, this.dgvList );
            // The retrieval runs inside a modal progress form keyed "VIPINFOLIST"; its dt is read
            // after the dialog closes and before the form is disposed.
            FrmProcessing frm = new FrmProcessing(pageModel, listParam, "VIPINFOLIST", "正在检索打印数据，请稍等......");
			frm.ShowDialog( );

			DataTable dt = frm.dt;
			frm.Dispose( );

			return dt;
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// Lays out a two-column table: a 160-pixel card-type tree spanning both rows on the left,
		/// and on the right a 55-pixel search strip above the list panel with its toolbar and
		/// read-only, single-row-select grid. It also wires the grid double-click, query button,
		/// keyword box and Load events. The keyword box starts with the same silver hint sentence
		/// that the Enter/Leave handlers and LoadData compare against.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMemberList));
			this.tblpVip = new TableLayoutPanelEx(this.components);
			this.pnlType = new PanelFrameEx(this.components);
			this.pnlTree = new PanelEx(this.components);
			this.trvList = new TreeViewEx();
			this.lblTypeTitle = new PanelFrameTitleEx(this.components);
			this.pnlList = new PanelFrameEx(this.components);
			this.dgvList = new DataGridViewEx();
			this.tlMain = new ToolStripEx(this.components);
			this.lblListTitle = new PanelFrameTitleEx(this.components);
			this.pnlItemSelect = new PanelFrameEx(this.components);
			this.tableLayoutPanelEx1 = new TableLayoutPanelEx(this.components);
			this.panelEx1 = new PanelEx(this.components);
			this.lbText = new System.Windows.Forms.Label();
			this.btnQuery = new ButtonEx(this.components);
			this.txtFilter = new System.Windows.Forms.TextBox();
			this.pnlSearch = new PanelFrameTitleEx(this.components);
			this.pnlContent.SuspendLayout();
			this.tblpVip.SuspendLayout();
			this.pnlType.SuspendLayout();
			this.pnlTree.SuspendLayout();
			this.pnlList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
			this.pnlItemSelect.SuspendLayout();
			this.tableLayoutPanelEx1.SuspendLayout();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlContent
			// 
			this.pnlContent.Controls.Add(this.tblpVip);
			this.pnlContent.Size = new System.Drawing.Size(902, 530);
			// 
			// tblpVip
			// 
			this.tblpVip.BackColor = System.Drawing.Color.White;
			this.tblpVip.ColumnCount = 2;
			this.tblpVip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
			this.tblpVip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblpVip.Controls.Add(this.pnlType, 0, 0);
			this.tblpVip.Controls.Add(this.pnlList, 0, 1);
			this.tblpVip.Controls.Add(this.pnlItemSelect, 1, 0);
			this.tblpVip.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tblpVip.Location = new System.Drawing.Point(1, 1);
			this.tblpVip.Name = "tblpVip";
			this.tblpVip.RowCount = 1;
			this.tblpVip.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
			this.tblpVip.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblpVip.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tblpVip.Size = new System.Drawing.Size(900, 528);
			this.tblpVip.TabIndex = 0;
			// 
			// pnlType
			// 
			this.pnlType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
			this.pnlType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlType.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
			this.pnlType.Controls.Add(this.pnlTree);
			this.pnlType.Controls.Add(this.lblTypeTitle);
			this.pnlType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlType.Location = new System.Drawing.Point(1, 1);
			this.pnlType.Margin = new System.Windows.Forms.Padding(1);
			this.pnlType.Name = "pnlType";
			this.pnlType.Padding = new System.Windows.Forms.Padding(1);
			this.tblpVip.SetRowSpan(this.pnlType, 2);
			this.pnlType.ShowBorder = true;
			this.pnlType.Size = new System.Drawing.Size(158, 526);
			this.pnlType.TabIndex = 3;
			// 
			// pnlTree
			// 
			this.pnlTree.BackColor = System.Drawing.Color.White;
			this.pnlTree.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlTree.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlTree.Controls.Add(this.trvList);
			this.pnlTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTree.Location = new System.Drawing.Point(1, 26);
			this.pnlTree.Margin = new System.Windows.Forms.Padding(0);
			this.pnlTree.Name = "pnlTree";
			this.pnlTree.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.pnlTree.Size = new System.Drawing.Size(156, 499);
			this.pnlTree.TabIndex = 1;
			// 
			// trvList
			// 
			this.trvList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.trvList.DispalyNo = true;
			this.trvList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trvList.ImageIndex = 0;
			this.trvList.Location = new System.Drawing.Point(0, 8);
			this.trvList.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.trvList.Name = "trvList";
			this.trvList.Root = null;
			this.trvList.SelectedImageIndex = 0;
			this.trvList.Size = new System.Drawing.Size(156, 491);
			this.trvList.TabIndex = 0;
			// 
			// lblTypeTitle
			// 
			this.lblTypeTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
			this.lblTypeTitle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
			this.lblTypeTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTypeTitle.Location = new System.Drawing.Point(1, 1);
			this.lblTypeTitle.Name = "lblTypeTitle";
			this.lblTypeTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.lblTypeTitle.Size = new System.Drawing.Size(156, 25);
			this.lblTypeTitle.TabIndex = 0;
			this.lblTypeTitle.Text = "会员类型";
			this.lblTypeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlList
			// 
			this.pnlList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
			this.pnlList.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlList.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
			this.pnlList.Controls.Add(this.dgvList);
			this.pnlList.Controls.Add(this.tlMain);
			this.pnlList.Controls.Add(this.lblListTitle);
			this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlList.Location = new System.Drawing.Point(161, 56);
			this.pnlList.Margin = new System.Windows.Forms.Padding(1);
			this.pnlList.Name = "pnlList";
			this.pnlList.Padding = new System.Windows.Forms.Padding(1);
			this.pnlList.ShowBorder = true;
			this.pnlList.Size = new System.Drawing.Size(738, 471);
			this.pnlList.TabIndex = 2;
			// 
			// dgvList
			// 
			this.dgvList.AllowUserToAddRows = false;
			this.dgvList.AllowUserToDeleteRows = false;
			this.dgvList.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.dgvList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvList.BackgroundColor = System.Drawing.Color.White;
			this.dgvList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(244)))), ((int)(((byte)(247)))));
			dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dgvList.ColumnHeadersHeight = 20;
			this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvList.EnableHeadersVisualStyles = false;
			this.dgvList.FooterVisible = false;
			this.dgvList.IsDataLoading = false;
			this.dgvList.Location = new System.Drawing.Point(1, 51);
			this.dgvList.MultiSelect = false;
			this.dgvList.Name = "dgvList";
			this.dgvList.ReadOnly = true;
			this.dgvList.RowHeadersVisible = false;
			this.dgvList.RowNoVisible = true;
			this.dgvList.RowTemplate.Height = 23;
			this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvList.Size = new System.Drawing.Size(736, 419);
			this.dgvList.SortName = "card_id";
			this.dgvList.TabIndex = 0;
			this.dgvList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellDoubleClick);
			// 
			// tlMain
			// 
			this.tlMain.AutoSize = false;
			this.tlMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tlMain.BackgroundImage")));
			this.tlMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tlMain.Location = new System.Drawing.Point(1, 26);
			this.tlMain.Name = "tlMain";
			this.tlMain.Padding = new System.Windows.Forms.Padding(2, 0, 1, 0);
			this.tlMain.Size = new System.Drawing.Size(736, 25);
			this.tlMain.TabIndex = 1;
			this.tlMain.Text = "toolStripEx1";
			// 
			// lblListTitle
			// 
			this.lblListTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
			this.lblListTitle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
			this.lblListTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblListTitle.Location = new System.Drawing.Point(1, 1);
			this.lblListTitle.Name = "lblListTitle";
			this.lblListTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.lblListTitle.Size = new System.Drawing.Size(736, 25);
			this.lblListTitle.TabIndex = 0;
			this.lblListTitle.Text = "会员信息";
			this.lblListTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlItemSelect
			// 
			this.pnlItemSelect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
			this.pnlItemSelect.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlItemSelect.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
			this.pnlItemSelect.Controls.Add(this.tableLayoutPanelEx1);
			this.pnlItemSelect.Controls.Add(this.pnlSearch);
			this.pnlItemSelect.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlItemSelect.Location = new System.Drawing.Point(161, 1);
			this.pnlItemSelect.Margin = new System.Windows.Forms.Padding(1);
			this.pnlItemSelect.Name = "pnlItemSelect";
			this.pnlItemSelect.Padding = new System.Windows.Forms.Padding(1);
			this.pnlItemSelect.ShowBorder = true;
			this.pnlItemSelect.Size = new System.Drawing.Size(738, 53);
			this.pnlItemSelect.TabIndex = 1;
			// 
			// tableLayoutPanelEx1
			// 
			this.tableLayoutPanelEx1.ColumnCount = 3;
			this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
			this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
			this.tableLayoutPanelEx1.Controls.Add(this.panelEx1, 0, 0);
			this.tableLayoutPanelEx1.Controls.Add(this.btnQuery, 2, 0);
			this.tableLayoutPanelEx1.Controls.Add(this.txtFilter, 1, 0);
			this.tableLayoutPanelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tableLayoutPanelEx1.Location = new System.Drawing.Point(1, 24);
			this.tableLayoutPanelEx1.Name = "tableLayoutPanelEx1";
			this.tableLayoutPanelEx1.RowCount = 1;
			this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tableLayoutPanelEx1.Size = new System.Drawing.Size(736, 28);
			this.tableLayoutPanelEx1.TabIndex = 16;
			// 
			// panelEx1
			// 
			this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
			this.panelEx1.Controls.Add(this.lbText);
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEx1.Location = new System.Drawing.Point(0, 0);
			this.panelEx1.Margin = new System.Windows.Forms.Padding(0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(76, 28);
			this.panelEx1.TabIndex = 0;
			// 
			// lbText
			// 
			this.lbText.AutoSize = true;
			this.lbText.Location = new System.Drawing.Point(24, 8);
			this.lbText.Name = "lbText";
			this.lbText.Size = new System.Drawing.Size(47, 12);
			this.lbText.TabIndex = 15;
			this.lbText.Text = "关键字:";
			// 
			// btnQuery
			// 
			this.btnQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
			this.btnQuery.Location = new System.Drawing.Point(659, 3);
			this.btnQuery.Name = "btnQuery";
			this.btnQuery.Size = new System.Drawing.Size(74, 22);
			this.btnQuery.TabIndex = 1;
			this.btnQuery.Text = "查询(&Q)";
			this.btnQuery.UseVisualStyleBackColor = true;
			this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
			// 
			// txtFilter
			// 
			this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFilter.ForeColor = System.Drawing.Color.Silver;
			this.txtFilter.Location = new System.Drawing.Point(79, 3);
			this.txtFilter.Name = "txtFilter";
			this.txtFilter.Size = new System.Drawing.Size(574, 21);
			this.txtFilter.TabIndex = 2;
			this.txtFilter.Text = "可输入卡号、姓名、操作员、手机、电话、E-mail、通讯地址等作为关键字进行搜索";
			this.txtFilter.Leave += new System.EventHandler(this.txtFilter_Leave);
			this.txtFilter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFilter_KeyUp);
			this.txtFilter.Enter += new System.EventHandler(this.txtFilter_Enter);
			// 
			// pnlSearch
			// 
			this.pnlSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
			this.pnlSearch.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
			this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSearch.Location = new System.Drawing.Point(1, 1);
			this.pnlSearch.Name = "pnlSearch";
			this.pnlSearch.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.pnlSearch.Size = new System.Drawing.Size(736, 20);
			this.pnlSearch.TabIndex = 0;
			this.pnlSearch.Text = "查询会员";
			this.pnlSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FrmMemberList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(902, 530);
			this.Name = "FrmMemberList";
			this.Text = "会员档案";
			this.Load += new System.EventHandler(this.FrmVipInfo_Load);
			this.pnlContent.ResumeLayout(false);
			this.tblpVip.ResumeLayout(false);
			this.pnlType.ResumeLayout(false);
			this.pnlTree.ResumeLayout(false);
			this.pnlList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
			this.pnlItemSelect.ResumeLayout(false);
			this.tableLayoutPanelEx1.ResumeLayout(false);
			this.tableLayoutPanelEx1.PerformLayout();
			this.panelEx1.ResumeLayout(false);
			this.panelEx1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

	}
}
