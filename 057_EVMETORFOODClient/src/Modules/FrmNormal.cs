/*
 * Lets the user pick exactly eight favourite menus for the current branch and save their order,
 * moving entries between two grids. On load, LoadData fills _menuTable, and InitGridView then
 * splits it into two empty clones, one per grid, by the normal flag. That order is required
 * because the clones take _menuTable's schema. TurnRight and TurnLeft move a row between the
 * grids' DtSource tables, matching it by menu_id, and the up and down buttons swap cell values
 * between neighbouring rows. Save reads the favourites grid from top to bottom, numbers the rows 1
 * to 8 and sets HaveChange when it succeeds.
 */
using System;
using FrmPopup = EVMETOR.FOOD.Client.FormBase.FrmPopup;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmNormal : FrmPopup
    {
        private DataTable _menuTable = new DataTable();
        private bool _haveChange;
        /// <summary>
        /// Becomes true only after a successful save, so callers can read it to learn that the
        /// favourites were stored.
        /// </summary>
        public bool HaveChange { get { return _haveChange; } set { _haveChange = value; } }
        public FrmNormal()
        {
            InitializeComponent();
        }

        private void FrmNormal_Load(object sender, EventArgs e)
        {
            LoadData();
            InitGridView();
            // Removing each handler before adding it keeps it attached once, even if Load runs
            // more than once.
            this.dgvList.CellDoubleClick -= dgvList_CellDoubleClick;
            this.dgvList.CellDoubleClick += dgvList_CellDoubleClick;
            this.dgvNormal.CellDoubleClick -= dgvNormal_CellDoubleClick;
            this.dgvNormal.CellDoubleClick += dgvNormal_CellDoubleClick;
        }

        /// <summary>
        /// Each call builds a fresh column list, so the two grids never share one list instance.
        /// </summary>
        private List<object> SetGridColumns()
        {
            List<object> lstCol = new List<object>();
            lstCol.Add(new DataColumnParm("menu_id", "菜单编号", 120, false));
            lstCol.Add(new DataColumnParm("menu_name", "菜单名称", 150));
            return lstCol;
        }

        private void InitGridView()
        {
            //显示的列
            dgvList.ListColumn = SetGridColumns();
            SetDataGridViewColumns(dgvList, this.Name, 1);

            dgvNormal.ListColumn = SetGridColumns();
            SetDataGridViewColumns(dgvNormal, this.Name, 1);

            // Clone copies only the columns, so both tables start empty with _menuTable's schema.
            DataTable dt = _menuTable.Clone();//功能列表
            DataTable dtNormal = _menuTable.Clone();//常用功能列表
            dgvList.DtSource = dt;
            dgvNormal.DtSource = dtNormal;

            // Rows whose menu_id ends in 000 or starts with N are left out of both grids; for
            // example 1000 is skipped while 1001 is kept. The rest go to the favourites table when
            // normal is 1 and to the full list otherwise.
            DataRow[] drs = _menuTable.Select("menu_id not like '%000' and menu_id not like 'N%'");
            foreach (DataRow dr in drs)
            {
                //常用菜单
                if (dr["normal"].ToString().Trim() == "1")
                {
                    dtNormal.ImportRow(dr);
                    // Sorting by sort_no_branch shows favourites in their stored order; assigning
                    // it inside the loop only reapplies the same sort.
                    dtNormal.DefaultView.Sort = "sort_no_branch ASC";
                }
                else
                {
                    dt.ImportRow(dr);
                }
            }
            //绑定内容
            dgvList.DataBind();
            dgvNormal.DataBind();
        }

        private void LoadData()
        {
            SYSMenuBll bll = new SYSMenuBll();

            ListParams par = new ListParams();
            par.Add("net_flag", ComparOperators.Equal, ParamDataType.String, "1");
            //t_tg_branch 如果是通购单位不显示R业务(8000开头的和5000,7000)
            if (GVar.Is_Tg_Branch)
            {
                // The excluded modes are passed as one pre-quoted list for the NotIn comparison.
                par.Add("net_parent_mode", ComparOperators.NotIn, ParamDataType.String, "'5000','7000','8000'");
            }
            _menuTable.Clear();
            // The table returned by the BLL replaces the field, so the Clear above only empties
            // the previous instance.
            _menuTable = bll.Select(par, GVar.BranchNo);
        }

        //转到右边
        private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            TurnRight(e.RowIndex);
        }
        //转到左边
        private void dgvNormal_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            TurnLeft(e.RowIndex);
        }
        
        private void TurnRight(int rowIndex)
        {
            // A double-click on the column header reports row index -1, which this rejects.
            if (rowIndex < 0 || rowIndex >= dgvList.Rows.Count) return;
            // The cap counts visible favourite rows; with eight already present nothing moves.
            if (dgvNormal.Rows.Count >= 8)
            {
                MsgBox.Show("常用菜单最多8个,不允许再添加!");
                return;
            }

            DataRow drTarget = null;
            // The source row is found by menu_id rather than by index, because the grid may show
            // the table in a different order from its Rows collection.
            foreach (DataRow dr in dgvList.DtSource.Rows)
            {
                if (SIString.TryStr(dr["menu_id"]) == SIString.TryStr(dgvList.Rows[rowIndex].Cells["menu_id"].Value))
                {
                    drTarget = dr;
                    break;
                }
            }

            if (drTarget == null) return;

            // ImportRow copies the row into the favourites table; AcceptChanges then marks it
            // unchanged.
            dgvNormal.DtSource.ImportRow(drTarget);
            dgvNormal.DtSource.AcceptChanges();

            // This selects the newly added favourite, searched for by id because the sorted view
            // may not show it as the last row.
            foreach (DataGridViewRow row in dgvNormal.Rows)
            {
                if (SIString.TryStr(drTarget["menu_id"]) == SIString.TryStr(row.Cells["menu_id"].Value))
                {
                    row.Selected = true;
                    dgvNormal.CurrentCell = row.Cells["menu_name"];
                    break;
                }
            }
            // The list row is removed only now, so rowIndex still points at the row that was
            // moved; AcceptChanges then commits the deletion in the source table.
            dgvList.Rows.RemoveAt(rowIndex);
            dgvList.DtSource.AcceptChanges(); 
        }

        private void TurnLeft(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= dgvNormal.Rows.Count) return;

            DataRow drTarget = null;
            foreach (DataRow dr in dgvNormal.DtSource.Rows)
            {
                if (SIString.TryStr(dr["menu_id"]) == SIString.TryStr(dgvNormal.Rows[rowIndex].Cells["menu_id"].Value))
                {
                    drTarget = dr;
                    break;
                }
            }

            if (drTarget == null) return;

            dgvList.DtSource.ImportRow(drTarget);
            dgvList.DtSource.AcceptChanges();
            // Returned items are kept in menu_id order, so the imported row is located by id
            // before it is selected.
            dgvList.DtSource.DefaultView.Sort = "menu_id ASC";
            foreach (DataGridViewRow row in dgvList.Rows)
            {
                if (SIString.TryStr(drTarget["menu_id"]) == SIString.TryStr(row.Cells["menu_id"].Value))
                {
                    row.Selected = true;
                    dgvList.CurrentCell = row.Cells["menu_name"];
                    break;
                }
            }
            // As in TurnRight, the favourite is removed last so rowIndex stays valid while the
            // list is updated.
            dgvNormal.Rows.RemoveAt(rowIndex);
            dgvNormal.DtSource.AcceptChanges();         
        }
                
        private void btnSave_Click(object sender, EventArgs e)
        {            
            // Saving needs exactly eight favourites; any other count is refused before the BLL is
            // called.
            if (dgvNormal.Rows.Count != 8)
            {
                MsgBox.Show("常用菜单必须设置8个,请重新设置!");
                return;
            }
            SYSMenuBranchDesktopBll menuBll = new SYSMenuBranchDesktopBll();
            List<t_sys_menu_branch_desktop> itemList = new List<t_sys_menu_branch_desktop>();
            int sort = 0;
            t_sys_menu_branch_desktop item;
            // Grid rows are read in display order, so sort_no 1 to 8 follows the up and down
            // moves; for example the top row is saved with sort_no 1.
            foreach (DataGridViewRow dr in dgvNormal.Rows)
            {
                sort++;
                item = new t_sys_menu_branch_desktop();
                item.branch_no = GVar.BranchNo;
                item.menu_id = dr.Cells["menu_id"].Value.ToString().Trim();
                item.sort_no = sort;
                item.memo = string.Empty;
                itemList.Add(item);
            }
            if (menuBll.Save(GVar.BranchNo, itemList))
            {
                _haveChange = true;
                MsgBox.Show("保存成功!");
            }
            else
            {
                MsgBox.Show("保存失败!");
            }
            
        }
        //上移
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (dgvNormal.Rows.Count <= 0) return;
            // The first selected row is the one moved, since dgvNormal uses full-row selection;
            // index 0 cannot move up.
            int row = dgvNormal.SelectedRows[0].Index;
            if (row == 0) return;

            // The selected row's values are saved as strings, then each column swaps with the row
            // above, so the rows trade contents rather than positions. For example, moving row 3
            // up puts its values in row 2 and row 2's in row 3, and the selection follows to row
            // 2.
            List<string> values = new List<string>();
            for(int i = 0; i < dgvNormal.Columns.Count; i++)
            {
                values.Add(dgvNormal.SelectedRows[0].Cells[i].Value.ToString());
            }

            for (int i = 0; i < dgvNormal.Columns.Count; i++)
            {
                dgvNormal.Rows[row].Cells[i].Value = dgvNormal.Rows[row - 1].Cells[i].Value;
                dgvNormal.Rows[row - 1].Cells[i].Value = values[i].ToString();
            }

            dgvNormal.Rows[row - 1].Selected = true;
            dgvNormal.Rows[row].Selected = false;
        }
        //下移
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (dgvNormal.Rows.Count <= 0) return;
            int row = dgvNormal.SelectedRows[0].Index;
            // The last row cannot move down; otherwise the swap mirrors btnUp_Click, using the row
            // below.
            if (row == (dgvNormal.Rows.Count - 1)) return;

            List<string> values = new List<string>();
            for (int i = 0; i < dgvNormal.Columns.Count; i++)
            {
                values.Add(dgvNormal.SelectedRows[0].Cells[i].Value.ToString());
            }

            for (int i = 0; i < dgvNormal.Columns.Count; i++)
            {
                dgvNormal.Rows[row].Cells[i].Value = dgvNormal.Rows[row + 1].Cells[i].Value;
                dgvNormal.Rows[row + 1].Cells[i].Value = values[i].ToString();
            }

            dgvNormal.Rows[row + 1].Selected = true;
            dgvNormal.Rows[row].Selected = false;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Every favourite is copied back to the full list, which is re-sorted by menu_id,
            // before the favourites table is emptied.
            foreach (DataRow dr in dgvNormal.DtSource.Rows)
            {
                dgvList.DtSource.ImportRow(dr);
            }
            dgvList.DtSource.AcceptChanges();
            dgvList.DtSource.DefaultView.Sort = "menu_id ASC";
            dgvNormal.DtSource.Clear();
            dgvNormal.DtSource.AcceptChanges();
        }

        private void btnChoose_Click(object sender, EventArgs e)
        {
            if (dgvList.Rows.Count <= 0) return;
            // CurrentCell marks the row to move, so the button acts on the focused row; an empty
            // grid returns first.
            if (dgvList.CurrentCell.RowIndex < 0) return;
            TurnRight(dgvList.CurrentCell.RowIndex);
        }
        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (dgvNormal.Rows.Count <= 0) return;
            if (dgvNormal.CurrentCell.RowIndex < 0) return;
            TurnLeft(dgvNormal.CurrentCell.RowIndex);
        }
    }
}
